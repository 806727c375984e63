/*
 * On game over, shows an interstitial on every third game over, stores a new best score in
 * PlayerPrefs, uploads the score, and displays the best.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {
	public Text highScore;

	static int gameOverCount = 0;

	void Start () {
		gameOverCount++;
		if (Mathf.Repeat(gameOverCount, 3) == 0)
			GoogleAd.ShowInterstitial();
		if (GameController.instance.score > PlayerPrefs.GetInt("highScore", 0))
			PlayerPrefs.SetInt("highScore", GameController.instance.score);
		Gplay.UploadScore();
		highScore.text = PlayerPrefs.GetInt("highScore", 0).ToString();
	}
}
