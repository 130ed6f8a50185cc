/*
 * When enabled, sets myTexture's Image back to full opacity, starts fading it after one second and
 * deactivates this object after two.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadoutScript : MonoBehaviour {

    public GameObject myTexture;
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable(){
        Color tempColor = myTexture.GetComponent<Image>().color;
        tempColor.a = 1;
        myTexture.GetComponent<Image>().color = tempColor;
        Invoke("StartFade",1);
        Invoke("DisableMee",2);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void DisableMee(){
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Alpha drops from 1 by 0.05 every 0.05 s, so the fade takes about a second. It ends near the
    /// two-second mark, when DisableMee deactivates the object, which also stops the coroutine.
    /// </summary>
    IEnumerator Fade()
    {
        float alphaVal = 1;
        while (alphaVal >= 0) {
            Color tempColor = myTexture.GetComponent<Image>().color;
            tempColor.a = alphaVal;
            myTexture.GetComponent<Image>().color = tempColor;
            yield return new WaitForSeconds(0.05f);
            alphaVal -= 0.05f;
        }
    }

  void StartFade(){
   
       StartCoroutine( Fade());
  }
   
}
