// One test a job of the game, then the rules the jobs rest on; each plays the example's own scenes.
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		Scenes.Register();
		System.Console.SetOut(log);
	}

	static void Do(string command) => Host.Command(command);

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	static GameObject Named(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

	int Count(string line) => log.ToString().Split('\n').Count(l => l.Trim() == line);

	// As a player starts it: the story first.
	static KucingController Play(string scene)
	{
		Application.LoadLevel("Story");
		Application.LoadLevel(scene);
		return Find<KucingController>();
	}

	static GameObject Put(GameObject prefab, Component near, float ahead) =>
		Object.Instantiate(prefab, near.transform.position + Vector3.right * ahead, Quaternion.identity);

	static void TakeAmmo(KucingController cat)
	{
		Put(Find<ObstacleSpawner>().ammoPref, cat, 1);
		Do("wait 0.2");
	}

	[Fact]
	public void StoryFadesAndPansEachSlideThenLoadsTheMenu()
	{
		Application.LoadLevel("Story");
		var story = Find<StoryController>();
		var image = story.GetComponent<UnityEngine.UI.Image>();
		Do("wait 0.5");
		Assert.Same(story.sprites[0], image.sprite);
		Assert.NotEqual(Color.black, image.color);
		Assert.NotEqual(Color.white, image.color);
		Assert.InRange(story.transform.position.x, 0.19f, 0.21f);
		Do("wait 7");
		Assert.Same(story.sprites[1], image.sprite);
		Do("wait 7");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void StoryWithNoSlidesLoadsTheNextSceneAtOnce()
	{
		Application.LoadLevel("Story");
		Find<StoryController>().sprites.Clear();
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GoToSceneShowsTheLoadingScreenThenLoads()
	{
		Play("Menu");
		Time.timeScale = 0.5f;
		Do("click GoToScene Main");
		Assert.True(Named("Loading").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingWaitsForTheCrossAdAndASecondCallDoesNothing()
	{
		Play("Menu");
		var crossAd = new GameObject("CrossAd");
		Find<UIFunctions>().crossAd = crossAd;
		Do("click GoToScene Main");
		Do("click GoToScene Story");
		Do("wait 0.5");
		Assert.False(Named("Loading").activeSelf);
		crossAd.SetActive(false);
		Do("wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestoresTheScaleFromBefore()
	{
		var cat = Play("Main");
		Time.timeScale = 1.5f;
		Do("click Pause");
		float x = cat.transform.position.x;
		Do("click Pause");
		Do("wait 1");
		Assert.Equal(x, cat.transform.position.x);
		Do("click Resume");
		Assert.Equal(1.5f, Time.timeScale, 3);
	}

	[Fact]
	public void MenuRatesOpensPlaysAndQuits()
	{
		Play("Menu");
		Do("click Rate");
		Do("click OpenURL http://example.com");
		Do("click PlayOneSound meow");
		Do("click klikExit");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("open market://details?id=com.kucing.tikus"), Count("open http://example.com"), Count("sound meow") });
		Assert.True(Engine.quit);
		Engine.quit = false;
	}

	[Fact]
	public void LoginAndTheLeaderboardShowTheScore()
	{
		Play("Main");
		GameController.instance.score = 4321;
		Do("click Login");
		Do("click OpenLeaderboard");
		Assert.Equal(1, Count("sukses login"));
		Assert.Equal(1, Count("leaderboard " + GPGSIds.leaderboard_high_score + " best 4321"));
	}

	class Refusing : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser => this;
		public void Authenticate(System.Action<bool> callback) => callback(false);
		public void ReportScore(long score, string board, System.Action<bool> callback) => callback(false);
	}

	[Fact]
	public void AFailedSignInOnlyLogs()
	{
		Play("Menu");
		Social.Active = new Refusing();
		Do("click Login");
		Do("click OpenLeaderboard");
		Social.Active = PlayGamesPlatform.Instance;
		Assert.Equal(2, Count("gagal login"));
		Assert.Equal(0, Count("upload score"));
	}

	[Fact]
	public void PlayGamesIsActivatedOnceAndOneGplayIsKept()
	{
		Application.LoadLevel("Story");
		var gplay = Gplay.instance;
		Application.LoadLevel("Story");
		Engine.Frame();
		Assert.Single(Engine.objects, g => g.GetComponent<Gplay>());
		Application.LoadLevel("Menu");
		Assert.True(gplay && gplay == Gplay.instance);
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Gplay.UploadScore();
		Assert.Equal(1, Count("no gamecontroller"));
	}

	[Fact]
	public void TheCatRunsAndMoveSwitchesLanes()
	{
		var cat = Play("Main").transform;
		Do("wait 0.5");
		Assert.InRange(cat.position.x, 3.9f, 4.2f);
		Do("jump");
		Do("wait 0.2");
		Assert.Equal(1, cat.position.y);
		Do("click Move");
		Do("wait 0.2");
		Assert.Equal(-1, cat.position.y);
	}

	[Fact]
	public void ObstaclesAndAmmoAppear25AheadOnALane()
	{
		Random.InitState(7);
		var cat = Play("Main");
		var spawner = Find<ObstacleSpawner>();
		spawner.obstacleChance = spawner.ammoChance = 1;
		Do("wait 1.2");
		var obstacles = Engine.objects.Where(g => g.name == "Obstacle(Clone)").Select(g => g.transform.position).ToArray();
		var ammo = Named("Ammo(Clone)").transform.position;
		Assert.InRange(obstacles[0].x, 25, 25.2f);
		Assert.Contains(obstacles[0].y, new[] { -1f, 1f });
		Assert.Equal(obstacles[0].y, ammo.y);
		Assert.InRange(ammo.x - obstacles[0].x, 3, 5);
		Assert.InRange(obstacles[1].x - obstacles[0].x, 5, 8);
	}

	[Fact]
	public void AmmoIsTakenAndShootFiresAProjectileThatFliesItsRange()
	{
		var cat = Play("Main");
		var animator = cat.GetComponent<Animator>();
		TakeAmmo(cat);
		Assert.Equal(1, animator.parameters["ammoCount"]);
		Assert.Equal(1, Count("sound reload"));
		Do("jump");
		Do("wait 0.2");
		Do("submit");
		var shot = Named("Projectile(Clone)");
		Assert.InRange(shot.transform.position.x - cat.transform.position.x, 2.3f, 2.5f);
		Assert.Equal("ShootCatAnim", animator.state);
		Assert.Equal(0, animator.parameters["ammoCount"]);
		Do("wait 0.1");
		Assert.True(shot);
		Do("wait 0.1");
		Assert.False(shot);
		Assert.Equal("0", GameController.instance.scoreText.text);
	}

	[Fact]
	public void ShootDoesNothingWithoutAmmoOrWhenDead()
	{
		var cat = Play("Main");
		Do("submit");
		TakeAmmo(cat);
		cat.Die();
		Do("click Shoot");
		Assert.Null(Named("Projectile(Clone)"));
	}

	[Fact]
	public void AShotRatDiesScoresAndTheNextComesFromThePool()
	{
		var cat = Play("Main");
		var rat = Find<TikusController>();
		TakeAmmo(cat);
		Time.timeScale = 2.2f;
		Do("click Shoot");
		for (int frame = 0; frame < 30 && GameController.instance.score == 0; frame++) Engine.Frame();
		Assert.Equal("10", GameController.instance.scoreText.text);
		Assert.Equal("10", GameController.instance.endScoreText.text);
		Assert.True(rat.explosion.activeSelf && !rat.badan.activeSelf && !rat.circle.activeSelf);
		var next = Engine.objects.Select(g => g.GetComponent<TikusController>()).Single(t => t && t != rat && t.gameObject.activeSelf);
		Assert.InRange(next.transform.position.x - cat.transform.position.x, 23.3f, 23.7f);
		Do("wait 0.1");
		Assert.Equal(0.5f, next.speedMultiply);
		Do("wait 2.9");
		Assert.False(rat.gameObject.activeSelf);
	}

	[Fact]
	public void TheRatChangesLaneBeforeAnObstacle()
	{
		Play("Main");
		var rat = Find<TikusController>();
		Put(Find<ObstacleSpawner>().obstaclePrefs[0], rat, 3);
		Do("wait 0.5");
		Assert.Equal(1, rat.transform.position.y);
		Assert.Equal(1f, rat.speedMultiply);
		Assert.Equal(0, GameController.instance.score);
	}

	[Fact]
	public void ACrashKillsOnceAndEveryThirdGameOverShowsAnAd()
	{
		var shown = new bool[4];
		for (int game = 0; game < 4; game++)
		{
			var cat = Play("Main");
			GameController.instance.score = game == 0 ? 500 : 300;
			Time.timeScale = 2;
			int ads = Count("interstitial ad shows");
			var obstacle = Find<ObstacleSpawner>().obstaclePrefs[0];
			Put(obstacle, cat, 2);
			Put(obstacle, cat, 2);
			Do("wait 1.5");
			Assert.False(cat.GetComponent<Collider2D>().enabled);
			Assert.True(cat.GetComponent<Rigidbody2D>().isKinematic);
			Assert.Equal(true, cat.GetComponent<Animator>().parameters["death"]);
			Assert.InRange(Time.timeScale, 1, 1.02f);
			Assert.False(cat.gameOverScreen.activeSelf);
			Do("wait 0.2");
			Assert.True(cat.gameOverScreen.activeSelf);
			Assert.Equal("500", Named("HighScore").GetComponent<UnityEngine.UI.Text>().text);
			shown[game] = Count("interstitial ad shows") > ads;
		}
		Assert.Equal(4, Count("sound jatuh"));
		Assert.Equal(4, Count("upload score"));
		Assert.Single(shown.Take(3), ad => ad);
		Assert.Equal(shown[0], shown[3]);
	}

	[Fact]
	public void TimeScaleGrowsWhilePlayingUpTo2_2()
	{
		Play("Main");
		Do("wait 1");
		Assert.Equal(1.01f, Time.timeScale, 3);
		Time.timeScale = 2.2f;
		Do("wait 0.5");
		Assert.Equal(2.2f, Time.timeScale);
	}

	[Fact]
	public void TheCameraFollowsAndTheSceneryScrolls()
	{
		var cat = Play("Main").transform;
		Find<ObstacleSpawner>().enabled = false;
		var ammo = Put(Find<ObstacleSpawner>().ammoPref, cat, 5);
		Do("jump");
		Transform camera = Named("Camera").transform, background = Named("Background").transform, hills = Named("Hills").transform;
		Do("wait 1");
		Assert.True(ammo.transform.rotation.eulerAngles.y > 100);
		Do("wait 7");
		Assert.False(ammo);
		Assert.Equal(cat.position.x, camera.position.x, 3);
		Assert.Equal(0, camera.position.y);
		Assert.InRange(background.position.x - camera.position.x, -20, -10);
		Assert.Equal(2, Engine.objects.Count(g => g.transform.parent == background && Mathf.Abs(Mathf.Abs(g.transform.localPosition.x) - 20) < 0.01f));
		Assert.InRange(hills.localPosition.x, -8, -4);
	}

	[Fact]
	public void AdsInterstitialBannerAndWaitForAd()
	{
		Application.LoadLevel("Story");
		var shown = GoogleAd.interstitial;
		GoogleAd.ShowInterstitial();
		Assert.True(GoogleAd.interstitial != shown && GoogleAd.interstitial.IsLoaded());
		InterstitialAd.fill = false;
		GoogleAd.refreshInterstitial();
		var failed = GoogleAd.interstitial;
		Find<StoryController>().StartCoroutine(GoogleAd.WaitForAd());
		while (!log.ToString().Contains("ping: ")) { System.Threading.Thread.Sleep(1); Engine.Frame(); }
		Do("wait 0.1");
		Assert.Equal(0, Count("checking"));
		Assert.Equal(2, Count("HandleInterstitialFailedToLoad event received with message: no fill"));
		Assert.True(GoogleAd.interstitial != failed && !GoogleAd.interstitial.IsLoaded());
		InterstitialAd.fill = true;
		GoogleAd.refreshInterstitial();
		Find<StoryController>().StartCoroutine(GoogleAd.WaitForAd());
		Engine.Frame();
		Assert.Equal(2, Count("interstitial ad shows"));
		GoogleAd.interstitial = new InterstitialAd("unloaded");
		GoogleAd.ShowInterstitial();
		Assert.Equal(1, Count("interstitial not ready yet"));
		foreach (var (scene, banner) in new[] { ("Menu", "shows"), ("Story", "hidden"), ("Main", "shows"), ("Story", "hidden") })
		{
			Application.LoadLevel(scene);
			Assert.EndsWith(banner, log.ToString().Split('\n').Last(l => l.StartsWith("banner")).Trim());
		}
		GoogleAd.ShowBan();
		Assert.EndsWith("banner ad shows", log.ToString().Trim());
	}

	[Fact]
	public void ThePoolHandsOutTakesBackAndClears()
	{
		Play("Main");
		var prefab = new GameObject("Thing");
		Engine.Prefab(prefab);
		var pool = new PoolSystem(1, prefab);
		var pooled = pool.GetObject();
		var fresh = pool.GetObject();
		Assert.True(pooled.activeSelf && fresh != pooled);
		pool.DestroyObjectPool(pooled);
		Assert.False(pooled.activeSelf);
		Assert.Same(pooled, pool.GetObject());
		pool.DestroyObjectPool(fresh);
		pool.ClearPool();
		Engine.Frame();
		Assert.False(fresh);
	}
}
