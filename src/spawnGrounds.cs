/*
 * Keeps the track built ahead of the bike by chaining random ground prefabs from vars.grounds end
 * to end and removing pieces that reach the destroy trigger. Update spawns one piece per frame
 * while fewer than three objects carry the "spawnGrounds" tag. Each spawned piece's children get
 * their passive sprite and, for most tags, a polygon collider.
 */
using UnityEngine;

public class spawnGrounds : MonoBehaviour {


	public GameObject lastGround;
	public GameObject startGround;
	public int randomGround;
	public int spawnedGroundsCount;
	/// <summary>
	/// lastRandom is the grounds index of the piece in lastGround; its groundXPosition sets where
	/// the next piece starts.
	/// </summary>
	public int lastRandom;
	public colliderConroller destroyTrigger;

	public managerVars vars;	

	void OnEnable(){
		vars = Resources.Load<managerVars>("managerVarsContainer");
	}


	// Use this for initialization
	void Start () {
		lastGround = null;
		destroyTrigger = GameObject.Find ("destroyTrigger").GetComponent<colliderConroller> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Only one piece is added per frame, so a shortfall is made up over several frames.
		spawnedGroundsCount = GameObject.FindGameObjectsWithTag ("spawnGrounds").Length;

		if(spawnedGroundsCount<3){
			spawnGround ();
		}

		if(destroyTrigger.trig){
			Destroy (destroyTrigger.trig.gameObject);
		}
	}

	//	-------------------
	//	-----FONTSİYONLAR-----
	//	-------------------

	void spawnGround(){
		randomGround = Random.Range (0, vars.grounds.Length);
		if(lastGround!=null){
			// The offset comes from the previous piece, so lastRandom is updated only after this
			// line. For example, with the last piece at x = 20 and its groundXPosition at 15, the
			// new piece goes at x = 35.
			lastGround = (GameObject)Instantiate (vars.grounds[randomGround].groundPrefab,new Vector3(lastGround.transform.position.x+vars.grounds[lastRandom].groundXPosition,0,0),Quaternion.identity);
			lastRandom = randomGround;
			foreach (Transform child in lastGround.transform) {
				otoCollider (child);
			}
		}else{
			lastGround = (GameObject)Instantiate (vars.grounds[randomGround].groundPrefab,new Vector3(0,0,0),Quaternion.identity);
			lastRandom = randomGround;
			foreach (Transform child in lastGround.transform) {
				otoCollider (child);
			}
		}
	}
	void otoCollider(Transform ground){
		if(ground.tag=="ground1"){
			ground.GetComponent<SpriteRenderer> ().sprite = vars.ground1SpritePassive;
		}else if(ground.tag=="ground2"){
			ground.GetComponent<SpriteRenderer> ().sprite = vars.ground2SpritePassive;
		}else if(ground.tag=="ground3"){
			ground.GetComponent<SpriteRenderer> ().sprite = vars.ground3SpritePassive;
		}else if(ground.tag=="ground4"){
			// ground4 pieces get a sprite and a collider on each of their children instead of on
			// themselves. ground3 gets its sprite but no collider, and every other tag, including
			// unknown ones, gets a collider on the piece itself.
			foreach (Transform child2 in ground.transform) {
				child2.GetComponent<SpriteRenderer> ().sprite = vars.ground4SpritePassive;
				child2.gameObject.AddComponent<DigitalRuby.AdvancedPolygonCollider.AdvancedPolygonCollider> ();
			}
		}
		if(ground.tag!="ground4"&&ground.tag!="ground3"){
			ground.gameObject.AddComponent<DigitalRuby.AdvancedPolygonCollider.AdvancedPolygonCollider> ();
		}
	}
}
