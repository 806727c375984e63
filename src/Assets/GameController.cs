/*
 * Scene hub that other scripts reach through the lazily found instance: it finds the cat, pools
 * three mouse objects, mirrors the score into two UI texts, and routes UI Move and Shoot to the
 * cat.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	private static GameController _instance;
	public static GameController instance {
		get {
			if (!_instance) {
				_instance = FindObjectOfType<GameController>();
			}
			return _instance;
		}
	}
	public TikusController tikusPref;
	public Text scoreText;
	public Text endScoreText;
	[HideInInspector]
	public KucingController kucingController;
	[HideInInspector]
	private int _score;

	public int score {
		get {
			return _score;
		}
		set {
			_score = value;
			scoreText.text = _score.ToString();
			endScoreText.text = _score.ToString();
		}
	}

	[HideInInspector]
	public PoolSystem tikusPool;

	// Use this for initialization
	void Awake () {
		Time.timeScale = 1;
		kucingController = FindObjectOfType<KucingController> ();
		tikusPool = new PoolSystem(3, tikusPref.gameObject);
		this.score = 0;
	}
	
	// Update is called once per frame
	void Update () {
				// Grows timeScale by 0.01 per real second until it exceeds 2.2, and a paused scale
				// of 0 is left untouched.
				if (Time.timeScale < 2.2f && Time.timeScale > 0) {
					Time.timeScale += Time.unscaledDeltaTime/100;
				}
	}

	public void Move () {
		kucingController.Move();
	}

	public void Shoot () {
		kucingController.Shoot();
	}
}
