/*
 * Drives the game's menu screens, sound muting and a horizontally snapping bike shop, keeping
 * progress in PlayerPrefs. Start hides the other panels, applies the saved sound state, and jumps
 * straight into play when the static Replay flag is 1, which restartGame sets before reloading the
 * "game" scene. Each frame, Update snaps the shop scroll to whole items and derives bikeIndex from
 * its position; while the shop is open it also enlarges the centred item and swaps the select
 * button sprite. gameOver calls nextBikeProgressbarUpdate, which animates the star bar and may
 * open the unlock dialog, and unlockItem then spends the stars. Shop items are built by
 * updateShopItems and destroyed by closeShopMenu, so the two calls come in pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UI : MonoBehaviour {

	//game menus
	public GameObject mainMenu;
	public GameObject gameMenu;
	public GameObject gameOverMenu;
	public GameObject pauseMenu;
	public GameObject shopMenu;

	//other menus
	public GameObject scoreCon;
	public GameObject gameHintCon;
	public GameObject	currentScore;
	public GameObject bestScore;

	//shop
	public GameObject scrollContent;
	public GameObject shopItemPrefab;
	public GameObject shopItemName;
	public GameObject shopSelectButton;
	public GameObject nextBikeBar;
	public GameObject nextBikeText;
	public GameObject unlockItemMenu;
	public GameObject nextBikeBarCon;
	public GameObject unlockButtonText;
	public GameObject itemUnlockedNotifier;
	public GameObject rateButton;

	//sound menu
	public GameObject soundButon;

	//leaderboard menu
	public GameObject[] leaderboardButtons;

	//stupid scroll will using for shop
	public ScrollRect shopScroll;
	/// <summary>
	/// Holds "mainMenu" or "gameOverMenu" to say which panel closeShopMenu reopens; unlockItem
	/// forces "gameOverMenu".
	/// </summary>
	public string shopState;

	//shop controller
	public ScrollRect scroll;
	/// <summary>
	/// Start sets this to 120, overriding any inspector value; it spaces the shop items and drives
	/// the snapping.
	/// </summary>
	public int scrollItemWidth;
	/// <summary>
	/// Indexes both vars.bikes and the scrollContent children, and is recomputed every frame from
	/// the scroll position.
	/// </summary>
	public int bikeIndex;
	/// <summary>
	/// nextBikeProgressbarUpdate sets this to the first locked bike the player can afford; the
	/// unlock dialog and unlockItem read it.
	/// </summary>
	public int unlockableItemIndex;
	public managerVars vars;

	//vars
	public bool barAnim;
	/// <summary>
	/// barPrecent is the target fill from 0 to 1, and barTimer is the current fill that climbs
	/// toward it.
	/// </summary>
	public float barPrecent;
	public float barTimer;

	//sound vars
	public AudioSource speaker1;
	public AudioSource speaker2;
	public AudioSource bgMusicSpeaker;
	public AudioSource motorSpeaker;

  public	GameObject rewardBtn;
    /// <summary>
    /// This is static, so it survives Application.LoadLevel: 1 makes the next Start call startGame,
    /// and 0 (from HomeBT) leaves the main menu showing.
    /// </summary>
    public static int Replay;
    void OnEnable()
    {
		// OnEnable runs before Start, so vars is loaded before Start reads rateButtonActive and
		// the sound sprites.
		vars = Resources.Load<managerVars>("managerVarsContainer");
	}
	void Awake()
	{
		// Creates CountDie as 0 only when the key is absent; this class never reads it afterwards.
		if (!PlayerPrefs.HasKey("CountDie")) {
			PlayerPrefs.SetInt("CountDie", 0);
		}
	}

	void Start () {
		Debug.Log("playgame activate");
		gameMenu.SetActive(false);
		gameOverMenu.SetActive(false);
		pauseMenu.SetActive(false);
		shopMenu.SetActive(false);
		scoreCon.SetActive(false);
		unlockItemMenu.SetActive(false);
		nextBikeBarCon.SetActive(false);
		itemUnlockedNotifier.SetActive(false);
		
		scrollItemWidth = 120;
		barAnim = false;
		
		if(vars.rateButtonActive == false)
		{
			rateButton.SetActive(false);
		}

		soundButtonCheck();

        if (Replay == 1)
        {
            startGame();
        }
       
        // Start runs again on every scene reload, including each restart, so this request is
        // repeated each time.
        AdmobControl.Instance.RequestRewardBasedVideo();
    }
	
	void Update () {
		
		// Content moves left as the player swipes, so x is zero or negative. itemOffset is how far
		// past the last whole item it sits, from 0 down to about -scrollItemWidth. With width 120
		// and x -250: scrolledItems -2.08, floor -3, itemOffset -110.
		float scrollContentPosX = scroll.content.anchoredPosition.x;
		float scrolledItems = scrollContentPosX / scrollItemWidth;
		float itemOffset = (Mathf.Floor(scrolledItems) - scrolledItems) * scrollItemWidth;
		
		if(Input.GetMouseButtonUp(0))
		{
			// Under half an item past, snap back to floor(scrolledItems)*width. Otherwise snap to
			// ceil, so x -250 becomes -240.
			if(itemOffset > -(scrollItemWidth / 2))
			{
				// The two minus signs cancel, so x becomes floor(scrolledItems)*width: x -100
				// gives scrolledItems -0.83 and itemOffset -20, which is above -60, so x snaps to
				// -120.
				scroll.content.anchoredPosition = new Vector2(-Mathf.Floor(scrolledItems)*-scrollItemWidth, 0);
			}
			else if(itemOffset <= -(scrollItemWidth / 2))
			{
				scroll.content.anchoredPosition = new Vector2(-Mathf.Ceil(scrolledItems)*-scrollItemWidth, 0);
			}
		}
		
		if(itemOffset > -(scrollItemWidth / 2))
		{
			// The same threshold as the snap is used, so bikeIndex names the item the scroll will
			// rest on; Abs turns the non-positive count into an index, so x -250 gives ceil -2 and
			// bikeIndex 2.
			bikeIndex = Mathf.Abs(Mathf.FloorToInt(scrolledItems));
		}
		else if(itemOffset <= -(scrollItemWidth / 2))
		{
			bikeIndex = Mathf.Abs(Mathf.CeilToInt(scrolledItems));
		}

		if(shopMenu.activeSelf == true)
		{
			// Every frame, all children are walked: the one at bikeIndex grows to 164x136 and the
			// rest shrink to 50x42.
			for(int i = 0; i <= scrollContent.transform.childCount - 1; i++)
			{
				if(i == bikeIndex)
				{
					scrollContent.transform.GetChild(bikeIndex).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(164, 136);
				}
				else
				{
					scrollContent.transform.GetChild(i).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(50, 42);
				}
			}
			
			// The order of the children must match vars.bikes, as updateShopItems builds them.
			shopItemName.GetComponent<Text>().text = vars.bikes[bikeIndex].bikeName;

			// Bike 0 is always selectable, and any other bike needs a nonzero shopItem pref;
			// selectBike keeps the same rule.
			if(PlayerPrefs.GetInt("shopItem" + bikeIndex) != 0 || bikeIndex == 0)
			{
				shopSelectButton.GetComponent<Image>().sprite = vars.playButton;
			}
			else
			{
				shopSelectButton.GetComponent<Image>().sprite = vars.shopLockedButton;
			}
		}

		if(barAnim == true)
		{
			// The fill rises by half a unit per second, so a target of 0.4 is reached after 0.8 s,
			// and it is only written while below the target.
			barTimer += Time.deltaTime / 2;
			if(barTimer < barPrecent)
			{
				nextBikeBar.GetComponent<Image>().fillAmount = barTimer;
			}
			else
			{
				barAnim = false;
			}
		}
	}
	
	/// <summary>
	/// Without the bool parameter, this runs on both pause and resume, and either one clears the
	/// flag.
	/// </summary>
	void OnApplicationPause(){
		PlayerPrefs.SetInt("googlePlayServicesActive", 0);
		PlayerPrefs.Save();
	}
	
	//#################################### BUTTONS ####################################
	//Starts the game.
	public void startGame () {
		mainMenu.SetActive(false);
		gameMenu.SetActive(true);
        AdmobControl.Instance.hideBanner();
    }

	public void hideGameHints()
	{
		// Start hides scoreCon, so the score only appears after this swap.
		gameHintCon.SetActive(false);
		scoreCon.SetActive(true);
	}
	
	//Upon game over.	
	public void gameOver () {
        AdmobControl.Instance.showBanner();
        gameMenu.SetActive(false);
		gameOverMenu.SetActive(true);
     // The reward button shows only when AdmobControl reports a reward; openRewardVideo hides it
     // again.
     rewardBtn.SetActive(AdmobControl.Instance.isHaveReward());
       
        // This may start openUnlockItemMenu, which hides the game-over menu three seconds later.
        nextBikeProgressbarUpdate();
		// The score comes from the bikeController on the main camera, so that camera must carry
		// it.
		currentScore.GetComponent<Text>().text = Camera.main.GetComponent<bikeController>().score.ToString();
		bestScore.GetComponent<Text>().text = PlayerPrefs.GetInt("bestScore").ToString();
		// Counts game overs under showInterstitial; this class only writes the value.
		PlayerPrefs.SetInt("showInterstitial", PlayerPrefs.GetInt("showInterstitial") + 1);
		PlayerPrefs.Save();
	}
	
	//Main Menu Buttons.
	public void openShopMenu () {
		// If neither panel is active, shopState keeps its previous value.
		if(mainMenu.activeSelf == true)
		{
			shopState = "mainMenu";
			mainMenu.SetActive(false);	
		}
		else if(gameOverMenu.activeSelf == true)
		{
			shopState = "gameOverMenu";
			gameOverMenu.SetActive(false);
		}
		shopMenu.SetActive(true);
		updateShopItems();
	}

	public void leaderBoard()
	{
		// OnApplicationPause sets the pref to 0, so the player signs in again after the app comes back.
		if(PlayerPrefs.GetInt("googlePlayServicesActive") != 1)
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					PlayerPrefs.SetInt("googlePlayServicesActive", 1);
					PlayerPrefs.Save();
				}
			});
		}
		// The report and the leaderboard UI run at once, not inside the Authenticate callback.
		Social.ReportScore(PlayerPrefs.GetInt("bestScore"), welvito.leaderboard.leaderboard_extreme_motorbike_racing, (bool success) => {});
		Social.ShowLeaderboardUI();
	}

	public void closeShopMenu () {
	// Removes the built items so the next updateShopItems does not stack duplicates on them.
	foreach (Transform child in scrollContent.transform) {
		GameObject.Destroy(child.gameObject);
		}
	shopMenu.SetActive (false);
		if(shopState == "mainMenu")
		{
			mainMenu.SetActive (true);
		}
		else if(shopState == "gameOverMenu")
		{
			gameOverMenu.SetActive (true);
		}
	}
	
	public void restartGame () {
        // Set before the reload so that the new scene's Start calls startGame.
        Replay = 1;	
		Application.LoadLevel("game");
		AdmobControl.Instance.hideBanner();
	}
	
	public void openRateUrl()
	{
		Application.OpenURL("market://details?id=com.valreren.stickmoto");
	}
    public void HomeBT()
    {
        Replay = 0;
        Application.LoadLevel("game");
    }
    /// <summary>
    /// Uses the same unlock rule as Update, saves the choice and reloads the scene with Replay
    /// unchanged.
    /// </summary>
    public void selectBike () {
		if(PlayerPrefs.GetInt("shopItem" + bikeIndex) != 0 || bikeIndex == 0)
		{
			PlayerPrefs.SetInt("selectedItem", bikeIndex);
			PlayerPrefs.Save();
			Application.LoadLevel("game");
		}
	}
	
	public void openRewardVideo () {
		rewardBtn.SetActive(false);
		AdmobControl.Instance.showRewardAdsVideo();
	}

	public void unlockItem () {
		PlayerPrefs.SetInt("shopItem" + unlockableItemIndex, 1);
		// Subtracts the price from the saved total, so 50 stars and a price of 30 leave 20.
		PlayerPrefs.SetInt("totalStars", PlayerPrefs.GetInt("totalStars") - vars.bikes[unlockableItemIndex].bikePrice);
		

		PlayerPrefs.Save();
		Camera.main.GetComponent<bikeController>().updateStars("write", 0);
		unlockItemMenu.SetActive(false);
		shopState = "gameOverMenu";
		shopMenu.SetActive(true);
		updateShopItems();
		// updateShopItems scrolled to the old selectedItem, because the new one is only saved
		// below, so this moves the scroll to the unlocked bike.
		shopScroll.content.anchoredPosition = new Vector2(-(unlockableItemIndex*(scrollItemWidth)), 0);
		itemUnlockedNotifier.SetActive(true);

		StartCoroutine(newItemNotifierClose());

		PlayerPrefs.SetInt("selectedItem", unlockableItemIndex);
		PlayerPrefs.Save();
	}
	
	public void pauseGame () {
		// A time scale of 0 also holds WaitForSeconds coroutines; resumeGame restores it to 1.
		Time.timeScale = 0;
		gameMenu.SetActive(false);
		pauseMenu.SetActive(true);
        AdmobControl.Instance.showBanner();
        AdmobControl.Instance.showInterstitial();
	}
	
	public void resumeGame () {
		pauseMenu.SetActive(false);
		gameMenu.SetActive(true);
		Time.timeScale = 1;
		AdmobControl.Instance.hideBanner();
	}
	//##################################################################################
	
	//#################################### SOUND STUFF ####################################
	public void buttonSound () {
		speaker1.PlayOneShot(vars.buttonSound);
	}
	
	public void muteSound () {
		// Flips between 0 (on) and 1 (off); any other stored value matches neither branch, and
		// soundButtonCheck treats it as off.
		if(PlayerPrefs.GetInt("soundState") == 0)
		{
			PlayerPrefs.SetInt("soundState", 1);
			PlayerPrefs.Save();
			soundButtonCheck();
		}
		else if(PlayerPrefs.GetInt("soundState") == 1)
		{
			PlayerPrefs.SetInt("soundState", 0);
			PlayerPrefs.Save();
			soundButtonCheck();
		}
	}
	
	void soundButtonCheck () {
		if(PlayerPrefs.GetInt("soundState") == 0)
		{
			soundButon.GetComponent<Image>().sprite = vars.soundOnButton;
			speaker1.mute = false;
			speaker2.mute = false;
			bgMusicSpeaker.mute = false;
			motorSpeaker.mute = false;
		}
		else
		{
			soundButon.GetComponent<Image>().sprite = vars.soundOffButton;
			speaker1.mute = true;
			speaker2.mute = true;
			bgMusicSpeaker.mute = true;
			motorSpeaker.mute = true;
		}
	}
	//##################################################################################
	
	//#################################### SHOP STUFF ##################################
	public void updateShopItems () {
		// Width is count*120+200, so 5 bikes give 800, which leaves 100 px of margin around items
		// placed at x = 120*i+100.
		scrollContent.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2((vars.bikes.Count*scrollItemWidth)+200, 487.6f);
		scrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2((vars.bikes.Count*scrollItemWidth)+200, 160);
		
		for(int i = 0; i <= vars.bikes.Count - 1; i++)
		{
			GameObject shopItem = Instantiate(shopItemPrefab, new Vector3(0,0,0), Quaternion.Euler (0, 0, 0)) as GameObject;
			shopItem.transform.SetParent(scrollContent.transform);
			shopItem.transform.localRotation = Quaternion.Euler (0, 0, 0);
			shopItem.transform.localScale = new Vector3(1,1,1);
			
			if(i == 0)
			{
				shopItem.transform.localPosition = new Vector3(100, 0, 0);
			}
			else
			{
				shopItem.transform.localPosition = new Vector3((scrollItemWidth*i)+100, 0, 0);
			}
			// In the prefab, child 0 of child 0 is the body image, and its first two children are
			// the wheels.
			Transform bikeTrans = shopItem.transform.GetChild(0).GetChild(0);
			
			//Set bikes.
			if(i == 0)
			{
				bikeTrans.GetComponent<Image>().sprite = vars.bikes[0].bikeBodySprite;
				for(int j = 0; j <= 1; j++)
				{
					shopItem.transform.GetChild(0).GetChild(0).GetChild(j).GetComponent<Image>().sprite = vars.bikes[0].bikeWhellSprite;
				}
			}
			else
			{
				bikeTrans.GetComponent<Image>().sprite = vars.bikes[i].bikeBodySprite;
				// Only a stored value of exactly 1 counts as bought here, and other bikes get a
				// black tint with alpha 150 and stopped wheel animators.
				if(PlayerPrefs.GetInt("shopItem" + i) != 1)
				{
					bikeTrans.GetComponent<Image>().color = new Color32(0, 0, 0, 150);
				}
				for(int j = 0; j <= 1; j++)
				{
					Transform wheelTrans = shopItem.transform.GetChild(0).GetChild(0).GetChild(j);
					wheelTrans.GetComponent<Image>().sprite = vars.bikes[i].bikeWhellSprite;
					if(PlayerPrefs.GetInt("shopItem" + i) != 1)
					{
						wheelTrans.GetComponent<Image>().color = new Color32(0, 0, 0, 150);
						wheelTrans.GetComponent<Animator>().enabled = false;
					}
				}
			}
		}

		// A selectedItem of 3 puts x at -360, the snap position of that item.
		shopScroll.content.anchoredPosition = new Vector2(-(PlayerPrefs.GetInt("selectedItem")*scrollItemWidth), 0);
	}
	
	public void nextBikeProgressbarUpdate () {
		// The loop starts at 1 because bike 0 is free, and the break means only the first unbought
		// bike drives the bar.
		for(int i = 1; i <= vars.bikes.Count - 1; i++)
		{
			if(PlayerPrefs.GetInt("shopItem" + i) == 0)
			{
				if(PlayerPrefs.GetInt("totalStars") < vars.bikes[i].bikePrice)
				{
					nextBikeBarCon.SetActive(true);
					nextBikeText.GetComponent<Text>().text = PlayerPrefs.GetInt("totalStars") + "/" + vars.bikes[i].bikePrice + " TO NEW BIKE";
					// The integer division truncates first, so 7 stars against a price of 30 gives
					// 700/30 = 23, then 0.23.
					barPrecent = (((PlayerPrefs.GetInt("totalStars") * 100) / vars.bikes[i].bikePrice) * 0.01f);
					barAnim = true;
				}
				else
				{
					nextBikeBarCon.SetActive(true);
					nextBikeText.GetComponent<Text>().text = PlayerPrefs.GetInt("totalStars") + "/" + vars.bikes[i].bikePrice + " TO NEW BIKE";
					barPrecent = (((PlayerPrefs.GetInt("totalStars") * 100) / vars.bikes[i].bikePrice) * 0.01f);
					barAnim = true;
					unlockableItemIndex = i;
					// When the bike is affordable, the unlock dialog opens three seconds later.
					StartCoroutine(openUnlockItemMenu());
				}
				break;
			}
		}
	}
	
	IEnumerator openUnlockItemMenu () {
		yield return new WaitForSeconds(3);
		gameOverMenu.SetActive(false);
		unlockItemMenu.SetActive(true);
		unlockButtonText.GetComponent<Text>().text = vars.bikes[unlockableItemIndex].bikePrice.ToString();
	}
	
	IEnumerator newItemNotifierClose () {
		yield return new WaitForSeconds(2);
		itemUnlockedNotifier.SetActive(false);
	}
	//##################################################################################

	public void setStar(int count)
	{
		// Replaces the total rather than adding to it, then refreshes the star display through
		// bikeController.
		PlayerPrefs.SetInt("totalStars", count);
		PlayerPrefs.Save();
		Camera.main.GetComponent<bikeController>().updateStars("write", 0);
	}
}
