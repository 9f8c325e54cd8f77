using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene, "Game", in code, as Unity would load it from the scene file: every
/// script placed, every public field it reads wired, every button bound. Art is blank: a sprite or
/// sound is a named placeholder.
/// </summary>
public static class GameScene
{
	public static void Build()
	{
		// Prefabs: templates outside the scene.
		var pickupEffect = Prefab("CandyEffect", "CandyScoreEffect");
		Trigger(pickupEffect);
		var candies = Enumerable.Range(1, 3).Select(n => Candy("Candy" + n)).ToArray();
		var holder = Prefab("CandyHolder");
		holder.AddComponent<CandyScore>().Candes = candies;

		// The enemy's deadly trigger sits on a child, as CandyDestroyerScript expects.
		var enemy = Prefab("Enemy");
		Trigger(Make("EnemyBody", enemy.transform, 0, 0, "CandyDie"));
		enemy.AddComponent<Enemy>();
		var eye = Make("Eye", enemy.transform, 0.2f, 0.2f).AddComponent<Eye>();
		eye.reference = enemy.transform;

		var explosion = Prefab("Explosion");
		var locker = Gate("Locker", "Lock", explosion);
		var locker1 = Gate("Locker1", "Lock1", explosion);
		var popup = Prefab("InfoPopup");
		popup.SetActive(false);
		var backgrounds = new[] { Prefab("Background1", z: 5), Prefab("Background2", z: 5) };
		var skyImage = Prefab("SkyImage");

		// The bird comes first: its Update reads a start tap before StartScreen clears it, and the
		// camera follows it in the same frame.
		var flappyObject = Make("Flappy", null, 0, 0, "Flappy");
		var flappy = flappyObject.AddComponent<FlappyScript>();
		flappy.rb = flappyObject.AddComponent<Rigidbody2D>();
		flappyObject.AddComponent<Collider2D>();
		flappy.an = flappyObject.AddComponent<Animator>();
		flappyObject.AddComponent<AudioSource>();
		flappy.FlyAudioClip = new AudioClip { name = "Fly" };
		flappy.DeathAudioClip = new AudioClip { name = "Death" };
		flappy.Score1 = new AudioClip { name = "Score1" };
		flappy.Score2 = new AudioClip { name = "Score2" };
		flappy.Score3 = new AudioClip { name = "Score3" };
		flappy.CandyScorePrefab = pickupEffect;

		// The camera and what it carries ahead of, behind and under the bird.
		var camera = Make("Main Camera", null, 0.5f, 0, "MainCamera", z: -10);
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<CameraFollow>();
		var spawnObjects = new[] { holder, enemy, holder, locker, holder, locker1 };
		Make("Spawner", camera.transform, 8, 1).AddComponent<SpawnerScript>().SpawnObjects = spawnObjects;
		Make("Spawner1", camera.transform, 8, -1).AddComponent<SpawnerScript1>().SpawnObjects = spawnObjects;
		Trigger(Make("Destroyer", camera.transform, -8)).gameObject.AddComponent<CandyDestroyerScript>();
		Trigger(Make("Destroyer1", camera.transform, -8)).gameObject.AddComponent<CandyDestroyerScript1>();
		Trigger(Make("ScoreDestroyer", camera.transform, -3)).gameObject.AddComponent<CandyScoreDes>();
		var floor = Make("Floor", camera.transform, 0, -4.5f, "Floor");
		floor.AddComponent<Collider2D>();
		Make("FloorTile", floor.transform).AddComponent<FloorMoveScript>();

		follow.Player = flappyObject.transform;

		var mic = Make("MicInput");
		mic.AddComponent<MicInput>()._clipSource = mic.AddComponent<AudioSource>();
		var ads = Make("AdManager").AddComponent<AdManager>();
		ads.BannerID = "banner";
		ads.InterstitialID = "interstitial";
		ads.RewardedVideoID = "rewarded-video";
		flappy.adManager = ads;
		var music = Sound(Make("Music"), "Music");
		music.gameObject.AddComponent<PlayMusicOrNot>();
		music.Play();

		Make("Backgrounds").AddComponent<RandomBackgroundScript>().Backgrounds = backgrounds;
		var clouds = Make("Clouds");
		clouds.AddComponent<ScrollinGlouds>().BackGroundSize = 20;
		for (int i = 0; i < 3; i++) Make("CloudLayer" + (i + 1), clouds.transform, 20 * i);
		var hills = Make("Hills").AddComponent<BackGroundMove>();
		hills.BackGround1 = Make("Hill1", hills.transform, 0, 0, z: -3.74f).transform;
		hills.BackGround2 = Make("Hill2", hills.transform, 20, 0, z: -3.74f).transform;
		hills.XNumber = 40;
		hills.CurrentNumber = 10;
		hills.CurrentNumber2 = 20;
		var sky = Make("Sky").AddComponent<BackGround1>();
		sky.Back = skyImage;
		sky.x = 0;
		sky.y = 1;
		sky.z = 5;

		var startObject = Make("StartScreenGame");
		var start = startObject.AddComponent<StartScreen>();
		start.StartScreenGame = startObject;
		start.ButtonStart = Button("Play", startObject.transform, start.GameStarting);
		start.logo = Make("Logo", startObject.transform);
		start.logo_Shine = Make("LogoShine", startObject.transform);
		start.Canvesn = Make("StartCanvas", startObject.transform);
		start.MuteButton = flappy.MuteButton = Button("MuteButton", null, start.Mute);
		start.MuteButtonShadow = flappy.MuteButtonShadow = Button("MuteButtonShadow", null, start.Mute);
		start.SoundButton = Button("SoundButton", null, start.Mute);

		var canvas = Make("Canvas").transform;
		canvas.gameObject.AddComponent<Canvas>();
		flappy.IntroGUI = Make("IntroGUI", canvas);
		var score = Make("Score", canvas).AddComponent<ScoreManagerScript>();
		score.numberSprites = Enumerable.Range(0, 10).Select(n => new Sprite { name = n.ToString() }).ToArray();
		score.Units = Make("Units", score.transform).AddComponent<SpriteRenderer>();
		score.Tens = Make("Tens", score.transform, active: false).AddComponent<SpriteRenderer>();
		score.Hundreds = Make("Hundreds", score.transform, active: false).AddComponent<SpriteRenderer>();
		flappy.Score = score.gameObject;
		Label("Money", canvas, "").gameObject.AddComponent<MoneyManger>();
		Label("MoneyLabel", canvas, "").gameObject.AddComponent<Money>();
		flappy.SliderMic = Make("SliderMic", canvas, active: false);
		flappy.micInputSlider = flappy.SliderMic.AddComponent<Slider>();
		flappy.InfoButton = Make("InfoButton", canvas, active: false);
		var info = flappy.InfoButton.AddComponent<InfoPopup1>();
		info.popupPrefab = popup;
		Bind(flappy.InfoButton, info.OpenPopup);
		flappy.TapAndMakeSoundText = Label("TapAndMakeSoundText", canvas, "Tap and make sound").gameObject;
		flappy.VoiceButton = Make("VoiceButton", canvas);
		flappy.VoiceButton.AddComponent<Toggle>().onValueChanged.AddListener(on => { if (on) flappy.VoiceControll(); });
		flappy.VoiceButton.AddComponent<AudioSource>();
		flappy.TouchButton = Make("TouchButton", canvas);
		flappy.TouchButton.AddComponent<Toggle>().onValueChanged.AddListener(on => { if (on) flappy.IsTouch(); });
		var shop = Make("Shop", canvas, active: false);
		Button("ShopButton", canvas, () => shop.SetActive(true));

		var dead = flappy.Dead = Make("Dead", canvas, active: false);
		var result = dead.AddComponent<Score>();
		result.BestScore = Label("DeadBestScore", dead.transform, "");
		result.FinalScore = Label("DeadFinalScore", dead.transform, "");
		result.YourMoney = Label("DeadMoney", dead.transform, "");
		result.NewScore = Make("DeadNewBest", dead.transform, active: false);
		flappy.DieSoundButton = Button("Retry", dead.transform, start.GameRestart);
		Sound(flappy.DieSoundButton, "Button");
		Bind(flappy.DieSoundButton, flappy.RestartGame);
		Button("Home", dead.transform, flappy.RestartGame);
		Button("Rate", dead.transform, flappy.RateGame);
		Button("Facebook", dead.transform, flappy.FaceBook);

		// Always active, so the chosen skin shows from the first frame of every load.
		var skins = Make("ShopManger").AddComponent<ShopManger>();
		skins.Myan = flappy.an;
		skins.CantPurchaseSound = Sound(Make("CantPurchaseSound", skins.transform), "CantPurchase");
		skins.CashBuying = Sound(Make("CashSound", skins.transform), "Cash");
		var birds = shop.AddComponent<BirdsText>();
		Button("FreeMoney", shop.transform, birds.FreeMoney);
		Button("Buy100", shop.transform, birds.Buy100CoinButton);
		Button("Buy750", shop.transform, birds.Buy750CoinButton);
		birds.NoAds = Button("NoAds", shop.transform, birds.BuyNoAds);
		Button("CloseShop", shop.transform, () => shop.SetActive(false));
		birds.BirdUsingColor = new Color(0.4f, 1, 0.4f);
		birds.BirdUseColor = new Color(1, 1, 1);
		birds.BackGroundColor = new GameObject[20];
		birds.birdsButtonShop = new GameObject[19];
		for (int n = 1; n <= 20; n++)
		{
			var bird = Make("Bird" + n, shop.transform);
			bird.AddComponent<Image>();
			birds.BackGroundColor[n - 1] = bird;
			typeof(BirdsText).GetField("B" + n + "T").SetValue(birds, Label("B" + n + "T", bird.transform, "USE"));
			var use = Make("Use" + n, bird.transform, active: n == 1);
			var select = use.AddComponent<ShopPanel2>();
			select.Key = "BS" + n;
			select.BirdIndex = n - 1;
			Bind(use, select.OnClickButton);
			if (n == 1) continue;
			birds.birdsButtonShop[n - 2] = use;
			var buy = Make("Buy" + n, bird.transform).AddComponent<ShopPanelOne>();
			buy.Button2 = use;
			buy.BirdPrice = 5 * (n - 1);
			buy.Key = "BS" + n;
			buy.BirdPriceText = Label("Price" + n, bird.transform, "$" + buy.BirdPrice).gameObject;
			Bind(buy.gameObject, buy.OnClickButton);
		}
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged", float z = 0, bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static GameObject Prefab(string name, string tag = "Untagged", float z = 0) => Host.Prefab(Make(name, null, 0, 0, tag, z));

	static Collider2D Trigger(GameObject g)
	{
		var c = g.AddComponent<Collider2D>();
		c.isTrigger = true;
		return c;
	}

	/// <summary>A candy: it spins, and carries a deadly part and a scoring part.</summary>
	static GameObject Candy(string name)
	{
		var candy = Prefab(name);
		candy.AddComponent<CandyRotate>();
		Trigger(Make("CandyDie", candy.transform, 0, -0.3f, "CandyDie"));
		Trigger(Make("CandyScore", candy.transform, 0, 0.3f, "CandyScore"));
		return candy;
	}

	/// <summary>A gate prefab with two poses and an animated child, placing its lock prefab.</summary>
	static GameObject Gate(string name, string lockName, GameObject explosion)
	{
		var gateLock = Prefab(lockName);
		Trigger(gateLock);
		var padlock = Make("Padlock", gateLock.transform);
		dynamic opens = lockName == "Lock" ? gateLock.AddComponent<Lock>() : gateLock.AddComponent<Lock1>();
		opens.EX = explosion;
		opens.Lo = padlock;
		var gate = Prefab(name);
		Make("Gate", gate.transform).AddComponent<Animator>();
		var poses = new[] { Make("Pose1", gate.transform, 0, 1).transform, Make("Pose2", gate.transform, 0, -1).transform };
		dynamic places = name == "Locker" ? gate.AddComponent<Locker>() : gate.AddComponent<Locker1>();
		places.Poses = poses;
		places.Lock = gateLock;
		return gate;
	}

	static Text Label(string name, Transform parent, string text)
	{
		var label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static AudioSource Sound(GameObject g, string clip)
	{
		var source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>The project's AnimatedButton, with the Animator it needs and its onClick bound.</summary>
	static GameObject Button(string name, Transform parent, UnityAction onClick) => Bind(Make(name, parent), onClick);

	static GameObject Bind(GameObject g, UnityAction onClick)
	{
		var button = g.GetComponent<AnimatedButton>();
		if (button == null)
		{
			g.AddComponent<Animator>();
			button = g.AddComponent<AnimatedButton>();
		}
		button.onClick.AddListener(onClick);
		return g;
	}
}
