/*
 * Spawns two myEnemy copies at the first two points. Then, every 0.5 s after a two-second delay,
 * it checks the Enemy-tagged count and spawns myEnem22 once at the third point.
 */
using UnityEngine;

public class Level1Spawner : MonoBehaviour {
	
	public GameObject myEnemy;
	public GameObject[] allEnemiesPositions;
	public GameObject myEnem22;
	int[] arr;
	int hightestV;
	GameObject generationPoint;
	int totalEnemiesGenerated ;
	
	/// <summary>
	////This Script is to Handle just Enemy Generation  points of lvl1  
	/// </summary>
	
	void Start () {
		
		totalEnemiesGenerated = 0;
		hightestV = 1;
		
		
		Instantiate(myEnemy,allEnemiesPositions[0].transform.position,Quaternion.identity);
		Instantiate(myEnemy,allEnemiesPositions[1].transform.position,Quaternion.identity);
		
		InvokeRepeating("EnemyGenerator",2,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	////Enemy generates at fixed points once during the level
	void EnemyGenerator(){
		
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag("Enemy");
		
		// The first time fewer than two enemies remain, one myEnem22 spawns and the repeat is
		// cancelled, so this happens only once.
		if(allEnemies.Length <2) {
			Instantiate(myEnem22,allEnemiesPositions[2].transform.position,Quaternion.identity);
			CancelInvoke("EnemyGenerator");
		}
		
	}
	
	/// <summary>
	/// Picks the genPos-tagged point farthest from the main camera, comparing distances truncated
	/// to int. Because of &gt;=, a tie goes to the later point. Example: distances 12.7, 30.2 and
	/// 30.9 become 12, 30 and 30, and the third point wins. It then spawns myEnemy at the first
	/// object with that name and schedules EnemyGenerator 15 seconds later.
	/// </summary>
	void SpawnAtFarthestPoint(){
		hightestV = 1;
		GameObject[] allPoints = GameObject.FindGameObjectsWithTag("genPos");
		arr = new int[allPoints.Length];
		
		for(int i = 0 ; i<allPoints.Length ;i++){
			float distance =	Vector3.Distance(allPoints[i].transform.position,Camera.main.transform.position);
			arr[i] = (int)distance;
			print(allPoints[i].name+"d"+arr[i]);
			if(arr[i] >= hightestV){
				hightestV = arr[i];
				generationPoint = allPoints[i];
			}
		}
		print("Generation Point"+generationPoint.name);
		Instantiate(myEnemy,GameObject.Find(generationPoint.name).transform.position,Quaternion.identity);
		Invoke("EnemyGenerator",15);
	}
}
