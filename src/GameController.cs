using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public static GameController instance;
	public int score;
	public Text scoreText;
	public Text gameoverScoreText;
	public GameObject gameOverPanel;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// The player's coins, saved on each change. Each change jumps up as a tip.
	/// </summary>
	public int Coin {
		get {
			return PlayerPrefs.GetInt("Coin");
		}
		set {
			Panel_JumpTip.Show(null, value - Coin);
			PlayerPrefs.SetInt("Coin", value);
			PlayerPrefs.Save();
		}
	}

	// A run's score is also its coins.
	public void addScore(int newScoreValue) {
		score += newScoreValue;
		Coin += newScoreValue;
		scoreText.text = score.ToString();
	}

	public void GameOver() {
		if (score > PlayerPrefs.GetInt("BestScore")) {
			PlayerPrefs.SetInt("BestScore", score);
			PlayerPrefs.Save();
		}
		gameoverScoreText.text = score.ToString();
		gameOverPanel.SetActive(true);
	}
}
