/*
 * Plays a slideshow of sprites on a UI Image and then loads nextScene, or loads nextScene at once
 * if there are no sprites. Splash fades each sprite from black to white, holds for showDelay,
 * fades back to black, then restarts itself for the next sprite. Each Splash also starts Moving,
 * which slides the image from startPos plus points[index] toward startPos minus it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryController : MonoBehaviour {
	public Vector2 [] points;
	public float showDelay;
	public List<Sprite> sprites;
	public string nextScene;

	int index;
	UnityEngine.UI.Image image;
	Vector2 startPos;
	// Use this for initialization
	void Start () {
		image = GetComponent<UnityEngine.UI.Image> ();
		startPos = transform.position;
		if (sprites.Count > 0) {
			image.sprite = sprites [index];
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
		image.color = Color.black;
		var startTime = Time.time;
		while (image.color != Color.white) {
			// t rises from 0 to 1 over dur seconds, so the colour reaches white within 10 seconds
			// at the latest.
			image.color = Color.Lerp (image.color, Color.white, (Time.time - startTime) / dur);
			yield return null;
		}
		yield return new WaitForSeconds (showDelay);
		startTime = Time.time;
		while (image.color != Color.black) {
			image.color = Color.Lerp (image.color, Color.black, (Time.time - startTime) / dur);
			yield return null;
		}
		if (index < sprites.Count - 1) {
			index++;
			image.sprite = sprites [index];
			StartCoroutine (Splash ());
		} else
			Application.LoadLevel (nextScene);
	}
}
