/*
 * Runs a level in waves. Start moves the player to a start marker, spawns three random enemies at
 * points 0 to 2, and from two seconds in checks every half second. Once fewer than two objects
 * tagged Enemy remain, two more spawn at point 3 and the checks stop. Five seconds later, LastWave
 * spawns two at point 4.
 */
using UnityEngine;

public class Level7 : MonoBehaviour {
	public GameObject newPosition;
	public GameObject[] allEnemiesPositions;
	private GameObject lvlHandler;
	private GameObject myPlayer;
	public GameObject[] myEnemy;
	private int[] arr;
	private int hightestV;
	private GameObject generationPoint;

	private int totalEnemiesGenerated;
	void Start () {
		totalEnemiesGenerated=0;
		hightestV = 1;
		lvlHandler = GameObject.Find ("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().Player;
		myPlayer.transform.position = newPosition.transform.position;
		myPlayer.transform.rotation = newPosition.transform.rotation;
		// Random.Range with int arguments leaves out the upper bound, so each index runs from 0 to
		// myEnemy.Length - 1. This means myEnemy must not be empty, and allEnemiesPositions needs
		// at least five entries.
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}

	void Update () {
	}

	void EnemyGenerator(){
		GameObject[] myEnemyChecker=GameObject.FindGameObjectsWithTag ("Enemy");
		if(myEnemyChecker.Length<2){
			Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[3].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[3].transform.position, Quaternion.identity);
			
			CancelInvoke ("EnemyGenerator");
			Invoke ("LastWave", 5);
		}
	}
	void LastWave(){
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[4].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[4].transform.position, Quaternion.identity);
	
	}
}
