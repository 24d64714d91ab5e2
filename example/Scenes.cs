// The engine's part that the editor would have saved: the game's prefabs and its two scenes, with the
// objects that the scripts look up and the fields that their inspectors set. The tests build them here too.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Set on the first call so that later calls add nothing: no prefabs are built twice and the
	/// scene builders stay as they are.
	/// </summary>
	static bool registered;

	public static void register()
	{
		if (registered) return;
		registered = true;
		// Prefabs must exist before the game scene is built, since game() reads Host.prefabs; the
		// scene builders themselves run only on LoadScene.
		Host.AddPrefabs(prefabs);
		Host.AddScene("splash", splash);
		Host.AddScene("game", game);
	}

	/// <summary>
	/// SetParent keeps the world position, so a child made at the origin under the camera at (4, 1,
	/// -4) gets localPosition (-4, -1, 4) and stays at the origin.
	/// </summary>
	static GameObject add(string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	// A UI object; a button or picture shows a sprite of its name.
	static GameObject ui(string name, GameObject parent, params Type[] types)
	{
		// RectTransform goes first in the list so the GameObject constructor makes it the object's
		// transform.
		GameObject go = add(name, parent, types.Prepend(typeof(RectTransform)).ToArray());
		if (go.GetComponent<Image>()) go.GetComponent<Image>().sprite = new Sprite { name = name };
		return go;
	}

	static void prefabs()
	{
		// Makes roots ground1 to ground4, each tagged spawnGrounds, with a child named ground
		// tagged ground1 to ground4; only the fourth adds ramp and landing sprites.
		for (int i = 1; i <= 4; i++)
		{
			GameObject piece = add("ground" + i, null, typeof(Collider2D));
			piece.tag = "spawnGrounds";
			GameObject ground = add("ground", piece, typeof(SpriteRenderer));
			ground.tag = "ground" + i;
			if (i == 4)
			{
				add("ramp", ground, typeof(SpriteRenderer));
				add("landing", ground, typeof(SpriteRenderer));
			}
		}

		GameObject star = add("starAnimation", null, typeof(starAnimation));
		add("star", star, typeof(SpriteRenderer));
		add("flipText", star, typeof(TextMesh));
		// The inner add runs first and its object becomes deathText's parent; only parentless
		// objects turn into prefabs, so this gives deathTextAnimation.
		add("deathText", add("deathTextAnimation", null, typeof(deathTextAnim)), typeof(TextMesh));

		// Built inside out: shopItem is the only root, so it alone becomes a prefab, holding
		// bikeCon, then bike with two children both named wheel.
		GameObject bike = ui("bike", ui("bikeCon", ui("shopItem", null)), typeof(Image));
		ui("wheel", bike, typeof(Image), typeof(Animator));
		ui("wheel", bike, typeof(Image), typeof(Animator));
	}

	static void splash()
	{
		// splashImage is a root of its own, not a child of splashScreen, and reaches the script
		// only through its field.
		add("splashScreen", null, typeof(splashScreen)).GetComponent<splashScreen>().splashImage = ui("splashImage", null, typeof(Image));
	}

	static void game()
	{
		// Three scripts share the camera object; the MainCamera tag is what Camera.main, and
		// through it Program's commands, use to find UI.
		GameObject camera = add("Main Camera", null, typeof(Camera), typeof(UI), typeof(bikeController), typeof(cameraFollow));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(4, 1, -4);
		UI menus = camera.GetComponent<UI>();
		bikeController bike = camera.GetComponent<bikeController>();
		// UI and bikeController get the same AudioSource for each speaker; bgMusicSpeaker is set
		// on UI only.
		menus.speaker1 = bike.speaker1 = add("speaker1", camera, typeof(AudioSource)).GetComponent<AudioSource>();
		menus.speaker2 = bike.speaker2 = add("speaker2", camera, typeof(AudioSource)).GetComponent<AudioSource>();
		menus.motorSpeaker = bike.motorSpeaker = add("motorSpeaker", camera, typeof(AudioSource)).GetComponent<AudioSource>();
		menus.bgMusicSpeaker = add("bgMusicSpeaker", camera, typeof(AudioSource)).GetComponent<AudioSource>();
		// These fields hold the prefab objects themselves, which stay out of the scene.
		bike.starAnimation = Host.prefabs["starAnimation"];
		bike.deathTextAnimation = Host.prefabs["deathTextAnimation"];

		tileTextures background = add("background", null, typeof(tileTextures)).GetComponent<tileTextures>();
		foreach (string layer in new[] { "clouds", "wind", "backBgFirst", "backBgSecond" }) add(layer, null, typeof(Renderer));
		add("water", null, typeof(Renderer), typeof(Collider2D));
		background.mainBackground = add("mainBackground", null, typeof(Renderer)).GetComponent<Renderer>();
		background.groundSprite = add("startGround", null, typeof(SpriteRenderer), typeof(Collider2D));
		add("spawnGrounds", null, typeof(spawnGrounds));
		add("destroyTrigger", null, typeof(Collider2D), typeof(colliderConroller)).transform.position = new Vector3(-20, 0, 0);

		// The body carries two WheelJoint2D components; the wheels are separate roots made below,
		// each tagged with its own name.
		GameObject body = add("bikeBody", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(colliderConroller), typeof(WheelJoint2D), typeof(WheelJoint2D));
		body.tag = "bikeBody";
		body.transform.position = new Vector3(0, 2, 0);
		add("bikeDirt", body, typeof(ParticleSystem));
		foreach (string wheel in new[] { "frontWheel", "backWheel" })
			add(wheel, null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(colliderConroller)).tag = wheel;

		GameObject canvas = ui("canvas", null);
		ui("totalStars", canvas, typeof(Text));
		menus.mainMenu = ui("mainMenu", canvas);
		ui("playButton", menus.mainMenu, typeof(Image));
		ui("shopButton", menus.mainMenu, typeof(Image));
		menus.soundButon = ui("soundButton", menus.mainMenu, typeof(Image));
		menus.rateButton = ui("rateButton", menus.mainMenu, typeof(Image));
		menus.leaderboardButtons = new[] { ui("leaderboardButton", menus.mainMenu, typeof(Image)) };

		menus.gameMenu = ui("gameMenu", canvas);
		ui("pauseButton", menus.gameMenu, typeof(Image));
		menus.gameHintCon = ui("gameHintCon", menus.gameMenu);
		ui("gameHint", menus.gameHintCon, typeof(Text)).GetComponent<Text>().text = "HOLD TO ACCELERATE OR BRAKE";
		menus.scoreCon = ui("scoreCon", menus.gameMenu);
		ui("inGameScore", menus.scoreCon, typeof(Text)).GetComponent<Text>().text = "0";

		menus.gameOverMenu = ui("gameOverMenu", canvas);
		menus.currentScore = ui("currentScore", menus.gameOverMenu, typeof(Text));
		menus.bestScore = ui("bestScore", menus.gameOverMenu, typeof(Text));
		menus.rewardBtn = ui("rewardButton", menus.gameOverMenu, typeof(Image));
		ui("restartButton", menus.gameOverMenu, typeof(Image));
		menus.nextBikeBarCon = ui("nextBikeBarCon", menus.gameOverMenu);
		menus.nextBikeBar = ui("nextBikeBar", menus.nextBikeBarCon, typeof(Image));
		menus.nextBikeText = ui("nextBikeText", menus.nextBikeBarCon, typeof(Text));

		menus.pauseMenu = ui("pauseMenu", canvas);
		ui("resumeButton", menus.pauseMenu, typeof(Image));

		menus.shopMenu = ui("shopMenu", canvas);
		menus.shopItemName = ui("shopItemName", menus.shopMenu, typeof(Text));
		menus.shopSelectButton = ui("shopSelectButton", menus.shopMenu, typeof(Image));
		menus.itemUnlockedNotifier = ui("itemUnlockedNotifier", menus.shopMenu, typeof(Text));
		menus.itemUnlockedNotifier.GetComponent<Text>().text = "NEW BIKE UNLOCKED";
		// shopScroll and scroll are one ScrollRect; Program's swipe moves scroll.content, which is
		// the scrollContent RectTransform set just below.
		menus.shopScroll = menus.scroll = ui("shopScroll", menus.shopMenu, typeof(ScrollRect)).GetComponent<ScrollRect>();
		// viewport is made only as the parent between shopScroll and scrollContent.
		menus.scrollContent = ui("scrollContent", ui("viewport", menus.shopScroll.gameObject));
		menus.scroll.content = menus.scrollContent.GetComponent<RectTransform>();
		// shopItemPrefab is the original kept out of Host.objects, so show never prints it.
		menus.shopItemPrefab = Host.prefabs["shopItem"];

		menus.unlockItemMenu = ui("unlockItemMenu", canvas);
		menus.unlockButtonText = ui("unlockButtonText", menus.unlockItemMenu, typeof(Text));
	}
}
