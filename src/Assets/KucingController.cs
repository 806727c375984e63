/*
 * The player cat, which adds ammo and shooting to the base lane movement. Each Ammo-tagged trigger
 * it touches adds a round and is destroyed. Shoot spends a round to spawn a projectile at
 * spawnerProjectile and play the shoot animation. Die freezes the body, plays the fall clip and
 * death animation, resets timeScale to 1, and shows the game-over screen 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class KucingController : CharacterController {
	public ProjectileController projectile;
	public Transform spawnerProjectile;
    public GameObject gameOverScreen;

    public AudioClip clipJatuh;
    public AudioClip clipReload;

	int ammoCount;
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	public override void Die () {
		if (death) return;
		base.Die();
		rb.isKinematic = true;
        audioSource.PlayOneShot(clipJatuh);
        animator.SetBool("death", true);
        Time.timeScale = 1;
		StartCoroutine(GameOverDelay());
	}

	IEnumerator GameOverDelay () {
        yield return new WaitForSeconds(1.5f);
        gameOverScreen.SetActive(true);
	}

	void OnTriggerEnter2D (Collider2D other) {
	    if (other.gameObject.tag.CompareTo("Ammo") == 0) {
	    	ammoCount++;
	    	if (clipReload)
	    	audioSource.PlayOneShot(clipReload);
	    	animator.SetInteger("ammoCount", ammoCount);
		    Destroy (other.gameObject);

	    }
	}

	public void Shoot () {
		if (ammoCount > 0 && !death) {
			Instantiate(projectile, spawnerProjectile.position, projectile.transform.rotation);
			animator.Play("ShootCatAnim", 1);
			ammoCount --;
	    	animator.SetInteger("ammoCount", ammoCount);
		}
	}
}
