/*
 * Shows the configured star sprite and its text child, waits one second, then fades both out while
 * drifting the object up and right, and finally destroys it.
 */
using UnityEngine;
using System.Collections;

public class starAnimation : MonoBehaviour {

    public GameObject starImg;

    public GameObject flipText;
    public float alpha;

    public bool starAnim;
    public managerVars vars;

    void OnEnable()
    {
        vars = Resources.Load("managerVarsContainer") as managerVars;
    }
    // Use this for initialization
    void Start () {
        starImg = gameObject.transform.GetChild(0).gameObject;
        flipText = gameObject.transform.GetChild(1).gameObject;
        alpha = 1f;

        starAnim = false;
        starImg.GetComponent<SpriteRenderer>().sprite = vars.starImg;
        StartCoroutine(startAnima());
    }
	
	// Update is called once per frame
	void Update () {
        if (starAnim)
        {
            // At 2 per second, alpha reaches 0 about half a second into the fade.
            alpha -= Time.deltaTime * 2;
            starImg.GetComponent<SpriteRenderer>().color =new Color(1, 1, 1, alpha);
            flipText.GetComponent<TextMesh>().color = new Color(vars.newCoinTextColor.r / 255f,  vars.newCoinTextColor.g / 255f,  vars.newCoinTextColor.b / 255f,alpha);
           
           
            // The target is always 2 units up and right of the current spot, so the object drifts
            // diagonally at 3 units per second.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x+2, transform.position.y+2), 3f * Time.deltaTime);
            // Runs on every animating frame; the object goes about one second after the fade
            // begins.
            Destroy(this.gameObject, 1f);
        }


      




    }
   IEnumerator startAnima()
    {
        yield return new WaitForSeconds(1);
        starAnim = true;

    }


}
