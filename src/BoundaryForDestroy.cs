/*
 * Destroys any object whose 2D collider leaves this trigger area.
 */
using UnityEngine;

public class BoundaryForDestroy : MonoBehaviour {
    void OnTriggerExit2D(Collider2D coll) {
		Destroy(coll.gameObject);
	}
}
