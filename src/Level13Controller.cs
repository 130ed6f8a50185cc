/*
 * Places the player at a start marker and spawns three myEnemy copies at positions 0–2. After two
 * seconds it polls twice a second for fewer than two Enemy-tagged objects. The first such check
 * spawns two myEnem22 copies and cancels polling, giving one reinforcement wave.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime;
using UnityEngine.SceneManagement;


public class Level13Controller : MonoBehaviour {

	public GameObject newPosition;
	public GameObject[] allEnemiesPositions;
	GameObject lvlHandler;
	GameObject myPlayer;

	public GameObject myEnemy;
	public GameObject myEnem22;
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
		Instantiate (myEnemy, allEnemiesPositions [0].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allEnemiesPositions [1].transform.position, Quaternion.identity);
		Instantiate (myEnemy, allEnemiesPositions [2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}
	

	void Update () {
	}

	void EnemyGenerator() {
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
		// Both reinforcements use position 3, so allEnemiesPositions needs at least four entries,
		// and position 4 is not read here.
		if (allEnemies.Length < 2) {
			Instantiate (myEnem22, allEnemiesPositions [3].transform.position, Quaternion.identity);
			Instantiate (myEnem22, allEnemiesPositions [3].transform.position, Quaternion.identity);
			CancelInvoke ("EnemyGenerator");
		}
	}
}
