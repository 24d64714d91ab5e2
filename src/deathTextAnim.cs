/*
 * Fades out the first child's TextMesh two seconds after Start, using the death text colour from
 * the managerVars asset loaded in OnEnable.
 */
using UnityEngine;
using System.Collections;

public class deathTextAnim : MonoBehaviour {

    public float alpha;

    public GameObject deathText;

    public bool startAnim;
    public managerVars vars;

    void OnEnable()
    {
        vars = Resources.Load("managerVarsContainer") as managerVars;
    }
    // Use this for initialization
    void Start () {
        alpha = 1f;
        startAnim = false;
        deathText =gameObject.transform.GetChild(0).gameObject;
        StartCoroutine(alphaAnimation());
    }
	
	// Update is called once per frame
	void Update () {
        if (startAnim)
        {
            
            // Alpha falls by 2 per second, so it reaches 0 after about half a second, and it keeps
            // decreasing after that.
            alpha -= Time.deltaTime * 2;
   

            // The stored channels are divided by 255 to fit Unity's 0 to 1 Color range.
            deathText.GetComponent<TextMesh>().color = new Color(   vars.deathTextColor.r / 255f,  vars.deathTextColor.g / 255f,  vars.deathTextColor.b / 255f, alpha);

        }
    }


    IEnumerator alphaAnimation()
    {
        yield return new WaitForSeconds(2f);
        startAnim = true;

    }
}
