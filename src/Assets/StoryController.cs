using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryController : MonoBehaviour {
	public Vector2 [] points;
	public float showDelay;
	public List<Sprite> sprites;
	public string nextScene;

	int index;
	UnityEngine.UI.Image spriteRenderer;
	Vector2 startPos;
	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<UnityEngine.UI.Image> ();
		startPos = transform.position;
		if (sprites.Count > 0) {
			spriteRenderer.sprite = sprites [index];
			StartCoroutine (Splash ());
		} else
			Application.LoadLevel (nextScene);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Moving () {
		if (points != null) {
			transform.position = startPos + points [index];
			while ((Vector2)transform.position != (startPos - points [index])) {
				transform.position = Vector3.MoveTowards(transform.position, startPos - points[index], Time.deltaTime*0.1f);
				yield return new WaitForSeconds (0);
			}
		}
 	}

	IEnumerator Splash () {
		StartCoroutine (Moving ());
		float dur = 10f;
		spriteRenderer.color = Color.black;
		var startTime = Time.time;
		while (spriteRenderer.color != Color.white) {
			spriteRenderer.color = Color.Lerp (spriteRenderer.color, Color.white, (Time.time - startTime) / dur);
			yield return null;
		}
		yield return new WaitForSeconds (showDelay);
		startTime = Time.time;
		while (spriteRenderer.color != Color.black) {
			spriteRenderer.color = Color.Lerp (spriteRenderer.color, Color.black, (Time.time - startTime) / dur);
			yield return null;
		}
		if (index < sprites.Count - 1) {
			index++;
			spriteRenderer.sprite = sprites [index];
			StartCoroutine (Splash ());
		} else
			Application.LoadLevel (nextScene);
	}
}
