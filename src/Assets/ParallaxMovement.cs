/*
 * Each LateUpdate, moves this sprite in local space against its parent's motion, scaled by
 * movePercent. It sums how far it has moved, and after each full sprite width it translates one
 * width along its right axis and subtracts that width from the sum.
 */
using UnityEngine;

public class ParallaxMovement : MonoBehaviour {
	public float movePercent;
	Transform parent;
	float distance;
	Vector3 lastParentPosition;
	SpriteRenderer spriteRenderer;
	float width;
	// Use this for initialization
	void Start () {
		parent = transform.parent;
		lastParentPosition = parent.position;
		spriteRenderer = GetComponent<SpriteRenderer>();
		width = spriteRenderer.bounds.extents.x*2;
		distance = 0;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		float last = transform.localPosition.x;
		transform.localPosition = transform.localPosition - (parent.position - lastParentPosition)*movePercent;
		distance += Mathf.Abs(last - transform.localPosition.x);
		if (distance > width) {
			transform.Translate (Vector3.right*width);
			distance -= width;
		}
		lastParentPosition = parent.position;
	}
}
