/*
 * Pages the level-selection panel with two arrow buttons: each finds SelectionHandler on the
 * LevelHandler object, moves the shared page count up or down on a click, and swaps which arrow is
 * visible while playing the matching panel animation.
 */
using UnityEngine;


/// <summary>
/// rightArrowNo is static, so both arrow buttons share it; SelectionHandler.Start sets it back to 0
/// each time the level selection opens.
/// </summary>
public class ArrowButtons : MonoBehaviour {
	private GameObject lvlHandler;
	private GameObject leftBtn;
	private GameObject rightBtn;
	private GameObject LevelsPanel;
	public static int rightArrowNo=0;
	private SoundHandler soundObj;
	void Start () {
		lvlHandler=GameObject.Find ("LevelHandler");
		leftBtn=lvlHandler.GetComponent<SelectionHandler> ().leftArrowButton;
		rightBtn=lvlHandler.GetComponent<SelectionHandler> ().rightArrowButton;
		LevelsPanel=lvlHandler.GetComponent<SelectionHandler> ().levelsPanel;
		soundObj=lvlHandler.GetComponent<SoundHandler> ();
	}
	
	void Update () {
	
	}
	void OnClick(){

		soundObj.PlayButtonSound();
		// Both arrows use this script and are told apart by their GameObject name, so they must be
		// named btnRight and btnLeft.
		if(name=="btnRight"){
			print (name);
			rightArrowNo++;
			print (rightArrowNo);
			if(rightArrowNo==1){
				leftBtn.SetActive(true);
				gameObject.SetActive(false);
				LevelsPanel.animation.Play ("anim_p1");
			}

		}
		else if(name=="btnLeft"){
			print (name);
			rightArrowNo--;
			if(rightArrowNo==0){
				gameObject.SetActive(false);
				rightBtn.SetActive(true);
				LevelsPanel.animation.Play ("anim_leftp1");
			}

		}
	}
}
