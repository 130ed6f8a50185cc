/*
 * Starts a level from the selection screen. The clicked button's name is read as a level number;
 * if that level's lock is hidden, it saves SelectedLevel, shows the loading text and loads the
 * next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelbuttonClicks : MonoBehaviour {
	private GameObject lvlHandler;
	private GameObject[] allLocks;
	private Text sp; //Loading sp
	private SoundHandler soundObj;
	void Start () {
		lvlHandler=GameObject.Find ("LevelHandler");
		allLocks=lvlHandler.GetComponent<SelectionHandler>().allLocks;
		sp=lvlHandler.GetComponent<SelectionHandler>().loadingSp;
		soundObj=lvlHandler.GetComponent<SoundHandler>();
	}
	
	void Update () {
	
	}

	public void OnClick(GameObject myName){
		// Button names must be plain integers starting at 1, since int.Parse throws otherwise;
		// lock n-1 belongs to level n.
		int lvlNo=int.Parse(myName.name);
		if(!allLocks[lvlNo-1].activeInHierarchy){
			soundObj.PlayButtonSound();
			ShowIntersertialAdds();
			PlayerPrefs.SetInt("SelectedLevel",lvlNo);
			sp.gameObject.SetActive(true);
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}

	private void ShowIntersertialAdds(){
		new AdmobVNTIS_Interstitial().showInterstitial ();
	}
}
