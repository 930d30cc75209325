using UnityEngine;

public class gold : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spins the coin around world-up at 180 degrees per second, one full turn every two
        // seconds, independent of frame rate.
        transform.Rotate(Vector3.up * 180 * Time.deltaTime);
	}
}
