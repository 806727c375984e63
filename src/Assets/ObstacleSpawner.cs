/*
 * Spawns obstacles and ammo ahead of the cat in distance steps. Whenever the cat's x passes
 * obstacleMark, a random obstacle prefab may appear 25 units ahead, and ammo may appear at least
 * obstacleAmmoMargin*2 further on. With a margin of 1.5 and an interval of 10, that extra ammo
 * offset runs from 3 to 7.
 */
using UnityEngine;

public class ObstacleSpawner : MonoBehaviour {

	public float maxObstacleInterval = 5;
	public float ammoChance = 0.5f;
	public float obstacleChance = 0.8f;
	public float obstacleAmmoMargin = 1.5f;

	public Transform[] yPosRefs;
	Transform player;

	public GameObject ammoPref;
	public GameObject[] obstaclePrefs;

	float obstacleInterval;
	float obstacleMark;

	float[] yPoss;
	// Use this for initialization
	void Start () {
		player = GameController.instance.kucingController.transform;
		obstacleInterval = Random.Range(obstacleAmmoMargin*2+5, maxObstacleInterval);
		obstacleMark = player.position.x;

		yPoss = new float[yPosRefs.Length];
		for (int i = 0; i < yPosRefs.Length; i++) {
			yPoss[i] = yPosRefs[i].position.y;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (player.position.x > obstacleMark) {
			var spawnPos = player.position;
			spawnPos.x += 25;
			// Integer Random.Range excludes its upper bound 2, so only lane 0 or lane 1 is picked.
			spawnPos.y = yPoss[Random.Range(0, 2)];

			//obstacle
			if ((Random.Range(0f, 1f) <= obstacleChance))
				Instantiate(obstaclePrefs[Random .Range(0, obstaclePrefs.Length)], spawnPos, Quaternion.identity);

			//ammo
			if ((Random.Range(0f, 1f) <= ammoChance))
				Instantiate(ammoPref, spawnPos + Vector3.right*(obstacleAmmoMargin*2 + Random.Range(0, obstacleInterval - obstacleAmmoMargin*2*2)), 
					Quaternion.identity);

			obstacleMark += obstacleInterval;
		}
	}
}
