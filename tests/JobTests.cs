/*
 * Drives the game scene through the Session helpers. Tests begin with Start or Playing, feed text
 * commands such as click, tap, hit, wait, mic and watch, and then check scene objects,
 * GameStateManager, static flags, PlayerPrefs keys and printed lines. The printed lines are the
 * only trace of sound, ad, store, URL and quit calls, so assertions on them depend on their exact
 * wording. Frames are stepped through Host, and Until waits on spawns instead of fixed delays.
 * PlayerPrefs keys such as Bill, WhatMode and MICSLIDERVALUE carry state across the Retry, Home
 * and LoadLevel reloads within a test.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Session;
using Object = UnityEngine.Object;

/// <summary>One test a job of ../shared/jobs.md, through the example's scene and commands.</summary>
public class JobTests
{
	[Fact]
	public void ReadmeSessionStartsCollectsAndDies()
	{
		Start();
		// The script is read from session.txt beside the test binary, so it must be copied to the
		// output folder. It has to end in a death after exactly one candy, because the final
		// score, best score and money must all be 1.
		Commands.Run(new StringReader(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "session.txt"))));
		Assert.True(Printed("state: Playing"));
		Assert.Equal(GameState.Dead, GameStateManager.GameState);
		Assert.Equal("1", Text("DeadFinalScore"));
		Assert.Equal("1", Text("DeadBestScore"));
		Assert.Equal("$1", Text("MoneyLabel"));
	}

	[Fact]
	public void Job01StartHidesTheStartScreenAndArms()
	{
		// Play removes the start screen, its button and the logo but keeps SoundButton, and it
		// must set all three flags in the same click.
		Start("click Play");
		Assert.Null(Find("StartScreenGame"));
		Assert.Null(Find("Play"));
		Assert.Null(Find("Logo"));
		Assert.NotNull(Find("SoundButton"));
		Assert.True(StartScreen.IsClicked && FlappyScript.IsPlaying && SpawnerScript.IsOne);
	}

	[Fact]
	public void Job02TouchFlight()
	{
		Playing();
		Assert.Equal(GameState.Playing, GameStateManager.GameState);
		Assert.Null(Find("IntroGUI"));
		Assert.NotNull(Find("Score"));
		Assert.True(Printed("sound: Fly"));
		var bird = Find("Flappy").transform;
		var body = bird.GetComponent<Rigidbody2D>();
		// A tap after the one-second intro delay sets vertical velocity to exactly 3, whatever the
		// bird's speed was before the tap.
		Do("wait 1", "tap");
		Assert.Equal(3f, body.velocity.y);
		Do("wait 0.5");
		// Half a second after the tap, the tilt is 45 degrees. Two seconds later it reaches 270,
		// which is the same as -90, so the nose points straight down.
		Assert.Equal(45f, bird.eulerAngles.z);
		float x = bird.position.x;
		Do("wait 2");
		Assert.Equal(270f, bird.eulerAngles.z);
		// Horizontal speed is one unit per second: 2 seconds of waiting moves the bird 2 units,
		// checked to three decimals.
		Assert.Equal(x + 2, bird.position.x, 3);
		// The camera stays 0.5 units ahead of the bird on x.
		Assert.Equal(bird.position.x + 0.5f, Find("Main Camera").transform.position.x, 3);
	}

	[Fact]
	public void Job03VoiceFlight()
	{
		Start("click VoiceButton");
		Assert.NotNull(Find("SliderMic"));
		Assert.NotNull(Find("InfoButton"));
		// A mic level of 0.2 lifts the bird like a tap, and 0.01 is too quiet. After the slider is
		// raised to 5000, 0.2 no longer lifts it, so the slider acts as the loudness threshold.
		Do("click Play", "tap", "mic 0.2", "wait 1");
		var body = Get<Rigidbody2D>("Flappy");
		Assert.Equal(3f, body.velocity.y);
		Do("mic 0.01", "wait 1");
		Assert.True(body.velocity.y < 0);
		Do("set SliderMic 5000", "mic 0.2", "wait 1");
		Assert.True(body.velocity.y < 0);
	}

	[Fact]
	public void Job04ModeAndThresholdKeptOverRetry()
	{
		// Voice mode and the 5000 threshold are chosen before Play. After a death and Retry, both
		// must still be in PlayerPrefs and shown on the reloaded slider, and touch input must stay
		// off.
		Start("click VoiceButton", "set SliderMic 5000", "click Play", "tap", "hit Floor", "click Retry", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("WhatMode"));
		Assert.Equal(5000, PlayerPrefs.GetInt("MICSLIDERVALUE"));
		Assert.Equal(5000f, Get<Slider>("SliderMic").value);
		Assert.False(FlappyScript.IsTouching);
		Do("tap", "hit Floor", "click Home", "wait 1");
		Assert.True(Get<Toggle>("VoiceButton").isOn);
	}

	/// <summary>
	/// Matches spawned prefabs by their clone names, so renaming any of the four prefabs drops it
	/// from every count below.
	/// </summary>
	static GameObject[] Spawned() => Object.FindObjectsOfType<GameObject>()
		.Where(g => new[] { "CandyHolder(Clone)", "Enemy(Clone)", "Locker(Clone)", "Locker1(Clone)" }.Contains(g.name)).ToArray();

	[Fact]
	public void Job05SpawnersTakeTurnsOnlyWhilePlaying()
	{
		// Five seconds in Intro without a tap must spawn nothing. The first tap starts play, and
		// the first spawn appears more than 5 units ahead of the bird.
		Start("click TouchButton", "click Play", "wait 5");
		Assert.Empty(Spawned());
		Do("tap");
		Until(() => Spawned().Length == 1);
		Assert.True(Spawned()[0].transform.position.x > Find("Flappy").transform.position.x + 5);
		// Right after a spawn, both spawner flags are false. After 1.9 more seconds there is still
		// a single object, and the second one comes later.
		Assert.False(SpawnerScript.IsOne || SpawnerScript1.IsTwo);
		Do("wait 1.9");
		Assert.Single(Spawned());
		Until(() => Spawned().Length == 2);
		Assert.False(SpawnerScript.IsOne || SpawnerScript1.IsTwo);

		Until(() => Find("Enemy(Clone)") != null && Find("Candy1(Clone)") != null);
		var enemy = Find("Enemy(Clone)").transform;
		var eye = Find("Eye").transform;
		var candy = Find("Candy1(Clone)").transform;
		float low = enemy.position.y, high = low, turn = candy.eulerAngles.z;
		// Watches the enemy for 400 frames to catch both ends of its vertical swing: low near
		// -3.85 and high near 5.55.
		for (int i = 0; i < 400; i++, Host.Frame())
		{
			low = Math.Min(low, enemy.position.y);
			high = Math.Max(high, enemy.position.y);
		}
		Assert.InRange(low, -3.9f, -3.8f);
		Assert.InRange(high, 5.5f, 5.6f);
		float birdX = Find("Flappy").transform.position.x;
		// The eye, measured 0.2 to the right of the enemy's x, must lie on the same side of the
		// enemy as the bird.
		Assert.Equal(Math.Sign(birdX - enemy.position.x), Math.Sign(eye.position.x - enemy.position.x - 0.2f));
		Assert.NotEqual(turn, candy.eulerAngles.z);

		// After death the spawn count must stay fixed for ten seconds.
		Do("hit Floor");
		int count = Spawned().Length;
		Do("wait 10");
		Assert.Equal(count, Spawned().Length);
	}

	[Fact]
	public void Job06CandyPickupScoresAndPays()
	{
		Playing();
		Until(() => All("CandyScore").Length >= 3);
		var units = Get<SpriteRenderer>("Units");
		for (int n = 1; n <= 3; n++)
		{
			// Each candy hit counts up: the units sprite name, the money label, the Money text and
			// the sound name all go from 1 to 3.
			Do("hit CandyScore");
			Assert.Equal(n.ToString(), units.sprite.name);
			Assert.Equal("$" + n, Text("MoneyLabel"));
			Assert.Equal(n.ToString(), Text("Money"));
			Assert.True(Printed("sound: Score" + n));
		}
		Assert.Equal(3, PlayerPrefs.GetInt("Bill"));
		var effects = All("CandyEffect(Clone)");
		Assert.Equal(3, effects.Length);
		Do("wait 5");
		// Unity's overloaded == reports destroyed objects as null, so the check compares with null
		// directly. Assert.Null would see a live C# reference.
		Assert.All(effects, effect => Assert.True(effect == null));
	}

	[Fact]
	public void Job07GatesOpen()
	{
		Playing();
		Until(() => Find("Lock(Clone)") != null && Find("Lock1(Clone)") != null);
		// Each lock opens only its own locker, setting IsMoving or IsMoving2 on that locker's
		// animator, and each hit leaves one explosion.
		Do("hit Lock", "hit Lock1");
		Assert.True(Object.FindObjectOfType<Locker>().GetComponentInChildren<Animator>().GetBool("IsMoving"));
		Assert.True(Object.FindObjectOfType<Locker1>().GetComponentInChildren<Animator>().GetBool("IsMoving2"));
		Assert.True(Object.FindObjectOfType<Lock>().Lo == null);
		Assert.True(Object.FindObjectOfType<Lock1>().Lo == null);
		Assert.Equal(2, All("Explosion(Clone)").Length);
	}

	[Fact]
	public void Job08DeathShowsTheDeadPanelAndFreezes()
	{
		Playing();
		var body = Get<Rigidbody2D>("Flappy");
		// A death with no candies shows zeros, no new-best marker and stopped spawners.
		Do("hit Floor");
		Assert.Equal(GameState.Dead, GameStateManager.GameState);
		Assert.True(Printed("sound: Death"));
		Assert.True(Printed("ad: banner hidden"));
		Assert.Equal("0", Text("DeadFinalScore"));
		Assert.Equal("0", Text("DeadBestScore"));
		Assert.Equal("0", Text("DeadMoney"));
		Assert.Null(Find("DeadNewBest"));
		Assert.False(SpawnerScript.IsOne || SpawnerScript1.IsTwo);
		// The body freezes between 0.9 and 1.1 seconds after death.
		Do("wait 0.9");
		Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
		Do("wait 0.2");
		Assert.Equal(RigidbodyConstraints2D.FreezeAll, body.constraints);
	}

	[Fact]
	public void Job09RetrySkipsTheStartScreenAndHomeShowsIt()
	{
		Playing();
		var bird = Find("Flappy");
		// Waits until Spawner drops its turn and records the frame, so that Retry lands 70 frames
		// later.
		Until(() => !SpawnerScript.IsOne);
		int spawned = Host.frame;
		Do("hit Floor");
		// Retry reloads in the frame in which Spawner hands the turn to Spawner1.
		while (Host.frame < spawned + 70) Host.Frame();
		Do("click Retry", "wait 0.5");
		// The old bird object is destroyed by the reload. Retry goes straight to Intro without the
		// start screen, while Home brings the start screen back.
		Assert.True(bird == null);
		Assert.Null(Find("StartScreenGame"));
		Assert.Equal(GameState.Intro, GameStateManager.GameState);
		Do("wait 1");
		// After a second in Intro, the two spawners must not both be armed.
		Assert.False(SpawnerScript.IsOne && SpawnerScript1.IsTwo);
		Do("tap");
		Assert.Equal(GameState.Playing, GameStateManager.GameState);
		Do("hit Floor", "click Home", "wait 0.5");
		Assert.NotNull(Find("StartScreenGame"));
		Assert.NotNull(Find("Play"));
	}

	[Fact]
	public void Job10MuteSilencesAndComesBack()
	{
		Playing();
		// Entering play stops the Music sound.
		Assert.True(Printed("sound stopped: Music"));
		Do("click SoundButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Null(Find("MuteButton"));
		Assert.Null(Find("MuteButtonShadow"));
		// Records the output length so that later checks read only what is printed after this
		// point: a muted tap prints no sound line, and an unmuted one prints Fly again.
		int from = Output.ToString().Length;
		Do("tap");
		Assert.DoesNotContain("sound", Output.ToString().Substring(from));
		Do("click SoundButton", "tap");
		Assert.Equal(1f, AudioListener.volume);
		Assert.NotNull(Find("MuteButton"));
		Assert.True(Printed("sound: Fly", from));
	}

	[Fact]
	public void Job11BuyASkin()
	{
		Start("click ShopButton", "click Buy2");
		Assert.True(Printed("sound: CantPurchase"));
		Assert.Null(Find("Use2"));
		// Two watched videos give 10 coins. Buying skin 2 spends 5 of them, and the remaining 5
		// are saved to Bill.
		Do("click FreeMoney", "watch", "click FreeMoney", "watch", "click Buy2", "wait 0.1");
		Assert.Equal(5, MoneyManger.Money);
		Assert.Equal(5, PlayerPrefs.GetInt("Bill"));
		Assert.True(Printed("sound: Cash"));
		Assert.Null(Find("Buy2"));
		Assert.Null(Find("Price2"));
		Assert.NotNull(Find("Use2"));
		// Reloading the scene checks that the purchase persists: Use2 replaces Buy2.
		Application.LoadLevel("Game");
		Do("wait 0.1", "click ShopButton");
		Assert.NotNull(Find("Use2"));
		Assert.Null(Find("Buy2"));
	}

	[Fact]
	public void Job12ChooseASkin()
	{
		Start();
		// Setting BS2 to 2 puts skin 2 in the owned state a purchase leads to, so Use2 can be
		// clicked without buying.
		PlayerPrefs.SetInt("BS2", 2);
		Do("click ShopButton", "click Use2");
		var animator = Get<Animator>("Flappy");
		Assert.True(animator.GetBool("Bird2"));
		// Among Bird3 to Bird20, none may be set once skin 2 is in use.
		Assert.DoesNotContain(Enumerable.Range(3, 18), n => animator.GetBool("Bird" + n));
		Assert.Equal("Used", Text("B2T"));
		Assert.Equal("USE", Text("B1T"));
		Assert.Equal(Get<BirdsText>("Shop").BirdUsingColor, Get<Image>("Bird2").color);
		// The chosen skin must survive a touch-mode death and Retry.
		Do("click CloseShop", "click TouchButton", "click Play", "wait 1", "tap", "hit Floor", "click Retry", "wait 1");
		Assert.True(Get<Animator>("Flappy").GetBool("Bird2"));
	}

	[Fact]
	public void Job13FreeCoinsForAWatchedVideo()
	{
		Start("click ShopButton", "click FreeMoney");
		Assert.True(Printed("ad: rewarded video shown"));
		// The rewarded video stays unloaded after it is shown until it is watched, and then it
		// reloads. Each watch pays 5 coins, which persist across a scene reload.
		Assert.False(RewardBasedVideoAd.Instance.IsLoaded());
		Do("watch");
		Assert.Equal("5", Text("Money"));
		Assert.Equal(5, PlayerPrefs.GetInt("Bill"));
		Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
		Application.LoadLevel("Game");
		Do("wait 0.1", "click ShopButton", "click FreeMoney", "watch");
		Assert.Equal("10", Text("Money"));
	}

	[Fact]
	public void Job14StoreGrantsOnlyWhenPaid()
	{
		string[] buyAll = { "click Buy100", "click Buy750", "click NoAds" };
		Start("click ShopButton");
		Do(buyAll);
		Assert.True(Printed("store: coins_100 declined") && Printed("store: coins_750 declined") && Printed("store: no_ads declined"));
		Assert.Equal(0, MoneyManger.Money);
		Assert.NotNull(Find("NoAds"));
		// Purchases are declined until Pays is set. Once they pay, 100 plus 750 coins give 850,
		// ADS becomes 2, the NoAds button goes and both ad IDs become NOTHING.
		UnityPurchasing.Pays = true;
		Do(buyAll);
		Do("wait 0.1");
		Assert.Equal(850, MoneyManger.Money);
		Assert.Equal(850, PlayerPrefs.GetInt("Bill"));
		Assert.Equal(2, PlayerPrefs.GetInt("ADS"));
		Assert.Null(Find("NoAds"));
		var ads = Get<AdManager>("AdManager");
		Assert.Equal("NOTHING", ads.BannerID);
		Assert.Equal("NOTHING", ads.InterstitialID);
	}

	[Fact]
	public void Job15BannerOnlyWhilePlaying()
	{
		Start("click TouchButton", "click Play", "wait 1");
		Assert.False(Printed("ad: banner shown"));
		// The banner appears only after the tap that starts play and is hidden on death.
		Do("tap");
		Assert.True(Printed("ad: banner shown"));
		Do("hit Floor");
		Assert.True(Printed("ad: banner hidden"));
	}

	[Fact]
	public void Job16InfoPopupUnderTheCanvas()
	{
		Start("click VoiceButton", "click InfoButton");
		var popup = Find("InfoPopup(Clone)").transform;
		Assert.Same(Find("Canvas").transform, popup.parent);
		// The info popup is parented to the Canvas and starts at zero scale.
		Assert.Equal(Vector3.zero, popup.localScale);
	}

	[Fact]
	public void Job17SceneryKeepsUp()
	{
		Start("wait 0.02");
		var sky = Find("SkyImage(Clone)").transform;
		Assert.Same(Find("Main Camera").transform, sky.parent);
		// After 0.02 seconds the sky is a child of the camera at about (0, 1, 5), and exactly one
		// background clone exists.
		Assert.Equal(0, sky.position.x, 1);
		Assert.Equal(1, sky.position.y, 3);
		Assert.Equal(5, sky.position.z, 3);
		Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name.StartsWith("Background") && g.name.EndsWith("(Clone)"));

		Do("wait 1");
		float[] Layers() => Enumerable.Range(1, 3).Select(n => Find("CloudLayer" + n).transform.position.x).ToArray();
		Assert.Equal(new[] { 0f, 20f, -20f }, Layers());
		var tile = Find("FloorTile").transform;
		// While the camera x is at most 10, the cloud layers stay at 0, 20 and -20, and the floor
		// tile's local x stays within 3.92 below zero.
		while (Find("Main Camera").transform.position.x <= 10)
		{
			Assert.Equal(new[] { 0f, 20f, -20f }, Layers());
			Assert.InRange(tile.localPosition.x, -3.92f, 0);
			Host.Frame();
		}
		Host.Frame();
		// One frame after the camera passes 10, the -20 layer jumps 60 units (three layers of 20)
		// to 40, and Hill1 is placed at 40 too.
		Assert.Equal(new[] { 0f, 20f, 40f }, Layers());
		Assert.Equal(40f, Find("Hill1").transform.position.x);
	}

	[Fact]
	public void Job18DestroyersRemoveCandies()
	{
		Playing();
		Until(() => All("CandyScore").Length >= 3);
		var candy = All("CandyDie")[0].transform.parent.gameObject;
		// A Destroyer hit on a candy's CandyDie removes the candy's parent object. Hits from
		// Destroyer1 and ScoreDestroyer each remove one CandyScore, and two CandyDie objects must
		// remain afterwards.
		Do("hit Destroyer CandyDie");
		Assert.True(candy == null);
		var scores = All("CandyScore");
		Do("hit Destroyer1 CandyScore", "hit ScoreDestroyer CandyScore");
		Assert.True(scores[0] == null && scores[1] == null);
		Assert.Equal(2, All("CandyDie").Length);
		Until(() => Find("Enemy(Clone)") != null);
		var enemy = Find("Enemy(Clone)");
		var eye = enemy.GetComponentInChildren<Eye>().gameObject;
		// Repeated Destroyer hits, capped at 20, must remove the enemy together with its Eye
		// child.
		for (int i = 0; i < 20 && enemy != null; i++) Do("hit Destroyer CandyDie");
		Assert.True(enemy == null && eye == null);
	}

	[Fact]
	public void Job19RateAndFacebookOpenTheirUrls()
	{
		Playing();
		// From the dead panel, Rate and Facebook print their open URL lines.
		Do("hit Floor", "click Rate", "click Facebook");
		Assert.True(Printed("open URL: market://details?id=YOUR GAME ID HERE"));
		Assert.True(Printed("open URL: YOUR FACEBOOK PAGE LINKE"));
	}

	[Fact]
	public void Job20EscapeQuits()
	{
		Start();
		// Escape followed by show must print quit and no Intro state line.
		Commands.Run(new StringReader("key escape\nshow\n"));
		Assert.True(Printed("quit"));
		Assert.False(Printed("state: Intro"));
	}
}
