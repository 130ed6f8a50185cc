/*
 * Moves the player to its start marker and spawns two enemies picked at random from myEnemy. Its
 * poll starts after one second and repeats every 0.4 seconds, faster than most levels here.
 * Whenever fewer than two Enemy-tagged objects remain, it sends three random enemies to positions
 * 2–4, at most twice.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.SceneManagement;


public class Level3Controller : MonoBehaviour {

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
		InvokeRepeating ("EnemyGenerator", 1, 0.4f);
	}
	

	void Update () {
	}

	void EnemyGenerator() {
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 2 && totalEnemiesGenerated < 2) {
			// Counting the wave before spawning still allows exactly two waves: the counter at 0
			// and at 1 passes, and at 2 fails. That gives six reinforcements in all, and polling
			// is never cancelled.
			totalEnemiesGenerated++;
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [2].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [3].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [4].transform.position, Quaternion.identity);
		}
	}
}
