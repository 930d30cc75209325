/*
 * Spawns obstacles forever, one every spawnWait seconds, at a random listed x and a random y
 * within ±yPosition. After more than 13 spawns since the last Box, it picks from prefabs 2 and 3
 * instead of 0 to 2. Spawning a Box resets the count.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
//可以方便用编辑器去修改参数的值
public class SpawnValue {
	public float yPosition;
	public float[] xPosition;
}

public class ObstacleSpawner : MonoBehaviour {
	public GameObject[] obstacle;

    
	public SpawnValue spawnValue;
	public float spawnWait;
	public static ObstacleSpawner instance;
	public Player player;
	private int CountBird;
    //记录在限时喷出的的鸟的数量
	private int end; 
	private int start;
	void Awake() {
		instance = this;
	}

	void Start () {
    //这个game必须在Player出生之后，才能运行
			player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>();
		if (player.BirdID == 3) {
			// Bird 3 gets waits 10% longer; for example, 2 s becomes 2.2 s.
			spawnWait *= 1.1f;

		}
		StartCoroutine (SpawnWaves ());
	}
    


	IEnumerator SpawnWaves() {
		while (true) {
        
			CountBird += 1;
			int randomXPosition = Random.Range (0, spawnValue.xPosition.Length);
			Vector3 spawnPosition = new Vector3 (
				spawnValue.xPosition [randomXPosition], 
				Random.Range (-spawnValue.yPosition, spawnValue.yPosition), 
				0.0f
			);
			Quaternion spawnRotation = Quaternion.identity;
		
			if (CountBird > 13) {
				start = 2;
				end =4;
		
			}else {
				start = 0;
				end = 3;
			}

            
			// Integer Random.Range excludes the upper bound, so end 4 picks index 2 or 3, and end
			// 3 picks 0 to 2.
			GameObject go = Instantiate (obstacle [Random.Range (start, end)], spawnPosition, spawnRotation);//产生随机障害物鸟
      
		
			go.transform.Rotate (new Vector3 (0f, 180f, 0f));//挡板表面成像
         
			if (go.tag == "Box") {
				CountBird = 0;
			}
			print (CountBird);
			yield return new WaitForSeconds (spawnWait);
		}
	}
}
