/*
 * Holds the scene references that other scripts read, such as the player, panels and gun view. It
 * also handles the HUD buttons: pause, resume, replay, home, next level and gun switching. A held
 * fire button makes Update call Shoot every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour {
	public GameObject[] myAllWeapons;
	public GameObject Player;
	public GameObject fpsMain;
	public GameObject HudPanel;
	public GameObject PausePanel;
	public GameObject MissionCompletePanel;
	public GameObject FailedPanel;
	public GameObject gunView;
	public GameObject myGUn;
	public GameObject redBloodSp;
	public Text myScoreLabel;
	public Text HeadShotLabel;
	private bool isFirePressed;
	void Start () {
		isFirePressed=false;
	}
	

	void Update () {
	
		if(isFirePressed){
			Player.GetComponent<GunHanddle>().Shoot();
		}
	}
	public void Pause(){

		Player.GetComponent<FPSInputController>().enabled=false;
		HudPanel.SetActive(false);
		PausePanel.SetActive(true);
		Player.GetComponent<FPSInputController>().enabled=false;
		// Time stops one second after the pause panel shows rather than at once; Resume cancels
		// this pending call in case it has not fired yet.
		Invoke ("TimeSc", 1);
	}

	void TimeSc(){
		Time.timeScale=0;
	}

	public void Resume(){
		CancelInvoke ("TimeSc");
		Time.timeScale=1;
		Player.GetComponent<FPSInputController>().enabled=true;
		gunView.SetActive(true);
		PausePanel.SetActive(false);
		HudPanel.SetActive(true);
		myGUn.SetActive(true);
		print ("rr");
	}

	public void Replay(){
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Home(){
		Time.timeScale=1;
		Application.LoadLevel(1);
	}

	public void Shoot(bool val){
		isFirePressed=val;
	}

	public void GunSwtich(){
		Player.GetComponent<GunHanddle>().SwitchGun();
	}

	public void Next(){
		// SelectedLevel defaults to 1 and is raised by one before the same scene reloads, so level
		// 3 becomes 4.
		int lvlNo=PlayerPrefs.GetInt("SelectedLevel",1);
		print ("Curren Level"+lvlNo);
		lvlNo++;
		PlayerPrefs.SetInt("SelectedLevel",lvlNo);
		Application.LoadLevel(Application.loadedLevel);
	}

}
