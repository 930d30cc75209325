/*
 * Removes its own game object one second after it starts.
 */
using UnityEngine;

public class DestroyExp : MonoBehaviour {

	void Start () {

		Destroy(gameObject, 1.0f);
	}
	
	void Update () {
	}
}
