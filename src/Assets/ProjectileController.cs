/*
 * Moves the projectile right at speed units per second and destroys it after it travels range
 * units or on any collision.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour {
	public float speed = 100;
	public float range = 14;

	float travelDistance;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		travelDistance += speed*Time.deltaTime;
		if (travelDistance > range) {
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		Destroy (gameObject);
	}
}
