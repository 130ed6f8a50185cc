/*
 * Tracks the player's health as a fraction from 1 down to 0. Start looks up the HUD objects and
 * ScoreScript from the LevelHandler object. DecreasePlayerHealth subtracts damage and either shows
 * the hit image and updates the bar, or, at zero, mutes all audio and flags the mission as failed
 * on ScoreScript.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerHealth : MonoBehaviour {
	private GameObject levelhandlerObj;

	private GameObject failedPanel;
	private GameObject hudPanel;
	private GameObject blackImage;
	private GameObject redBloddImage;
	private GameObject gunVieww;
	private GameObject m24_gun;//GunZoomed Vising at Player
	private GameObject PlayerHitImage;//Right Down corner Red colored
	public Text healthLabel;
	private bool isFirstAidAchieved;
	public GameObject healthBar;
	public float healthValue;
	private ScoreScript scoreObj;
	void Start () {
		healthValue = 1.0f;
		isFirstAidAchieved = false;

		levelhandlerObj=GameObject.Find ("LevelHandler");
		scoreObj=levelhandlerObj.GetComponent<ScoreScript> ();
		failedPanel=levelhandlerObj.GetComponent<LevelHandler>().FailedPanel;
		hudPanel=levelhandlerObj.GetComponent<LevelHandler>().HudPanel;
		redBloddImage=levelhandlerObj.GetComponent<LevelHandler>().redBloodSp;
		gunVieww=levelhandlerObj.GetComponent<LevelHandler>().gunView;
		m24_gun=levelhandlerObj.GetComponent<LevelHandler>().myGUn;
		PlayerHitImage=levelhandlerObj.GetComponent<LevelHandler>().redBloodSp;
	}

	void Update () {
	}
	/// <summary>
	/// v uses the same 0 to 1 scale as the bar's fill, so 0.25 from full leaves 0.75 and a
	/// three-quarter bar. Health can go below zero, but the bar is then set to 0.
	/// </summary>
	public void DecreasePlayerHealth(float v){
		healthValue = healthValue - v;
		
		if(healthValue>0){
			PlayerHitImage.SetActive(true);
			healthBar.GetComponent<Image> ().fillAmount=healthValue;
		}
		else if(healthValue<=0){
			
			print ("player health end");
			healthBar.GetComponent<Image> ().fillAmount=0;
			
			AudioListener.volume=0;
			scoreObj.isMissionFailed=true;
		}
	}
	
		
	private void HidingGunMethod(){
		m24_gun.GetComponent<Gun>().Zooming = false;
		m24_gun.SetActive(false);
	}
	private void ShowIntersertialAdds(){
	}
}
