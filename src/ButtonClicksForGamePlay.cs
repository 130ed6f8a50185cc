/*
 * Handles in-game button clicks, choosing the action by the clicked object's name: pause, resume,
 * replay, retry, home, next level, the store link, fire and gun switching. Start caches the HUD,
 * pause panel, player, gun view and gun from the LevelHandler component, so those references must
 * be set there before any click arrives. Pause and resume switch the player's FPSInputController,
 * the panels, the gun and Time.timeScale together. Every click plays the button sound first.
 */
using UnityEngine;

public class ButtonClicksForGamePlay : MonoBehaviour {
	
	GameObject playerObj,objFinder,HudPanell,PausePanell,FailedPanelll,gunView,m24Gunn,BloodImage,BlackImage;
	SoundHandler soundObj;
	
	string currentSceneName;
	void Start () {
		objFinder = GameObject.Find("LevelHandler");
		HudPanell = objFinder.GetComponent<LevelHandler>().HudPanel;
		playerObj = objFinder.GetComponent<LevelHandler>().Player;
		PausePanell = objFinder.GetComponent<LevelHandler>().PausePanel;
		FailedPanelll = objFinder.GetComponent<LevelHandler>().FailedPanel;
		gunView = objFinder.GetComponent<LevelHandler>().gunView;
		m24Gunn = objFinder.GetComponent<LevelHandler>().myGUn;
		BloodImage = objFinder.GetComponent<LevelHandler>().redBloodSp;
	
		soundObj = objFinder.GetComponent<SoundHandler>();
		currentSceneName = Application.loadedLevelName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		//Pause Clicked
		soundObj.PlayButtonSound();
		// With Time.timeScale at 0, scaled-time Invokes stop running, so btnResume, btnReplay and
		// btnHome set it back to 1.
		if(name == "btnPause"){
			playerObj.GetComponent<FPSInputController>().enabled = false;
			HudPanell.SetActive(false);
			PausePanell.SetActive(true);
			HidingGunMethod();
			Time.timeScale = 0;

		}else if(name == "btnNext"){
			// Example: a SelectedLevel of 4 is saved as 5. One second later LoadedLevelNext
			// reloads the current scene, and code that reads SelectedLevel at startup picks up the
			// new value.
			int levelValue = PlayerPrefs.GetInt("SelectedLevel",1);
			print("AB hai "+levelValue);
			PlayerPrefs.SetInt("SelectedLevel",levelValue+1);
			Invoke("LoadedLevelNext",1);
			
		}else if(name == "btnMore"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter");
		}else if(name == "btnReplay"){
			
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}else if(name == "btnRetry"){
			
				Application.LoadLevel(Application.loadedLevel);
		}else if(name == "btnHome"){
			Time.timeScale = 1;
			Application.LoadLevel(1);
		}else if(name == "btnResume"){
			Time.timeScale = 1;
			playerObj.GetComponent<FPSInputController>().enabled = true;
			gunView.SetActive(true);
			PausePanell.SetActive(false);
			HudPanell.SetActive(true);
			
			m24Gunn.SetActive(true);
			print("rr");
		}
		
		
		
		
		
		//Action of player starts from here
		if(name == "btnFire"){
			playerObj.GetComponent<GunHanddle>().Shoot();
		}else if(name == "btnSwitchGun"){
			playerObj.GetComponent<GunHanddle>().SwitchGun();
		}
	}
	
	/// <summary>
	/// Stops player input, clears zoom on the cached gun and then deactivates it. btnResume
	/// reactivates the gun and the gun view.
	/// </summary>
	void HidingGunMethod(){
	GameObject.Find("Player").GetComponent<FPSInputController>().enabled = false;
		m24Gunn.GetComponent<Gun>().Zooming = false;
		m24Gunn.SetActive(false);
	}
	void LoadedLevelNext(){
		Application.LoadLevel(Application.loadedLevel);
	}
}
