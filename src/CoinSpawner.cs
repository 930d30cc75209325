/*
 * Spawns one coin at start and another on each SpawnCoin call. The coins alternate between y =
 * yPosition and y = -yPosition on the vertical centre line.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour {
	public GameObject coin;
	public float yPosition;
	bool isTop;
	/// <summary>
	/// Set in Awake so other scripts can ask for the next coin.
	/// </summary>
	public static CoinSpawner instance;

	void Awake() {
		instance = this;

	}

	void Start()
	{
		SpawnCoin();
	}
	public void SpawnCoin() {
        GameObject cloneCoin = Instantiate(coin);
        if (isTop)
        {
            cloneCoin.transform.position = new Vector2(0, -yPosition);
        }
        else {
            cloneCoin.transform.position = new Vector2(0, yPosition);       
        }
		isTop = !isTop;

	}
}
