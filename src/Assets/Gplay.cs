/*
 * Keeps one Gplay object alive across scenes, destroying any later duplicates, and activates the
 * Play Games platform only once per run. It reports the current GameController score to the
 * high-score leaderboard.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class Gplay : MonoBehaviour {
	public static Gplay instance = null;
	static bool activated = false;
	
	void Awake()
	{
		if (Gplay.instance == null)
		{
			Gplay.instance = this;
			if (!activated)
			{
				activated = true;
				GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
				GooglePlayGames.PlayGamesPlatform.Activate();
			}
			DontDestroyOnLoad(gameObject);
		}
		else
			Destroy(gameObject);
	}

	/// <summary>
	/// Static so it can be called without an instance, but it needs a GameController in the scene;
	/// otherwise it only logs a message.
	/// </summary>
	public static void UploadScore () {
		if (GameController.instance != null) {
			Debug.Log("upload score");
			Social.ReportScore(GameController.instance.score, GPGSIds.leaderboard_high_score, (bool success) => {
		    });
		} else {
			Debug.Log("no gamecontroller");
		}
	}
}
