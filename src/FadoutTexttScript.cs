/*
 * When enabled, restores this object's Text to full opacity, fades it from one second on and
 * deactivates the object at two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadoutTexttScript : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable(){
        Color tempColor = GetComponent<Text>().color;
        tempColor.a = 1;
        GetComponent<Text>().color = tempColor;
        Invoke("StartFade", 1);
        Invoke("DisableMee",2);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void DisableMee(){
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Twenty-odd steps of 0.05 alpha, each 0.05 s apart, end close to the two-second DisableMee
    /// call. Deactivating the object stops this coroutine.
    /// </summary>
    IEnumerator Fade()
    {
        float alphaVal = 1;
        while (alphaVal >= 0) {
            Color tempColor = GetComponent<Text>().color;
            tempColor.a = alphaVal;
            GetComponent<Text>().color = tempColor;
            yield return new WaitForSeconds(0.05f);
            alphaVal -= 0.05f;
        }
    }

  void StartFade(){
   
       StartCoroutine( Fade());
  }
   
}
