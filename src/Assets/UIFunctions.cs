/*
 * Button handlers for menus: scene loading, Play Games sign-in and leaderboard, sounds, links,
 * quitting and pause. GoToScene runs at most one load coroutine, which waits while crossAd is
 * active, shows the loading screen, resets timeScale to 1 and loads the scene asynchronously.
 * Pause saves the current nonzero timeScale so that Resume restores it, including a sped-up pace.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class UIFunctions : MonoBehaviour {
	IEnumerator scene;
	public GameObject loadingScreen;
	AsyncOperation async;
	AudioSource audioSource;
	public GameObject crossAd;
	void Start () {
		audioSource = GetComponent<AudioSource>();
	}

    public void GoToScene(string sceneName)
	{
		// scene stays set after the first call, so later calls on this object do nothing.
		if (scene == null) {
			scene = load(sceneName);
			StartCoroutine(scene);
		}
	}

	public void OpenLeaderboard () {
		Social.localUser.Authenticate ((bool success) => {
					// handle success or failure
					if (success) {
						Gplay.UploadScore();
						PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_high_score);
					} else
					Debug.Log("gagal login");
				});
	}

	public void Login () {
		Social.localUser.Authenticate ((bool success) => {
			// handle success or failure
			if (success) {
				Debug.Log("sukses login");
			} else
			Debug.Log("gagal login");
		});
	}

	IEnumerator load(string sName)
	{
		if (crossAd != null) {
			while (crossAd.activeSelf) {
				yield return null;
			}
		}

		if (loadingScreen != null) {
			loadingScreen.SetActive(true);
		}
        async = Application.LoadLevelAsync(sName);
		Time.timeScale = 1;
		Debug.Log("done");
		yield return async;
	}

	public void klikExit()
	{	
		Application.Quit();
	}

	public void PlayOneSound(AudioClip clip)
	{
		audioSource.PlayOneShot(clip);
	}

	public void Rate () {
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
	}

	public void OpenURL(string URL)
	{
		Application.OpenURL(URL);
	}

	float lastTimeScale = 1;
	public void Pause () {
		// Skipping a zero scale keeps a second Pause from saving 0, which would leave Resume with
		// the game still frozen.
		if (Time.timeScale != 0)
			lastTimeScale = Time.timeScale;

		Time.timeScale = 0;
	}

	public void Resume () {
		Time.timeScale = lastTimeScale;
	}
}
