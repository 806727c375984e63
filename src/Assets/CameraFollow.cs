using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	private Transform player;
	private Vector3 delta;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		delta = transform.position - player.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Follows the player on x and z by the starting offset, while y stays where the camera
		// began.
		var temp = player.position + delta;
		temp.y = this.transform.position.y;
		this.transform.position = temp;
	}
}
