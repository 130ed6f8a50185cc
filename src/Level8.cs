/*
 * Runs a level in which Start places the player at the start marker and spawns myEnemy at points
 * 0, 1 and 2. From two seconds in, it checks every half second; when fewer than two objects tagged
 * Enemy are left, two myEnem22 enemies spawn at point 3.
 */
using UnityEngine;

public class Level8 : MonoBehaviour {
	public GameObject newPosition;
	public GameObject[] allEnemiesPositions;
	private GameObject lvlHandler;
	private GameObject myPlayer;
	public GameObject myEnemy;
	public GameObject myEnem22;
	private int[] arr;
	private int hightestV;
	private GameObject generationPoint;

	private int totalEnemiesGenerated;
	void Start () {
		totalEnemiesGenerated=0;
		hightestV = 1;
		lvlHandler = GameObject.Find ("LevelHandler");
		// The player is the one assigned on the LevelHandler component of the object named
		// LevelHandler; its start pose is copied from newPosition.
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().Player;
		myPlayer.transform.position = newPosition.transform.position;
		myPlayer.transform.rotation = newPosition.transform.rotation;
		Instantiate (myEnemy, allEnemiesPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allEnemiesPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allEnemiesPositions[2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}

	void Update () {
	}

	void EnemyGenerator(){
		GameObject[] myEnemyChecker=GameObject.FindGameObjectsWithTag ("Enemy");
		// The count covers every object tagged Enemy in the scene: with 3 alive nothing happens,
		// and with 1 alive the wave spawns.
		if(myEnemyChecker.Length<2){
			Instantiate (myEnem22, allEnemiesPositions[3].transform.position, Quaternion.identity);
			Instantiate (myEnem22, allEnemiesPositions[3].transform.position, Quaternion.identity);
			
			// Stopping the check makes this wave fire once; LastWave then adds three more after five
			// seconds, one at point 3 and two at point 4.
			CancelInvoke ("EnemyGenerator");
			Invoke ("LastWave", 5);
		}
	}
	void LastWave(){
		Instantiate (myEnem22, allEnemiesPositions[3].transform.position, Quaternion.identity);
		Instantiate (myEnem22, allEnemiesPositions[4].transform.position, Quaternion.identity);
		Instantiate (myEnem22, allEnemiesPositions[4].transform.position, Quaternion.identity);
	}
}
