/*
 * Enemy mouse that runs the lane logic from CharacterController and is reused through
 * GameController's pool. In FixedUpdate it raycasts 1.5 units ahead and switches lanes when an
 * obstacle's y matches the yPosRefs entry for its own lane. It halves its speed when it is more
 * than 12.88 units ahead of the player. Dying adds 10 points, shows the explosion, places a pooled
 * replacement 23.7 units ahead of the cat, and returns itself to the pool after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class TikusController : CharacterController {
	public LayerMask obstacleLayer;
	public GameObject badan;
	public GameObject explosion, circle;
	PoolSystem tikusPool;

	Transform player;
	ObstacleSpawner spawner;
	int indexObstacle;

	// Use this for initialization
	protected override void Start () {
		base.Start();
		player = GameObject.FindWithTag("Player").transform;
		spawner = FindObjectOfType<ObstacleSpawner>();
		tikusPool = GameController.instance.tikusPool;
	}

	void OnEnable () {
		badan.SetActive(true);
		death = false;
		explosion.SetActive(false);
		circle.SetActive(true);
		// On the first enable, Start has not yet run, so col is still null.
		if (col != null) col.enabled = true;
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
		if (transform.position.x - player.position.x < 12.88f) {
			speedMultiply = 1f;
		} else {
			speedMultiply = 0.5f;
		}
	}

	public override void Die () {
		base.Die();

		GameController.instance.score += 10;

		explosion.SetActive(true);
		badan.SetActive(false);

		circle.SetActive(false);

		StartCoroutine(DestroyDelay());
	}

	IEnumerator DestroyDelay  () {
		var obj = tikusPool.GetObject();
		obj.transform.position = GameController.instance.kucingController.transform.position + Vector3.right * 23.7f;
		obj.transform.rotation = Quaternion.identity;
		yield return new WaitForSeconds(3);
		tikusPool.DestroyObjectPool(gameObject);
	}

	void FixedUpdate () {
		var target = Physics2D.Raycast(transform.position, Vector2.right, 1.5f, obstacleLayer);
		if (target.collider != null) {
			indexObstacle = -1;
			for (int i = 0; i < spawner.yPosRefs.Length; i ++) {
				if (target.collider.transform.position.y == spawner.yPosRefs[i].position.y)
					indexObstacle = i;
			}
			if (indexObstacle == index)
				Move();
		}
	}
}
