/*
 * Base lane runner: while alive, each Update moves the body right at speedX times speedMultiply
 * and eases its y toward targetYs[index] at speedY, and any collision calls Die, which disables
 * the collider and stops that movement.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {
	public float speedMultiply = 1;


	public float speedX;
	public float speedY;
	public float[] targetYs;
	protected Collider2D col;
	protected int index;
	protected Rigidbody2D rb;
	protected bool death;
	protected Animator animator;
	protected AudioSource audioSource;
	// Use this for initialization
	protected virtual void Start () {
	 	rb = GetComponent<Rigidbody2D>();
		col = GetComponent<Collider2D>();
		animator = GetComponent<Animator>();
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		if (!death) {
			var temp = Vector3.right * speedX * speedMultiply * Time.deltaTime + this.transform.position;
			temp.y = Mathf.MoveTowards(transform.position.y, targetYs[index], speedY*Time.deltaTime);
			rb.MovePosition(temp);
		}
	}

	public virtual void Die () {
		if (!death) {
			col.enabled = false;
			death = true;
		}
	}

	public void Move () {
		// Mathf.Repeat wraps index+1 into the range 0 to 1, so lanes alternate 0, 1, 0 and only
		// targetYs[0] and targetYs[1] are ever used.
		index = (int) Mathf.Repeat(index+1, 2);
	}

	void OnCollisionEnter2D (Collision2D coll) {
		Debug.Log("tabrak");
		Die();
	}
}
