using UnityEngine;

public class PCController : MonoBehaviour {
	KucingController kucing;
	// Use this for initialization
	void Start () {
		kucing = FindObjectOfType<KucingController>();
	}
	
	// Update is called once per frame
	void Update () {
		// Jump switches lane and Submit shoots.
		if (Input.GetButtonDown("Jump")) 
			kucing.Move();
		if (Input.GetButtonDown("Submit")) 
			kucing.Shoot();
	}
}
