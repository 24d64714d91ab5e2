/*
 * Applies a randomly chosen managerVars theme at start, then shifts texture offsets every frame.
 * Water, clouds and wind follow elapsed time, while the two back layers follow the main camera's
 * x. The named scene objects water, clouds, wind, backBgFirst and backBgSecond must exist.
 */
using UnityEngine;

public class tileTextures : MonoBehaviour
{
    public float waterSpeed;
    public float cloudsSpeed;
    public float windSpeed;
    public float backBgFirstSpeed;
    public float backBgSecondSpeed;
   /// <summary>
   /// Start never looks up mainBackground, so it must already be assigned before changeTextures
   /// runs.
   /// </summary>
   public Renderer waterTexture, cloudsTexture, windTexture, backBgFirstTexture, backBgSecondTexture,mainBackground;

    public GameObject groundSprite;
    public managerVars vars;

    void OnEnable()
    {
        vars = Resources.Load("managerVarsContainer") as managerVars;
    }
    // Use this for initialization
    void Start()
    {
        waterSpeed = 0.8f;
       
        cloudsSpeed = 0.1f;
        windSpeed = 0.4f;
        backBgFirstSpeed = 0.02f;
        backBgSecondSpeed = 0.01f;
       
        waterTexture = GameObject.Find("water").GetComponent<Renderer>();
        cloudsTexture = GameObject.Find("clouds").GetComponent<Renderer>();
        windTexture = GameObject.Find("wind").GetComponent<Renderer>();
        backBgFirstTexture = GameObject.Find("backBgFirst").GetComponent<Renderer>();
        backBgSecondTexture = GameObject.Find("backBgSecond").GetComponent<Renderer>();

        changeTextures();
    }

    // Update is called once per frame
    void Update()
    {

        scrollTextures(waterSpeed, waterTexture);
        scrollTextures(cloudsSpeed, cloudsTexture);
        scrollWind(windSpeed, windTexture);
        scrollBackBgFirst(backBgFirstSpeed, backBgFirstTexture);
        scrollBackBgSecond(backBgSecondSpeed, backBgSecondTexture);


    }

    void scrollTextures(float scrollSpeed, Renderer rend)
    {
        // At water speed 0.8, after 10 seconds the texture is shifted 8 units horizontally.
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }

    void scrollWind(float scrollSpeed, Renderer rend)
    {
        float offset = Time.time * scrollSpeed;
        // Wind moves twice as fast sideways as vertically; at 0.4 after 5 seconds the offset is
        // (4, 2).
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset*2, offset));
    }

    void scrollBackBgFirst(float scrollSpeed, Renderer rend)
    {
        // Follows the camera position rather than time, so this layer moves only when the camera
        // does; at 0.02, a camera x of 50 gives offset 1.
        float offset = Camera.main.transform.position.x * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, -0.001f));
    }


    void scrollBackBgSecond(float scrollSpeed, Renderer rend)
    {
        float offset = Camera.main.transform.position.x * scrollSpeed;
        // Moves like the first layer but at half the speed, and it is shifted by 0.25 in UV.
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset+0.25f, -0.001f));
    }


    void changeTextures()
    {

        

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1;
        // an empty list makes the lookups below throw.
        int themeIndex = Random.Range(0, vars.themes.Count);

        windTexture.material.SetTexture("_MainTex", vars.themes[themeIndex].windTexture);
        waterTexture.material.SetTexture("_MainTex", vars.themes[themeIndex].waterTexture);
        backBgFirstTexture.material.SetTexture("_MainTex", vars.themes[themeIndex].firtBackground);
        backBgSecondTexture.material.SetTexture("_MainTex", vars.themes[themeIndex].secondBackground);
        cloudsTexture.material.SetTexture("_MainTex", vars.themes[themeIndex].cloudsTexture);
        mainBackground.material.SetTexture("_MainTex", vars.themes[themeIndex].mainBackground);
        groundSprite.GetComponent<SpriteRenderer>().sprite= vars.themes[themeIndex].groundSprite;
    }


}
