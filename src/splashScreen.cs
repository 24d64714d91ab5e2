/*
 * Shows the configured splash sprite for the configured time before loading the game scene, or
 * loads that scene at once when the splash is off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour {

    public managerVars vars;

    public GameObject splashImage;

    void OnEnable()
    {
        vars = Resources.Load("managerVarsContainer") as managerVars;
    }
    // Use this for initialization
    void Start () {

        // Resets the stored firstMenuState to 0 whenever the splash runs.
        PlayerPrefs.SetInt("firstMenuState", 0);


        



        if (vars.splashActive) {

            splashImage.GetComponent<Image>().sprite = vars.splashImage;

            StartCoroutine(changeScene(vars.splashScreenTimer));
        }
        else
        {
            // Fully transparent, so the image shows nothing before the switch.
            splashImage.GetComponent<Image>().color = new Color32(0, 0, 0, 0);
            Application.LoadLevel("game");
        }


    }

	IEnumerator changeScene(float time)

  {

    yield return new WaitForSeconds(time);

    Application.LoadLevel("game"); 

  }

}
