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
		// A value of n clears locks 0 to n, so with nothing cleared the first level is open; n
		// must stay below allLocks.Length.
		int Cleaeredlevels=PlayerPrefs.GetInt("ClearedLevels",0);
		EnableAllClearLevels(Cleaeredlevels);  //To unlock cleared levels

		// Music is read as a string here; any value other than "True" or "False" leaves the volume
		// unchanged.
		string MusicButton=PlayerPrefs.GetString("MusicValue","True");

		if(MusicButton=="True"){
			GetComponent<AudioSource>().volume=1;
		}
		else if(MusicButton=="False"){
			GetComponent<AudioSource>().volume=0;
		}
	
	}

	void Update () {
	
	}

	private void EnableAllClearLevels(int noOfLevelsClear){
		for(int i=0;i<=noOfLevelsClear;i++){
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
		AdmobVNTIS_Interstitial ss=new AdmobVNTIS_Interstitial();
		ss.showInterstitial ();
	}
}
