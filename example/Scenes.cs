// The game's scenes, built in code as the Unity scenes hold them, from the first commit's classes.
// Art is blank sprites of a size. Public, so that the tests load the very same scenes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Layer index of the obstacle prefab. The rat gets it as the mask 1 &lt;&lt; 8 = 256, and
	/// Physics2D.Raycast tests that mask against each collider's layer, so the two must stay in
	/// step.
	/// </summary>
	public const int ObstacleLayer = 8;

	/// <summary>
	/// Engine.Load runs each builder by its scene name, so this must run before the first
	/// Application.LoadLevel; a name left out fails at the dictionary lookup.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["Story"] = Story;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Main"] = Main;
		Application.bundleIdentifier = "com.kucing.tikus";
	}

	static void Story()
	{
		Obj("Gplay").AddComponent<Gplay>();
		var ad = Obj("GoogleAd").AddComponent<GoogleAd>();
		ad.idInterstitialAndroid = "interstitial-unit";
		ad.idBannerAndroid = "banner-unit";
		ad.pingAddress = "127.0.0.1";
		var story = Obj("Story");
		story.AddComponent<Image>();
		var controller = story.AddComponent<StoryController>();
		controller.sprites = new List<Sprite> { Blank(16, 9), Blank(16, 9) };
		controller.points = new[] { new Vector2(0.25f, 0), new Vector2(0, 0.25f) };
		controller.showDelay = 2;
		controller.nextScene = "Menu";
	}

	static void Menu()
	{
		var ui = Obj("UI");
		ui.AddComponent<AudioSource>();
		var loading = Obj("Loading");
		loading.AddComponent<Text>().text = "Loading...";
		// Starts inactive, so the screen line leaves out its text and it gets no frame messages
		// until something activates it.
		loading.SetActive(false);
		ui.AddComponent<UIFunctions>().loadingScreen = loading;
	}

	static void Main()
	{
		float[] lanes = { -1, 1 };
		var score = Obj("Score").AddComponent<Text>();
		var gameOver = Obj("GameOver");
		var endScore = Obj("EndScore", 0, 0, gameOver).AddComponent<Text>();
		gameOver.AddComponent<GameOverController>().highScore = Obj("HighScore", 0, 0, gameOver).AddComponent<Text>();
		// This runs after the children are built, and it hides EndScore and HighScore along with
		// their parent.
		gameOver.SetActive(false);

		var projectile = Obj("Projectile");
		Box(projectile, 3, 0.5f, false);
		projectile.AddComponent<ProjectileController>();
		// Takes the projectile and its children out of Engine.objects, so it neither runs nor
		// collides; only clones made from it join the scene.
		Engine.Prefab(projectile);
		var rat = Obj("Tikus");
		var tikus = rat.AddComponent<TikusController>();
		Runner(tikus, lanes);
		tikus.obstacleLayer = 1 << ObstacleLayer;
		tikus.badan = Part("Badan", rat);
		tikus.explosion = Part("Explosion", rat);
		tikus.explosion.SetActive(false);
		tikus.circle = Part("Circle", rat);
		// Prefab recurses over children, so Badan, Explosion and Circle leave the scene with the
		// rat, while the fields above still point at the prefab's parts.
		Engine.Prefab(rat);

		var game = Obj("GameController");
		var controller = game.AddComponent<GameController>();
		controller.tikusPref = tikus;
		controller.scoreText = score;
		controller.endScoreText = endScore;
		game.AddComponent<PCController>();
		game.AddComponent<AudioSource>();
		game.AddComponent<UIFunctions>();

		var cat = Obj("Kucing", 0, -1);
		cat.tag = "Player";
		var kucing = cat.AddComponent<KucingController>();
		Runner(kucing, lanes);
		kucing.projectile = projectile.GetComponent<ProjectileController>();
		kucing.spawnerProjectile = Obj("SpawnPoint", 2.5f, 0, cat).transform;
		kucing.gameOverScreen = gameOver;
		kucing.clipJatuh = new AudioClip { name = "jatuh" };
		kucing.clipReload = new AudioClip { name = "reload" };
		// The one rat in the scene at first, at x 12 in the lower lane (y -1), the same lane as
		// the cat; the rename makes the screen line show it as Tikus.
		Object.Instantiate(rat, new Vector3(12, -1, 0), Quaternion.identity).name = "Tikus";

		var ammo = Obj("Ammo");
		ammo.tag = "Ammo";
		Box(ammo, 1, 1, true);
		ammo.AddComponent<Rotating>();
		Engine.Prefab(ammo);
		var obstacle = Obj("Obstacle");
		obstacle.layer = ObstacleLayer;
		Box(obstacle, 1, 1, false);
		Engine.Prefab(obstacle);
		var spawner = Obj("ObstacleSpawner").AddComponent<ObstacleSpawner>();
		spawner.yPosRefs = new[] { Obj("Lane0", 0, lanes[0]).transform, Obj("Lane1", 0, lanes[1]).transform };
		spawner.ammoPref = ammo;
		spawner.obstaclePrefs = new[] { obstacle };

		var camera = Obj("Camera");
		camera.AddComponent<CameraFollow>();
		var background = Obj("Background", 0, 0, camera).AddComponent<SpriteRenderer>();
		background.sprite = Blank(20, 10);
		camera.AddComponent<Parallax>().bgs = new[] { new Background { spriteRenderer = background, weight = 0.5f } };
		var hills = Obj("Hills", 0, -3, camera);
		hills.AddComponent<SpriteRenderer>().sprite = Blank(8, 2);
		hills.AddComponent<ParallaxMovement>().movePercent = 0.2f;
		// A 1 by 20 trigger 12 units left of the camera. The kinematic Rigidbody2D matters because
		// physics only reports pairs where one side has a body, and the obstacle and ammo prefabs
		// have none.
		var bounds = Obj("Bounds", -12, 0, camera);
		Box(bounds, 1, 20, true);
		bounds.AddComponent<Rigidbody2D>().isKinematic = true;
		bounds.AddComponent<DestroyByBounds>();
	}

	/// <summary>
	/// Parents first, then sets the local position, so x and y are offsets from the parent:
	/// SpawnPoint at 2.5, 0 under the cat at 0, -1 lands at 2.5, -1.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var obj = new GameObject(name);
		obj.transform.SetParent(parent?.transform);
		obj.transform.localPosition = new Vector3(x, y, 0);
		return obj;
	}

	static Sprite Blank(float width, float height) => new Sprite { size = new Vector2(width, height) };

	/// <summary>
	/// A trigger pair raises OnTriggerEnter2D on both objects, and any other pair raises
	/// OnCollisionEnter2D.
	/// </summary>
	static void Box(GameObject obj, float width, float height, bool trigger)
	{
		var box = obj.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static GameObject Part(string name, GameObject parent)
	{
		var part = Obj(name, 0, 0, parent);
		part.AddComponent<SpriteRenderer>().sprite = Blank(1, 1);
		return part;
	}

	/// <summary>
	/// The cat and the rat share this setup: the same speeds and lane list, and a solid 1 by 1 box
	/// whose Rigidbody2D lets it register overlaps with bodiless obstacles.
	/// </summary>
	static void Runner(CharacterController runner, float[] lanes)
	{
		runner.speedX = 8;
		runner.speedY = 20;
		runner.targetYs = lanes;
		runner.gameObject.AddComponent<Rigidbody2D>();
		Box(runner.gameObject, 1, 1, false);
		runner.gameObject.AddComponent<Animator>();
		runner.gameObject.AddComponent<AudioSource>();
	}
}
