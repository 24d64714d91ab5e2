/*
 * Drives the game end to end by passing text commands to Program.run, then checks scene objects,
 * saved PlayerPrefs and the text the game prints to the console. Before every test, the
 * constructor does the following: clears the saved prefs, resets the time scale and UI.Replay,
 * routes Console output into the instance's own writer, registers the scenes, loads the
 * managerVars settings asset and opens the game scene. Tests chain commands such as tap, touch,
 * enter, leave, swipe and wait. They read the printed text through said, which empties the buffer,
 * or through show, which prints the current screen. When a test switches a flag off on the
 * settings asset, it switches the flag back on once the scene has read it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, then the rules they rest on; each opens the example's game scene
// and drives it with the example's commands.
public class JobTests
{
	/// <summary>
	/// Collects everything the game prints. The constructor points Console at it, so each test
	/// reads only its own sounds, ads and screens.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// The settings asset the game reads. Tests take values from it, such as ground widths, death
	/// texts and colours, and flip its flags before a scene opens.
	/// </summary>
	managerVars vars;

	/// <summary>
	/// Clearing the prefs first means keys such as bestScore, totalStars, CountDie and selectedItem
	/// start absent. Pause sets the time scale to 0, so it is put back to 1 here.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UI.Replay = 0;
		// Output is redirected before the scene opens, so anything printed while the scene loads
		// also lands in the writer.
		Console.SetOut(output);
		Scenes.register();
		vars = Resources.Load<managerVars>("managerVarsContainer");
		open("game");
	}

	static void open(string scene)
	{
		Host.LoadScene(scene);
		// The short wait lets the loaded scene's objects start before a test drives them.
		run("wait 0.1");
	}

	static void run(params string[] lines)
	{
		// Commands run one after another in the given order, so a wait placed between them
		// separates their effects in game time.
		foreach (string line in lines) Program.run(line);
	}

	// What was printed since the last call: sounds, ads, addresses.
	string said()
	{
		string text = output.ToString();
		// Clearing the builder empties the writer, so the next call returns only text printed
		// after this one.
		output.GetStringBuilder().Clear();
		return text;
	}

	string show()
	{
		// Discards pending output first, so the returned text holds only the screen printed by the
		// show command.
		said();
		run("show");
		return said();
	}

	/// <summary>
	/// GameObject.Find returns null when no object has the name, which makes this line throw. A
	/// missing component gives null instead.
	/// </summary>
	static T find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	/// <summary>
	/// The bike's controller sits on the main camera, not on bikeBody.
	/// </summary>
	static bikeController bike => Camera.main.GetComponent<bikeController>();

	// The ground tag of the first piece, which the bike lands on.
	static string firstGround => GameObject.FindGameObjectWithTag("spawnGrounds").transform.GetChild(0).tag;

	static void crash()
	{
		// Starts a run, makes the first press, then makes the body touch the ground. The crash
		// registers more than 0.05 s after the touch, as crashEndsTheRunOnce shows, and the 0.15 s
		// wait covers that delay.
		run("tap startGame", "tap acleratingDown", "touch bikeBody " + firstGround, "wait 0.15");
	}

	[Fact]
	public void splashShowsItsImageThenOpensTheGame()
	{
		open("splash");
		// The splash switches scenes between 1.8 s and 2 s. No main camera exists right after 1.8
		// s, and the game scene's camera exists after 2 s.
		Assert.Contains("splashImage: splash\n", show());
		run("wait 1.8");
		Assert.Null(Camera.main);
		run("wait 0.2");
		Assert.NotNull(Camera.main);

		// With splashActive off, the splash image is already transparent after 0.02 s and the game
		// scene is open. The flag goes back on before the asserts.
		vars.splashActive = false;
		Host.LoadScene("splash");
		Image image = find<Image>("splashImage");
		run("wait 0.02");
		vars.splashActive = true;
		Assert.Equal(0, image.color.a);
		Assert.NotNull(Camera.main);
	}

	[Fact]
	public void gameSceneOpensOnTheMainMenu()
	{
		string screen = show();
		Assert.Contains("playButton", screen);
		Assert.Contains("rateButton", screen);
		Assert.Contains("soundButton: soundOnButton", screen);
		Assert.Contains("bikeBody: bike0", screen);
		Assert.DoesNotContain("pauseButton", screen);
		Assert.DoesNotContain("currentScore", screen);
		// Opening the game scene also creates the CountDie key and has a rewarded video ready.
		Assert.True(PlayerPrefs.HasKey("CountDie"));
		Assert.True(AdmobControl.Instance.isHaveReward());
	}

	[Fact]
	public void gameSceneFollowsTheSettingsAndPrefs()
	{
		// These settings are read when the scene opens, so they are set before open. soundState 1
		// means muted, and selectedItem 2 dresses the bike in bike2 and wheel2.
		vars.rateButtonActive = false;
		PlayerPrefs.SetInt("soundState", 1);
		PlayerPrefs.SetInt("selectedItem", 2);
		open("game");
		vars.rateButtonActive = true;
		string screen = show();
		Assert.DoesNotContain("rateButton", screen);
		Assert.Contains("soundButton: soundOffButton", screen);
		Assert.Contains("bikeBody: bike2", screen);
		Assert.Contains("frontWheel: wheel2", screen);
	}

	[Fact]
	public void playFreesTheBikeOnTheFirstPress()
	{
		// Start hides the banner but keeps the bike pinned in X while the hint shows.
		run("tap startGame");
		Assert.Contains("banner ad YOUR_BANNER_ID hidden", said());
		string screen = show();
		Assert.DoesNotContain("playButton", screen);
		Assert.Contains("gameHint", screen);
		Assert.Equal(RigidbodyConstraints2D.FreezePositionX, find<Rigidbody2D>("bikeBody").constraints);

		// A brake press counts as the first press as well. After it the hint goes, the score shows
		// 0 and every constraint is lifted.
		run("tap breakingDown", "wait 0.02");
		screen = show();
		Assert.DoesNotContain("gameHint", screen);
		Assert.Contains("inGameScore: \"0\"", screen);
		Assert.Equal(RigidbodyConstraints2D.None, find<Rigidbody2D>("bikeBody").constraints);
	}

	[Fact]
	public void accelerateDrivesTheWheelsOnTheGroundAndCountsFlipsInTheAir()
	{
		// With the back wheel grounded, accelerating turns both wheels clockwise (negative angular
		// velocity), sprays dirt and raises the motor pitch to at least 3 within 1.1 s.
		run("tap startGame", "touch backWheel " + firstGround, "tap acleratingDown", "wait 1.1");
		Assert.True(find<Rigidbody2D>("backWheel").angularVelocity < 0);
		Assert.True(find<Rigidbody2D>("frontWheel").angularVelocity < 0);
		Assert.True(find<ParticleSystem>("bikeDirt").isPlaying);
		Assert.True(bike.motorSpeaker.pitch >= 3);

		// Once the wheel leaves the ground, accelerating rotates the body instead. After 0.5 s
		// currentRotPos reads 240, the back wheel turns at 0.5 and the body's gravity scale is 2.
		run("leave backWheel", "wait 0.5");
		Assert.Equal(240, bike.currentRotPos);
		Assert.Equal(0.5f, find<Rigidbody2D>("backWheel").angularVelocity);
		Assert.Equal(2, find<Rigidbody2D>("bikeBody").gravityScale);

		// Releasing the pedal stops the dirt and the body's spin, and lets the pitch fall to 1 or
		// lower.
		run("tap acleratingUp", "wait 1");
		Assert.False(find<ParticleSystem>("bikeDirt").isPlaying);
		Assert.Equal(0, find<Rigidbody2D>("bikeBody").angularVelocity);
		Assert.True(bike.motorSpeaker.pitch <= 1);
	}

	[Fact]
	public void brakeTurnsTheWheelsBackAndSpinsTheBodyInTheAir()
	{
		// Braking on a grounded front wheel turns it counter-clockwise (positive angular
		// velocity).
		run("tap startGame", "touch frontWheel " + firstGround, "tap breakingDown", "wait 0.5");
		Assert.True(find<Rigidbody2D>("frontWheel").angularVelocity > 0);
		Assert.True(find<ParticleSystem>("bikeDirt").isPlaying);

		// In the air, braking spins the body at 100 and leaves currentRotPos at 180 after 0.5 s.
		// Releasing zeroes the spin immediately, with no wait.
		run("leave frontWheel", "wait 0.5");
		Assert.Equal(180, bike.currentRotPos);
		Assert.Equal(100, find<Rigidbody2D>("bikeBody").angularVelocity);
		run("tap breakingUp");
		Assert.Equal(0, find<Rigidbody2D>("bikeBody").angularVelocity);
		Assert.False(find<ParticleSystem>("bikeDirt").isPlaying);
	}

	[Fact]
	public void landingScoresOnceAndPaysTheFlips()
	{
		string ground = firstGround;
		SpriteRenderer piece = GameObject.FindGameObjectWithTag(ground).GetComponent<SpriteRenderer>();
		// About 0.75 s of accelerating in the air gives enough rotation for stars. Landing on both
		// wheels of the first piece then scores 1 and pays 2 stars, and both totals are saved at
		// once.
		run("tap startGame", "tap acleratingDown", "wait 0.75", "touch backWheel " + ground, "touch frontWheel " + ground, "wait 0.05");
		string heard = said();
		Assert.Contains("sound score", heard);
		Assert.Contains("sound coin", heard);
		string screen = show();
		Assert.Contains("inGameScore: \"1\"", screen);
		Assert.Contains("totalStars: \"2\"", screen);
		Assert.Contains("flipText: \"NEW STARS +2\"", screen);
		// The piece landed on swaps to its Active sprite.
		Assert.Equal(ground + "Active", piece.sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("totalStars"));

		// No second score sound comes from the same piece. After 2.2 s more the flip text has gone
		// and the sprite is back to Passive.
		run("wait 2.2");
		Assert.DoesNotContain("sound score", said());
		screen = show();
		Assert.Contains("inGameScore: \"1\"", screen);
		Assert.DoesNotContain("flipText", screen);
		Assert.Equal(ground + "Passive", piece.sprite.name);
	}

	[Fact]
	public void landingWithoutAWholeFlipShowsAndSavesNoStar()
	{
		// A saved best of 5 must survive a run that scores 1. A spin of 0.3 s is too short for a
		// star, so totalStars is never written.
		PlayerPrefs.SetInt("bestScore", 5);
		string ground = firstGround;
		run("tap startGame", "tap acleratingDown", "wait 0.3", "touch backWheel " + ground, "touch frontWheel " + ground, "wait 0.05");
		string screen = said() + show();
		Assert.Contains("inGameScore: \"1\"", screen);
		Assert.DoesNotContain("flipText", screen);
		Assert.DoesNotContain("sound coin", screen);
		Assert.False(PlayerPrefs.HasKey("totalStars"));
		Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
	}

	[Fact]
	public void groundKeepsThreePiecesInARow()
	{
		// The ground always holds exactly three pieces.
		GameObject[] pieces = GameObject.FindGameObjectsWithTag("spawnGrounds");
		Assert.Equal(3, pieces.Length);
		foreach (GameObject piece in pieces)
		{
			Transform ground = piece.transform.GetChild(0);
			// A ground4 piece shows its sprite on its child, while the other types show it on
			// themselves. Every type except ground3 carries a polygon collider.
			Transform shown = ground.tag == "ground4" ? ground.GetChild(0) : ground;
			Assert.Equal(ground.tag + "Passive", shown.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(ground.tag != "ground3", shown.GetComponent<DigitalRuby.AdvancedPolygonCollider.AdvancedPolygonCollider>() != null);
		}

		// Entering the destroy trigger removes the first piece and a new one takes the count back
		// to three. A destroyed Unity object compares as false, which is why Assert.False passes.
		run("enter destroyTrigger spawnGrounds", "wait 0.05");
		Assert.False(pieces[0]);
		GameObject[] now = GameObject.FindGameObjectsWithTag("spawnGrounds");
		Assert.Equal(3, now.Length);
		for (int i = 1; i < 3; i++)
		{
			// Tags read groundN. Substring(6) keeps N, and minus one gives the index into
			// vars.grounds, so ground4 gives index 3. Each piece sits that type's groundXPosition
			// to the right of the piece before it.
			int type = int.Parse(now[i - 1].transform.GetChild(0).tag.Substring(6)) - 1;
			Assert.Equal(now[i - 1].transform.position.x + vars.grounds[type].groundXPosition, now[i].transform.position.x);
		}
	}

	[Fact]
	public void backgroundScrollsAndTheCameraFollowsTheBike()
	{
		// Every background texture shares a theme prefix, taken here from the water texture's
		// name.
		Material water = find<Renderer>("water").material;
		string theme = water.mainTexture.name.Replace("Water", "");
		Assert.Equal(theme + "Clouds", find<Renderer>("clouds").material.mainTexture.name);
		Assert.Equal(theme + "Sky", find<Renderer>("mainBackground").material.mainTexture.name);
		Assert.Equal(theme + "Ground", find<SpriteRenderer>("startGround").sprite.name);
		// Water scrolls at 0.8 per second of game time. Wind also moves at 0.8 per second (0.4
		// times 2). Both are checked to three decimals.
		Assert.Equal(Time.time * 0.8f, water.mainTextureOffset.x, 3);
		Assert.Equal(Time.time * 0.4f * 2, find<Renderer>("wind").material.mainTextureOffset.x, 3);

		// Moving the bike to x = 10 puts the camera at 14, four units ahead. The back background's
		// offset follows the camera at 0.02 per unit: 14 × 0.02 = 0.28.
		GameObject.Find("bikeBody").transform.position = new Vector3(10, 2, 0);
		run("wait 0.02");
		Assert.Equal(14, Camera.main.transform.position.x);
		Assert.Equal(14 * 0.02f, find<Renderer>("backBgFirst").material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void crashEndsTheRunOnce()
	{
		run("tap startGame", "tap acleratingDown", "touch bikeBody " + firstGround, "wait 0.05");
		Assert.DoesNotContain("sound crash", said());
		run("wait 0.1");
		string screen = said() + show();
		// Splitting on the phrase and subtracting one counts how often it was printed. Exactly one
		// crash sound must appear.
		Assert.Equal(1, screen.Split("sound crash").Length - 1);
		Assert.Contains("motorSpeaker stops", screen);
		Assert.DoesNotContain("sound waterSplash", screen);
		Assert.Contains("currentScore", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("CountDie"));
		// Disabling every wheel joint detaches the wheels from the body.
		Assert.All(GameObject.Find("bikeBody").GetComponents<WheelJoint2D>(), joint => Assert.False(joint.enabled));
		TextMesh death = find<TextMesh>("deathText");
		Assert.Contains(death.text, vars.deathTexts);
		Assert.Equal((Color)vars.deathTextColor, death.color);
		Assert.True(Camera.main.GetComponent<cameraFollow>().shakeCamera);

		// After the crash the camera no longer follows the bike. The death text fades while
		// keeping red at 230/255, and neither CountDie nor the crash sound repeats.
		run("wait 1");
		float x = Camera.main.transform.position.x;
		GameObject.Find("bikeBody").transform.position = new Vector3(10, 2, 0);
		run("wait 1.5");
		Assert.Equal(x, Camera.main.transform.position.x);
		Assert.Equal(230 / 255f, death.color.r, 3);
		Assert.True(death.color.a < 1);
		Assert.Equal(1, PlayerPrefs.GetInt("CountDie"));
		Assert.DoesNotContain("sound crash", said());
	}

	[Fact]
	public void waterEndsTheRunOnlyAfterTheFirstPress()
	{
		// Touching water before the first press ends nothing. With the bike still in the water,
		// the first press brings both the crash and the splash.
		run("tap startGame", "enter bikeBody water", "wait 0.2");
		Assert.DoesNotContain("sound crash", said());
		run("tap acleratingDown", "wait 0.2");
		string heard = said();
		Assert.Contains("sound crash", heard);
		Assert.Contains("sound waterSplash", heard);
	}

	[Fact]
	public void everyThirdDeathShowsAnInterstitialBeforeGameOver()
	{
		// A CountDie of 2 makes this crash the third death. The interstitial plays between 0.15 s
		// and 1.35 s after the crash, and the game over panel appears only after it.
		PlayerPrefs.SetInt("CountDie", 2);
		crash();
		Assert.DoesNotContain("interstitial ad", said());
		Assert.DoesNotContain("currentScore", show());
		run("wait 1.2");
		Assert.Contains("interstitial ad YOUR_INTERSTITIAL_ID shows", said());
		Assert.Contains("currentScore", show());
	}

	[Fact]
	public void removedAdsSkipTheThirdDeathsInterstitial()
	{
		PlayerPrefs.SetInt("CountDie", 2);
		// A removeads value of 1 skips the interstitial, and game over shows at once.
		PlayerPrefs.SetInt("removeads", 1);
		crash();
		string screen = said() + show();
		Assert.DoesNotContain("interstitial ad", screen);
		Assert.Contains("currentScore", screen);
	}

	[Fact]
	public void gameOverShowsScoresAndTheNextBikeBar()
	{
		// With 7 saved stars the text reads 7/30, and the bar's fill is checked between 0.22 and
		// 0.23.
		PlayerPrefs.SetInt("bestScore", 5);
		PlayerPrefs.SetInt("totalStars", 7);
		crash();
		Assert.Contains("banner ad YOUR_BANNER_ID shows at Bottom", said());
		run("wait 1");
		string screen = show();
		Assert.Contains("currentScore: \"0\"", screen);
		Assert.Contains("bestScore: \"5\"", screen);
		Assert.Contains("rewardButton", screen);
		Assert.Contains("nextBikeText: \"7/30 TO NEW BIKE\"", screen);
		Assert.InRange(find<Image>("nextBikeBar").fillAmount, 0.22f, 0.23f);
		Assert.DoesNotContain("unlockButtonText", screen);
	}

	[Fact]
	public void enoughStarsUnlockTheNextBike()
	{
		// Forty stars cover the 30-star price, so instead of game over the unlock button appears
		// between 2.9 s and 3 s. Unlocking leaves 40 − 30 = 10 stars, owns and selects item 1
		// (CHOPPER) and shows a notifier that is gone within 2 s.
		PlayerPrefs.SetInt("totalStars", 40);
		crash();
		run("wait 2.9");
		Assert.DoesNotContain("unlockButtonText", show());
		run("wait 0.1");
		string screen = show();
		Assert.Contains("unlockButtonText: \"30\"", screen);
		Assert.DoesNotContain("currentScore", screen);

		run("tap unlockItem", "wait 0.05");
		screen = show();
		Assert.Contains("totalStars: \"10\"", screen);
		Assert.Contains("shopItemName: \"CHOPPER\"", screen);
		Assert.Contains("shopSelectButton: playButton", screen);
		Assert.Contains("itemUnlockedNotifier", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("shopItem1"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedItem"));
		run("wait 2");
		Assert.DoesNotContain("itemUnlockedNotifier", show());

		// Closing the shop here returns to the game over panel.
		run("tap closeShopMenu");
		Assert.Contains("currentScore", show());
	}

	[Fact]
	public void shopListsTheBikesAndSelectsAnOwnedOne()
	{
		// Only item 3 is owned beyond the first. Locked bike1 is drawn at alpha 150/255 with its
		// animator off, while owned item 3 is animated. ROOKIE is the entry in front when the shop
		// opens.
		PlayerPrefs.SetInt("shopItem3", 1);
		run("tap openShopMenu", "wait 0.05");
		Transform list = GameObject.Find("scrollContent").transform;
		Assert.Equal(5, list.childCount);
		Image locked = list.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>();
		Assert.Equal("bike1", locked.sprite.name);
		Assert.Equal(150 / 255f, locked.color.a, 3);
		Assert.False(locked.transform.GetChild(0).GetComponent<Animator>().enabled);
		Assert.True(list.GetChild(3).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().enabled);
		Assert.Contains("shopItemName: \"ROOKIE\"", show());

		// A swipe of −330 settles the list at −360 with item 3 (RACER) in front. Item 3 grows to
		// 164 wide while item 0 shrinks to 50.
		run("swipe -330", "wait 0.05");
		Assert.Equal(-360, list.GetComponent<RectTransform>().anchoredPosition.x);
		Assert.Equal(164, list.GetChild(3).GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal(50, list.GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
		string screen = show();
		Assert.Contains("shopItemName: \"RACER\"", screen);
		Assert.Contains("shopSelectButton: playButton", screen);

		run("tap selectBike", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("selectedItem"));
		Assert.Contains("bikeBody: bike3", show());
	}

	[Fact]
	public void lockedBikeCannotBeSelected()
	{
		// A swipe of −250 stops on an unowned bike, SCRAMBLER. Selecting it does nothing, so
		// selectedItem stays unset.
		run("tap openShopMenu", "swipe -250", "wait 0.05");
		Assert.Contains("shopSelectButton: shopLockedButton", show());
		run("tap selectBike", "wait 0.05");
		Assert.False(PlayerPrefs.HasKey("selectedItem"));
		Assert.Contains("shopItemName: \"SCRAMBLER\"", show());
	}

	[Fact]
	public void shopReturnsWhereItWasOpenedFrom()
	{
		// Closing a shop opened from the menu empties the list and goes back to the menu. Opened
		// after a crash, the shop returns to game over.
		run("tap openShopMenu", "tap closeShopMenu", "wait 0.05");
		Assert.Equal(0, Camera.main.GetComponent<UI>().scrollContent.transform.childCount);
		Assert.Contains("playButton", show());

		crash();
		run("tap openShopMenu", "tap closeShopMenu");
		string screen = show();
		Assert.Contains("currentScore", screen);
		Assert.DoesNotContain("playButton", screen);
	}

	[Fact]
	public void pauseStopsTimeUntilResume()
	{
		// Pause sets the time scale to 0 and shows both the banner and an interstitial. With time
		// stopped, a one-second wait leaves currentRotPos at 0 even though the pedal is held.
		run("tap startGame", "tap acleratingDown", "tap pauseGame");
		Assert.Equal(0, Time.timeScale);
		string screen = said() + show();
		Assert.Contains("banner ad YOUR_BANNER_ID shows at Bottom", screen);
		Assert.Contains("interstitial ad YOUR_INTERSTITIAL_ID shows", screen);
		Assert.Contains("resumeButton", screen);
		Assert.DoesNotContain("pauseButton", screen);
		run("wait 1");
		Assert.Equal(0, bike.currentRotPos);

		run("tap resumeGame");
		Assert.Equal(1, Time.timeScale);
		screen = said() + show();
		Assert.Contains("banner ad YOUR_BANNER_ID hidden", screen);
		Assert.Contains("pauseButton", screen);
	}

	[Fact]
	public void restartPlaysAgainAndHomeOpensTheMainMenu()
	{
		// Restart hides the banner and goes straight to the hint, skipping the menu. HomeBT and
		// the in-run restart both open the menu.
		crash();
		run("tap restartGame", "wait 0.1");
		string screen = said() + show();
		Assert.Contains("banner ad YOUR_BANNER_ID hidden", screen);
		Assert.Contains("gameHint", screen);
		Assert.DoesNotContain("playButton", screen);

		run("tap HomeBT", "wait 0.1");
		Assert.Contains("playButton", show());
		run("tap startGame", "tap restart", "wait 0.1");
		Assert.Contains("playButton", show());
	}

	[Fact]
	public void muteSwitchesSoundOffAndOn()
	{
		// Each mute tap is paired with a buttonSound tap. Muting prints no sound, so that click is
		// silent, and both speakers are muted. A soundState of 1 means muted and 0 means on.
		run("tap muteSound", "tap buttonSound");
		Assert.Equal(1, PlayerPrefs.GetInt("soundState"));
		Assert.DoesNotContain("sound", said());
		Assert.Contains("soundButton: soundOffButton", show());
		Assert.True(bike.motorSpeaker.mute && Camera.main.GetComponent<UI>().bgMusicSpeaker.mute);

		run("tap muteSound", "tap buttonSound");
		Assert.Equal(0, PlayerPrefs.GetInt("soundState"));
		Assert.Contains("sound buttonClick", said());
		Assert.Contains("soundButton: soundOnButton", show());
		Assert.False(bike.speaker2.mute);
	}

	[Fact]
	public void rateOpensTheStorePage()
	{
		// Rate prints the store page it opens.
		run("tap openRateUrl");
		Assert.Contains("open market://details?id=com.valreren.stickmoto", said());
	}

	[Fact]
	public void rewardedVideoAddsItsRewardToTheStars()
	{
		// Watching the video adds 20 stars, so 5 becomes 25. The button hides and a reward is
		// available again.
		PlayerPrefs.SetInt("totalStars", 5);
		run("tap gameOver", "tap openRewardVideo");
		string screen = said() + show();
		Assert.Contains("rewarded video ad YOUR_REWARD_VIDEO_ID watched", screen);
		Assert.Contains("totalStars: \"25\"", screen);
		Assert.DoesNotContain("rewardButton", screen);
		Assert.Equal(25, PlayerPrefs.GetInt("totalStars"));
		Assert.True(AdmobControl.Instance.isHaveReward());
	}

	[Fact]
	public void adsFollowTheirSettings()
	{
		// With both flags off, pausing and resuming must print no line containing the word ad.
		vars.bannerActive = false;
		vars.interstitialActive = false;
		run("tap startGame", "tap pauseGame", "tap resumeGame");
		vars.bannerActive = true;
		vars.interstitialActive = true;
		Assert.DoesNotContain(" ad ", said());
	}

	[Fact]
	public void leaderboardSignsInOnceAndShowsTheBestScore()
	{
		// The first tap signs in and sets googlePlayServicesActive to 1. The second tap shows the
		// leaderboard with the saved best of 12. Going to the background resets the flag to 0.
		PlayerPrefs.SetInt("bestScore", 12);
		run("tap leaderBoard");
		Assert.Contains("signed in", said());
		Assert.Equal(1, PlayerPrefs.GetInt("googlePlayServicesActive"));
		run("tap leaderBoard");
		string shown = said();
		Assert.DoesNotContain("signed in", shown);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: you 12", shown);
		run("background");
		Assert.Equal(0, PlayerPrefs.GetInt("googlePlayServicesActive"));
	}
}
