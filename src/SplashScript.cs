/*
 * Loads the next scene by build index in the background and shows its load progress in the filler
 * image each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScript : MonoBehaviour {

	public Image filler;
	void Start () {

		StartCoroutine (LevelLoading());
	}
	
	void Update () {
	
	}

	private IEnumerator LevelLoading(){
		var operation = Application.LoadLevelAsync (Application.loadedLevel+1);
		while (!operation.isDone) {
			filler.fillAmount=operation.progress;
			yield return 0;
		}
	}
}
