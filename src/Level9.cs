/*
 * Runs a level in which Start places the player at a marker and spawns three random enemies at
 * points 0 to 2. From two seconds in, a check every half second adds two more random enemies at
 * point 3 whenever fewer than two objects tagged Enemy remain.
 */
using UnityEngine;

public class Level9 : MonoBehaviour {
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
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[0].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[1].transform.position, Quaternion.identity);
		Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[2].transform.position, Quaternion.identity);
		InvokeRepeating ("EnemyGenerator", 2, 0.5f);
	}

	void Update () {
	}

	void EnemyGenerator(){
		GameObject[] myEnemyChecker=GameObject.FindGameObjectsWithTag ("Enemy");
		// totalEnemiesGenerated counts waves, not enemies, so the cap of 3 allows at most six
		// extra enemies. The check keeps running after the cap but spawns nothing.
		if(myEnemyChecker.Length<2 && totalEnemiesGenerated<3){
			Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[3].transform.position, Quaternion.identity);
			Instantiate (myEnemy[Random.Range(0,myEnemy.Length)], allEnemiesPositions[3].transform.position, Quaternion.identity);
			totalEnemiesGenerated++;
		}
	}
}
