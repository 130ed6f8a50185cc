/*
 * Repositions the player onto a start marker and spawns three enemies, each drawn at random from
 * the myEnemy prefabs. After two seconds it checks every half second for the field dropping below
 * two Enemy-tagged objects. At that moment it spawns one random pair and cancels its own polling,
 * so the reinforcement happens exactly once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.SceneManagement;


public class Level12Controller : MonoBehaviour {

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
		// Random.Range with int bounds excludes the upper one, so each pick is any index of
		// myEnemy. An empty array has no valid index.
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [0].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [1].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}
	

	void Update () {
	}

	void EnemyGenerator() {
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		if (allEnemies.Length < 2) {
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [3].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0, myEnemy.Length)], allEnemiesPositions [3].transform.position, Quaternion.identity);
			CancelInvoke ("EnemyGenerator");
		}
	}
}
