using UnityEngine;

public class JumpScript : MonoBehaviour {
	
	private bool isJumpPressed;
	
	public GameObject Player;
	
	// Use this for initialization
	void Start () {
		
		isJumpPressed=false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isJumpPressed){
			
			
			Player.GetComponent<FPSController>().Jump(isJumpPressed);
			
			print("dsds");
		}
		
		
	}
	
	
	/// <summary>
	/// Receives the pressed state; while it is true, Update forwards it to FPSController.Jump every
	/// frame.
	/// </summary>
	void OnPress(bool ispress){
		
		isJumpPressed=ispress;
		
		
	}
}
