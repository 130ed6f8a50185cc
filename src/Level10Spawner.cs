/*
 * Moves the level's player to newPosition, spawns three random enemies at the first three points,
 * and then tops up enemies in waves. Every 0.5 s after a two-second delay, EnemyGenerator counts
 * Enemy-tagged objects and adds two enemies at points 3 and 4, for at most three waves.
 */
using UnityEngine;

public class Level10Spawner : MonoBehaviour {
	public GameObject newPosition;
	public GameObject[] allEnemiesPositions;
	GameObject lvlHandler,myPlayer;
	public GameObject[] myEnemy;
	int[] arr;
	int hightestV;
	GameObject generationPoint;
	int totalEnemiesGenerated ;
	
	/// <summary>
	////This Script is to Handle just Enemy Generation  points of lvl10  
	/// </summary>
	
	void Start () {
		
		totalEnemiesGenerated = 0;
		hightestV = 1;
		lvlHandler = GameObject.Find("LevelHandler");
		myPlayer = lvlHandler.GetComponent<LevelHandler>().Player;
		myPlayer.transform.position = newPosition.transform.position;
		myPlayer.transform.rotation = newPosition.transform.rotation;
		
		// Random.Range with ints excludes its upper bound, so every prefab in myEnemy can be
		// picked. allEnemiesPositions needs at least five entries.
		Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allEnemiesPositions[0].transform.position,Quaternion.identity);
		Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allEnemiesPositions[1].transform.position,Quaternion.identity);
		Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allEnemiesPositions[2].transform.position,Quaternion.identity);
		
		InvokeRepeating("EnemyGenerator",2,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	////Enemy generates at fixed points during the level
	void EnemyGenerator(){
		
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		// Example: with one Enemy-tagged object left and two waves done, two enemies appear and
		// the count becomes 3. After that the condition stays false even though the repeat keeps
		// running.
		if(allEnemies.Length <2 && totalEnemiesGenerated <3) {
			
			Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allEnemiesPositions[3].transform.position,Quaternion.identity);
			Instantiate(myEnemy[Random.Range(0,myEnemy.Length)],allEnemiesPositions[4].transform.position,Quaternion.identity);
			
			totalEnemiesGenerated++;
			
		}
		
	}
	
}
