using UnityEngine;

/// <summary>
/// Drives a NavMeshAgent toward the main camera and drains player health while within attack range.
/// </summary>
public class ZombieAI : MonoBehaviour {
    
	NavMeshAgent agent;
	bool isGameStart;
	Animator anim;
	GameObject lvlHandler;
	GameObject myPlayer;
	PlayerHealth playerHealthObj;
	public float agentSpeed = 1;
	GameObject redBloodImage;
	float healthDecreaseRatioTime;
	void Start () {
		healthDecreaseRatioTime = 1f;
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		isGameStart = false;
		// The one-second delay keeps Update from acting before other scripts have set up the
		// objects read in Start.
		Invoke("GameStarter",1);
		agent.transform.LookAt(Camera.main.transform.position);
		agent.destination = Camera.main.transform.position;
		// The destination is refreshed once a second instead of every frame, so the zombie chases
		// where the camera was up to a second ago.
		InvokeRepeating("FollowMainCamera",1,1);
		lvlHandler = GameObject.Find("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler>().Player;
		playerHealthObj = myPlayer.GetComponent<PlayerHealth>();
		redBloodImage = lvlHandler.GetComponent<LevelHandler>().redBloodSp;
		
	
	}
	
	/// <summary>
	/// //Enemy walks towards camera  or player,when it has remaining distance 3  ,decrease player Life
	//  will check Enable script when game loader delay requires to Make it a bit delay becausse of dependencies 
	//on variables via scripts 
	/// </summary>
	void Update () {
		
		if(isGameStart){
			
			// Dead zombies are retagged Untagged, so the tag check stops attacks after death.
			if(agent.remainingDistance <= 3 && tag == "Enemy"){
				agent.speed = 0.2f;
				// Damage ticks once per second: 0.1 is taken after 1 s in range, then the timer
				// resets to 1.
				healthDecreaseRatioTime-=Time.deltaTime;
				if(healthDecreaseRatioTime <= 0){
							playerHealthObj.DecreasePlayerHealth(0.1f);
							healthDecreaseRatioTime = 1f;
							redBloodImage.SetActive(true);
					}
				  anim.SetBool("isAttack",true);
				
			
			}else if(agent.remainingDistance > 2 && tag == "Enemy"){
					agent.speed = agentSpeed;
					anim.SetBool("isAttack",false);
		}
			
		}
		
	}
	
	void GameStarter(){
		isGameStart = true;
	}
	
	void FollowMainCamera(){
		
		agent.destination = Camera.main.transform.position;
	
	}
}
