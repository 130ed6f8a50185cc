/*
 * Tracks the score and the level's outcome. Start caches the panels and score label from
 * LevelHandler and loads the saved total. Every second ScoreScheker shows myScore and saves it, so
 * the +10 headshot bonus from other scripts is shown and saved on the next tick. From five seconds
 * on, GameStatusChecker runs every four seconds. It declares a win once no Enemy-tagged objects
 * exist, or starts the failure path when isMissionFailed has been set. Either outcome hides the
 * HUD, unzooms the guns, cancels the checker and shows an ad.
 */
using UnityEngine;
using System.Collections;

public class ScoreScript : MonoBehaviour {
	
	GameObject playerObj,objFinder;
	UnityEngine.UI.Text myScoreText;
	GameObject HudPanell,MissionCompletePanel,FailedPanel,gunView,m24Gunn;
	public bool isMissionFailed;
	int loadedSceneNumber,currentLevelNumber;
	public int myScore;
	public bool isMediKitGenerated;
	void Start () {
		isMissionFailed = false;
		isMediKitGenerated = false;
		InvokeRepeating("GameStatusChecker",5,4);
		loadedSceneNumber = Application.loadedLevel;
		objFinder = GameObject.Find("LevelHandler");
		HudPanell = objFinder.GetComponent<LevelHandler>().HudPanel;
		MissionCompletePanel = objFinder.GetComponent<LevelHandler>().MissionCompletePanel;
		FailedPanel = objFinder.GetComponent<LevelHandler>().FailedPanel;
		playerObj = objFinder.GetComponent<LevelHandler>().Player;
		gunView = objFinder.GetComponent<LevelHandler>().gunView;

		myScoreText = objFinder.GetComponent<LevelHandler>().myScoreLabel;
		myScore = PlayerPrefs.GetInt("MyTotalScore", 0);
		myScoreText.text = myScore.ToString();
		InvokeRepeating("ScoreScheker",1,1);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void GameStatusChecker(){
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		int totalEnemies = allEnemies.Length;
		// Killed enemies are untagged in Dead, so they stop counting here at once, even before
		// they are destroyed.
		if(totalEnemies <= 0){
			
			print("You Win");
			GameObject.Find("Player").GetComponent<FPSController>().Aim(new Vector2(0,0));
			HudPanell.SetActive(false);
			HidingGunMethod();
				UnlockNextLevel();
			
		
				// The completion panel appears after one second, and MissionCompletedMethod shows
				// the ad 0.2 s after that.
				Invoke("MissionCompletedMethod",1);
			CancelInvoke("GameStatusChecker");
		}else if(isMissionFailed){
			ShowFailedOrReviveScreens();
		
		}
	
	}
	void HidingGunMethod(){
		GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
		GameObject[] allGuns = GameObject.FindGameObjectsWithTag("myGuns");
		foreach(GameObject tempGun in allGuns){
			
			if(tempGun.activeInHierarchy)
			{	
				tempGun.GetComponent<Gun>().Zooming = false;
			}
			
			
		}
	}
	
	void MissionCompletedMethod(){
		MissionCompletePanel.SetActive(true);
		Invoke("ShowIntersertialAdds",.2f);	
		
	}
	void FailedMthod(){
		FailedPanel.SetActive(true);
			
	}
	void UnlockNextLevel(){
		currentLevelNumber = PlayerPrefs.GetInt("SelectedLevel",1);
		int totalLevelsCleared = PlayerPrefs.GetInt("ClearedLevels",0);
		print("No of Cleared Leves"+totalLevelsCleared);
		print("Current level is"+currentLevelNumber);
		// Example: with ClearedLevels 3 and SelectedLevel 5, the value becomes 5. With
		// ClearedLevels 6 it stays 6, so progress never goes down.
		if(totalLevelsCleared <= currentLevelNumber){
			PlayerPrefs.SetInt("ClearedLevels",currentLevelNumber);
		}
	}
	void ShowIntersertialAdds(){
		// The result is an int from 3 to 11, so there are nine outcomes. One in nine picks the
		// Unity ad and the rest use AdmobVNTIS_Interstitial.
		int addVal = Random.Range(3,12);
		if(addVal == 7){
			StartCoroutine(ShowUnityAd());
		}else{
		new AdmobVNTIS_Interstitial().showInterstitial();
		}
	}
	void ScoreScheker(){
		myScoreText.text = myScore.ToString();
		PlayerPrefs.SetInt("MyTotalScore",myScore);
	}
	void ShowFailedOrReviveScreens(){
		
			HudPanell.SetActive(false);
			HidingGunMethod();
			GameObject.Find("Player").GetComponent<FPSController>().Aim(new Vector2(0,0));
			
			CancelInvoke("GameStatusChecker");
			// The ad is requested at 0.2 s and the failed panel appears at 0.3 s.
			Invoke("FailedMthod",.3f);	
			Invoke("ShowIntersertialAdds",.2f);
		
		
	}
	IEnumerator ShowUnityAd()
	{
		// Polls once per frame until the Unity Advertisements service reports an ad is ready, then
		// shows it.
		while (!UnityEngine.Advertisements.Advertisement.IsReady())
		{
			yield return null;
		}
		UnityEngine.Advertisements.Advertisement.Show();
	}
}
