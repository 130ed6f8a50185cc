/*
 * Runs the main menu. Awake applies the saved sound and music settings to the listener, the music
 * source and the toggle buttons. The buttons then start play, open a store page, toggle sound and
 * music, and show an exit dialog with ads; Escape opens that dialog too.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class MenuHandler : MonoBehaviour {
	public GameObject MainMenuPanel;
	public GameObject ExitDialogPanel;
	public GameObject SoundOnBtn;
	public GameObject SoundOffBtn;
	public GameObject MusicOnBtn;
	public GameObject MusicOffBtn;
	public GameObject myAudioSource;
	private SoundHandler soundObj;
	void Awake(){
		// WinningMassage is reset to an empty string each time the menu loads.
		PlayerPrefs.SetString ("WinningMassage", string.Empty);
		// Both settings are floats saved as 1 or 0 that default to 1 when unsaved. Other values
		// leave the buttons unchanged, but the volumes below are still set straight from the
		// stored numbers.
		float soundValue=PlayerPrefs.GetFloat("SoundValue",1);
		float musicValue=PlayerPrefs.GetFloat("MusicValue",1);
		
		if(soundValue==1){
			SoundOnBtn.SetActive(true);
			SoundOffBtn.SetActive(false);
			AudioListener.volume=1;
		}
		else if(soundValue==0){
			SoundOnBtn.SetActive(false);
			SoundOffBtn.SetActive(true);
			AudioListener.volume=0;
		}
		
		if(musicValue==1){
			MusicOnBtn.SetActive(true);
			MusicOffBtn.SetActive(false);
		}
		if(musicValue==0){
			MusicOnBtn.SetActive(false);
			MusicOffBtn.SetActive(true);
		}
		AudioListener.volume=soundValue;
		myAudioSource.GetComponent<AudioSource>().volume=musicValue;
	}
	void Start () {

		soundObj=GetComponent<SoundHandler>();
	}

	void Update () {

		if(Input.GetKeyDown (KeyCode.Escape)){	
			soundObj.PlayButtonSound();
				MainMenuPanel.SetActive (false);
			ExitDialogPanel.SetActive(true);
			StartCoroutine (ShowUnityAd());
		}	
	}

	public void Play(){
		soundObj.PlayButtonSound();
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void More(){
		soundObj.PlayButtonSound();
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000"); //Replace this link with your store
	}
	/// <summary>
	/// SoundOn handles the button shown while sound is on, so pressing it mutes and saves 0.
	/// SoundOff does the reverse, and the Music pair works the same way.
	/// </summary>
	public void SoundOn(){
		SoundOnBtn.SetActive (false);
		SoundOffBtn.SetActive (true);
		PlayerPrefs.SetFloat ("SoundValue", 0);
		AudioListener.volume = 0;
	}
	public void SoundOff(){
		soundObj.PlayButtonSound();
		SoundOnBtn.SetActive (true);
		SoundOffBtn.SetActive (false);
		PlayerPrefs.SetFloat ("SoundValue", 1);
		AudioListener.volume = 1;
	}
	public void MusicOn(){
		soundObj.PlayButtonSound();
		MusicOnBtn.SetActive (false);
		MusicOffBtn.SetActive (true);
		myAudioSource.GetComponent<AudioSource>().volume = 0;
		PlayerPrefs.SetFloat ("MusicValue", 0);
	}
	public void MusicOff(){
		soundObj.PlayButtonSound();
		MusicOnBtn.SetActive (true);
		MusicOffBtn.SetActive (false);
		myAudioSource.GetComponent<AudioSource>().volume = 1;
		PlayerPrefs.SetFloat ("MusicValue", 1);
	}

	public void QuitM(){
		print ("Yes");
		soundObj.PlayButtonSound();
		Application.Quit ();
	}
	public void RestartApp(){

		soundObj.PlayButtonSound();
		MainMenuPanel.SetActive (true);
		ExitDialogPanel.SetActive (false);
	}
	public void Exit(){
		soundObj.PlayButtonSound();
		ShowAdmob ();
		MainMenuPanel.SetActive (false);
		ExitDialogPanel.SetActive (true);
	}
	/// <summary>
	/// Waits one frame at a time until an ad is ready, then shows it; if none ever becomes ready,
	/// the coroutine keeps waiting for as long as the object lives.
	/// </summary>
	private IEnumerator ShowUnityAd(){
			while (!Advertisement.IsReady ()) {
				yield return null;
			}
		Advertisement.Show ();
	}
	private void ShowAdmob(){
		new AdmobVNTIS_Interstitial().showInterstitial ();
	}
}
