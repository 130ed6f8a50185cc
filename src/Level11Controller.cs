/*
 * Moves the player to a start marker, places three opening enemies, then polls every half second
 * for a thinned field and sends reinforcement pairs. Polling starts two seconds after Start and is
 * never cancelled, so totalEnemiesGenerated alone caps it at two waves.
 */
using UnityEngine;

public class Level11Controller : MonoBehaviour {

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
		// This fires when fewer than two Enemy-tagged objects remain and fewer than two waves have
		// come, so at most four reinforcements appear. Positions 3 and 4 must exist.
		if (allEnemies.Length < 2 && totalEnemiesGenerated < 2) {
			Instantiate (myEnem22, allEnemiesPositions [3].transform.position, Quaternion.identity);
			Instantiate (myEnem22, allEnemiesPositions [4].transform.position, Quaternion.identity);
			totalEnemiesGenerated++;
		}
	}
}
