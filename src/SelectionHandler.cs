using UnityEngine;
using UnityEngine.UI;
public class SelectionHandler : MonoBehaviour {


	public GameObject levelsPanel;
	public GameObject leftArrowButton;
	public GameObject rightArrowButton;
	public static int rightArrowNo=0;
	public GameObject[] allLocks;
	public Text loadingSp;
	void Start () {
		// The page count starts at 0 each time the level selection opens.
		rightArrowNo=0;
		ArrowButtons.rightArrowNo=0;
		// A value of n clears locks 0 to n, so with nothing cleared the first level is open.
		int Cleaeredlevels=PlayerPrefs.GetInt("ClearedLevels",0);
		EnableAllClearLevels(Cleaeredlevels);  //To unlock cleared levels

		// Music is read as the float that the menu stores, 1 (on) or 0 (off); a missing key counts as on.
		float musicValue=PlayerPrefs.GetFloat("MusicValue",1);

		if(musicValue==1){
			GetComponent<AudioSource>().volume=1;
		}
		else if(musicValue==0){
			GetComponent<AudioSource>().volume=0;
		}
	
	}

	void Update () {
	
	}

	private void EnableAllClearLevels(int noOfLevelsClear){
		for(int i=0;i<=noOfLevelsClear && i<allLocks.Length;i++){
			allLocks[i].SetActive(false);
		}
	}

	public void Next(){
		
		print (name);
		rightArrowNo++;
		print (rightArrowNo);
		if(rightArrowNo==1){
			leftArrowButton.SetActive(true);
			rightArrowButton.SetActive(false);
			levelsPanel.animation.Play ("anim_p1");
		}
		
		
	}
	public void Previous(){
		
		print (name);
		rightArrowNo--;
		if(rightArrowNo==0){
			leftArrowButton.SetActive(false);
			rightArrowButton.SetActive(true);
			levelsPanel.animation.Play ("anim_leftp1");
		}
		
		
	}
	public void Back(){
		ShowIntersertialAdds ();
		// The menu scene is expected just before this one in build order.
		Application.LoadLevel(Application.loadedLevel-1);
	}
	private void ShowIntersertialAdds(){
		new AdmobVNTIS_Interstitial().showInterstitial ();
	}
}
