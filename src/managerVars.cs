/*
 * Defines a Unity ScriptableObject asset that holds game configuration as serialized fields and
 * has no methods or behavior of its own. Three small serializable classes describe repeated
 * entries: a ground prefab with an x position, a shop bike with name, sprites and price, and a
 * theme made of textures and one ground sprite. The asset keeps arrays or lists of these alongside
 * single sprites, colors, strings, fonts, audio clips and settings for ads, rating, leaderboard
 * and a splash screen.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// System.Serializable lets Unity store instances of this class inline inside the managerVars
/// asset, so each element of the grounds array can be edited in the inspector.
/// </summary>
[System.Serializable]
public class gorundsData
{
    public GameObject groundPrefab;
    /// <summary>
    /// Kept beside its prefab so every array element carries its own x position.
    /// </summary>
    public float groundXPosition;
}
[System.Serializable]
public class shopItemData
{
    public string bikeName;
    public Sprite bikeBodySprite;
    public Sprite bikeWhellSprite;
    /// <summary>
    /// An int, so prices are whole numbers; nothing here stops a negative value.
    /// </summary>
    public int bikePrice;
}
[System.Serializable]
public class themeData
{
    /// <summary>
    /// Most theme entries are Texture, while groundSprite is a Sprite; the two Unity types are not
    /// interchangeable, so each assigned asset must match its field's type.
    /// </summary>
    public Texture windTexture;
    public Texture waterTexture;
    public Sprite groundSprite;
    public Texture firtBackground;
    public Texture secondBackground;
    public Texture cloudsTexture;
    public Texture mainBackground;
}
/// <summary>
/// Because it derives from ScriptableObject, these values live in an asset file rather than on a
/// scene object, so every reference to the same asset reads the same values.
/// </summary>
public class managerVars : ScriptableObject {

    //Inspector variables

    //////////////////General//////////////////
    [SerializeField]
    public gorundsData[] grounds;
    //////////////////Buttons//////////////////
    [SerializeField]
    public Sprite shopLockedButton;
    [SerializeField]
    public Sprite soundOnButton;
    [SerializeField]
    public Sprite soundOffButton;
    [SerializeField]
    public Sprite leaderboardButton;
    [SerializeField]
    public Sprite shopButton;
    [SerializeField]
    public Sprite playButton;
    [SerializeField]
    public Sprite resumeButton;
    [SerializeField]
    public Sprite restartButton;
    [SerializeField]
    public Sprite gameLogo;
    [SerializeField]
    public Sprite homeButton;
    [SerializeField]
    public Sprite rateButton;
    //////////////////Sprites//////////////////
    //////GAMEOVER//////
    [SerializeField]
    public Sprite gameOverScoreConImg;
    //////NEW ITEM NOTIFIER//////
    [SerializeField]
    public Sprite newItemImg;
    //////NEW ITEM BAR//////
    [SerializeField]
    public Sprite newItemBarIn;
    [SerializeField]
    public Sprite newItemBarOut;
    //////INGAMEUI//////
    [SerializeField]
    public Sprite starImg;
    [SerializeField]
    public Sprite pauseButton;
    [SerializeField]
    public Sprite inGameScoreBg;
    [SerializeField]
    public Sprite inGameHintBg;
    [SerializeField]
    public Sprite accelerateButton;
    [SerializeField]
    public Sprite breakButton;
    //////SHOP//////
    [SerializeField]
    public Sprite backButton;
    [SerializeField]
    public Sprite newItemNotifierImg;
    [SerializeField]
    public Sprite unlockItemButton;
    [SerializeField]
    public Sprite starsBgImg;
    //////GROUNDS//////
    [SerializeField]
    public Sprite ground1SpritePassive;
    [SerializeField]
    public Sprite ground2SpritePassive;
    [SerializeField]
    public Sprite ground3SpritePassive;
    [SerializeField]
    public Sprite ground4SpritePassive;
    [SerializeField]
    public Sprite startGroundSprite;
    /// <summary>
    /// Each of the four grounds has a passive and an active sprite in separate fields, while
    /// startGroundSprite has only one.
    /// </summary>
    [SerializeField]
    public Sprite ground1SpriteActive;
    [SerializeField]
    public Sprite ground2SpriteActive;
    [SerializeField]
    public Sprite ground3SpriteActive;
    [SerializeField]
    public Sprite ground4SpriteActive;
    //////////////////Text & Fonts//////////////////
    //////GAMEOVER//////
    [SerializeField]
    public Color32 gameOverBgColor;
    /// <summary>
    /// Color32 stores each channel, alpha included, as a byte from 0 to 255 rather than a float
    /// from 0 to 1.
    /// </summary>
    [SerializeField]
    public Color32 pauseMenuBgColor;
    [SerializeField]
    public Color32 shopBgColor;
    [SerializeField]
    public Color32 unlockItemBgColor;
    [SerializeField]
    public Color32 accelerateButtonColor;
    [SerializeField]
    public Color32 breakButtonColor;
    [SerializeField]
    public Color32 inGameScoreBgColor;
    [SerializeField]
    public Color32 inGameHintBgColor;
    [SerializeField]
    public Color32 pauseButtonColor;
    [SerializeField]
    public Color32 gameOverScoreTextColor;
    [SerializeField]
    public Color32 gameOverBestScoreTextColor;
    [SerializeField]
    public Color32 newItemBarTextColor;
    [SerializeField]
    public Color32 gameHintTextColor;
    [SerializeField]
    public Color32 inGameScoreTextColor;
    [SerializeField]
    public Color32 pauseTextColor;
    [SerializeField]
    public Color32 shopItemNameColor;
    [SerializeField]
    public Color32 newItemNotifierTextColor;
    [SerializeField]
    public Color32 unlockButtonTextColor;
    [SerializeField]
    public Color32 coinTextColor;
    [SerializeField]
    public Color32 deathTextColor;
    [SerializeField]
    public Color32 newCoinTextColor;
    [SerializeField]
    public string gameOverScoreText;
    [SerializeField]
    public string gameOverBestScoreText;
    [SerializeField]
    public string newItemBarText;
    [SerializeField]
    public string gameHintText;
    [SerializeField]
    public string pauseText;
    [SerializeField]
    public string newItemNotifierText;
    [SerializeField]
    public string newCoinText;
    [SerializeField]
    public string newCoinSecondText;
    /// <summary>
    /// An array rather than a single string; it can be empty, and nothing here guarantees at least
    /// one entry.
    /// </summary>
    [SerializeField]
    public string[] deathTexts;
    [SerializeField]
    public Font mainFont;
    [SerializeField]
    public Font secondFont;
    //////////////////Audio//////////////////
    [SerializeField]
    public AudioClip buttonSound;
    [SerializeField]
    public AudioClip backgroundMusic;
    [SerializeField]
    public AudioClip coinSound;
    [SerializeField]
    public AudioClip scoreSound;
    [SerializeField]
    public AudioClip crashSound;
    [SerializeField]
    public AudioClip waterSplashSound;
    [SerializeField]
    public AudioClip motorSound;
    //////////////////Bikes//////////////////
    [SerializeField]
    public List<shopItemData> bikes = new List<shopItemData>();
    //////////////////Themes//////////////////
    [SerializeField]
    public List<themeData> themes = new List<themeData>();
    //////////////////Admob//////////////////
    [SerializeField]
    public string adMobInterstitialID;
    /// <summary>
    /// Service IDs and the rate URL are plain serialized strings, saved in the asset exactly as
    /// entered.
    /// </summary>
    [SerializeField]
    public string adMobBannerID;
    //////////////////Rate//////////////////
    [SerializeField]
    public string rateButtonUrl;
    //////////////////Leaderboard//////////////////
    [SerializeField]
    public string leaderBoardID;
    ///Varten Int
    [SerializeField]
    public int showInterstitialAfter;
    /// <summary>
    /// An int, not an enum, so any integer can be stored; no range is enforced here.
    /// </summary>
    [SerializeField]
    public int bannerAdPoisiton;
    //////////////////Splash//////////////////
    [SerializeField]
    public Sprite splashImage;
    ///Varten Bool
    [SerializeField]
    public bool interstitialActive;
    /// <summary>
    /// Each of these flags is false on a newly created instance until set in the inspector.
    /// </summary>
    [SerializeField]
    public bool bannerActive;
    [SerializeField]
    public bool rateButtonActive;
    [SerializeField]
    public bool googlePlayServicesActive;
    /// <summary>
    /// The splash flag and splashScreenTimer are independent fields; the timer keeps its value even
    /// when the flag is false.
    /// </summary>
    [SerializeField]
    public bool splashActive;
    ///Varten Float
    [SerializeField]
    public float splashScreenTimer;



}
