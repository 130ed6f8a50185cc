/*
 * Plays the button, enemy-fire and enemy-death clips as one-shots on listnerr's AudioSource, so
 * calls that overlap can play together. listnerr needs an AudioSource.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {
	public AudioClip buttonSound,enemyFireSound,enemyDeathSound;
	public GameObject listnerr;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PlayButtonSound(){
		print("Sound called");
		listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
	}
	public void PlayEnemyFireSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(enemyFireSound);
	}
	public void PlayEnemyDeathSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(enemyDeathSound);
	}
	/// <summary>
	/// Plays the same clip as PlayButtonSound.
	/// </summary>
	public void PlayHelpSound(){
		listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
	}
}
