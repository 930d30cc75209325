/*
 * Moving obstacle. On start it travels right if it spawned at or left of the spawner's first x
 * position; otherwise it travels left with its sprite mirrored. DeadBird swaps it for an
 * explosion.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {
	public float speed;
	public GameObject explision;
	[HideInInspector]
	public bool facingRight = true;

	void Start() {
		// Needs ObstacleSpawner.instance to be set and xPosition to hold at least one entry.
		float firstSpawnX = ObstacleSpawner.instance.spawnValue.xPosition[0];

        if (transform.position.x <= firstSpawnX) {
			GetComponent<Rigidbody2D>().velocity = speed * Vector3.right;
		   }
		else {
			GetComponent<Rigidbody2D>().velocity = speed * Vector3.left;
			Flip();
	       }
	}

	void Flip() {
		facingRight = !facingRight;
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
	}

	public void  DeadBird(){
           gameObject.SetActive(false);
			Instantiate(explision, transform.position, Quaternion.identity);
			Destroy(gameObject);
	}
}
