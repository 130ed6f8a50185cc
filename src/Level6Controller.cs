/*
 * Sets the player on its start marker and spawns three enemies chosen at random from myEnemy at
 * positions 0–2. Two seconds in, a half-second poll begins. Its first tick that finds fewer than
 * two Enemy-tagged objects spawns three more random enemies at positions 3, 4 and 2, then cancels
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.SceneManagement;


public class Level6Controller : MonoBehaviour {

	public GameObject newPosition;
	public GameObject[] allEnemiesPositions;
	GameObject lvlHandler;
	GameObject myPlayer;

	public GameObject[] myEnemy;
	int[] arr = {};
	int hightestV = 0;
	GameObject generationPoint;
	int totalEnemiesGenerated = 0;

	void Start () {
		totalEnemiesGenerated = 0;
		hightestV = 1;
		lvlHandler = GameObject.Find ("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler> ().Player;
		myPlayer.transform.position = newPosition.transform.position;
		myPlayer.transform.rotation = newPosition.transform.rotation;
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [0].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [1].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}
	

	void Update () {
	}

	void EnemyGenerator() {
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		// Only Enemy-tagged objects are counted, so spawned prefabs without that tag never hold
		// the count up. The highest index read is 4, so five positions are required.
		if (allEnemies.Length < 2) {
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [3].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [4].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [2].transform.position, Quaternion.identity);
			CancelInvoke ("EnemyGenerator");
		}
	}
}
