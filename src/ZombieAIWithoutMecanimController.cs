/*
 * Drives a NavMeshAgent zombie with legacy Animation clips. Start points it at the main camera and
 * re-targets the camera every second. One second later GameStarter lets Update act. Each frame,
 * the remaining path distance picks one of three modes: attack, run or walk. The enemy acts only
 * while it is tagged Enemy, and Dead removes that tag. In attack mode, the player's health drops
 * by 0.1 for each full second spent in range, and the blood overlay is shown.
 */
using UnityEngine;

public class ZombieAIWithoutMecanimController : MonoBehaviour {
   
    NavMeshAgent agent;
	bool isGameStart;
	public string walkAnimationName,runAnimationName,attackAnimationName;
	public float miniMumattackDistance,startingAnimationSpeed = 1;
	GameObject lvlHandler;
	GameObject myPlayer,redBloodImage;
	PlayerHealth playerHealthObj;
	public float agentSpeed = 1,agentRunSpeed = 3;
	float healthDecreaseRatioTime;
	
	// Use this for initialization
	void Start () {
		healthDecreaseRatioTime = 1f;
		agent = GetComponent<NavMeshAgent>();
		isGameStart = false;
		Invoke("GameStarter",1);
		
		agent.transform.LookAt(Camera.main.transform.position);
		agent.destination = Camera.main.transform.position;
		InvokeRepeating("FollowMainCamera",1,1);
		
		Animation anim = GetComponent<Animation>();
		anim[walkAnimationName].speed = startingAnimationSpeed;
		lvlHandler = GameObject.Find("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler>().Player;
		redBloodImage = lvlHandler.GetComponent<LevelHandler>().redBloodSp;
		
		playerHealthObj = myPlayer.GetComponent<PlayerHealth>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isGameStart){
			
			// Example: if the enemy stays in range for 2.5 s, the timer reaches zero twice. That
			// means two 0.1 health hits, and the timer reset to 1 each time.
			if(agent.remainingDistance <= miniMumattackDistance && tag == "Enemy"){
				GetComponent<Animation>().CrossFade(attackAnimationName);
				agent.Stop(true);
				agent.speed = 0;
				healthDecreaseRatioTime-=Time.deltaTime;
					if(healthDecreaseRatioTime <= 0){
							playerHealthObj.DecreasePlayerHealth(0.1f);
							healthDecreaseRatioTime = 1f;
							redBloodImage.SetActive(true);
					}
				int soundPlayingValue = Random.Range(2,5);
					
			
				
			
			}else if(agent.remainingDistance > miniMumattackDistance && agent.remainingDistance <= 15 && tag == "Enemy"){
				// Used when the target is farther than the attack distance but within 15 units.
				// Resume undoes the Stop from the attack branch.
				agent.Resume();
			   
				agent.speed = agentRunSpeed;
				GetComponent<Animation>().CrossFade(runAnimationName);
				
			}else if(agent.remainingDistance > 8 && tag == "Enemy"){
				// The run branch covers everything up to 15, so this branch applies only beyond
				// both 15 and miniMumattackDistance. Example with an attack distance of 2: 1.5
				// attacks, 10 runs and 20 walks.
				agent.Resume();
			
				agent.speed = agentSpeed;
				GetComponent<Animation>().CrossFade(walkAnimationName);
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
