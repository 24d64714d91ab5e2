/*
 * Drives a tap-controlled bike, turns landings into score and stars, and runs the crash sequence.
 * Unity calls OnEnable first to load the shared managerVars asset, then Start, which finds the
 * bike parts, applies the selected skin and freezes the body until the first press. Each Update
 * applies torque from the accelerate and brake flags set by the UI press and release methods, and
 * counts airborne ticks in currentRotPos. A landing on both wheels starts changeGroundSprite, and
 * a body hit or any trigger contact starts deathActions. The deathState flag lets only one crash
 * sequence take effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bikeController : MonoBehaviour {

	//COMPONENTS
	public GameObject bikeBody;
	public GameObject frontWheel;
	public GameObject backWheel;
	public GameObject bikePrefab;
	public GameObject starAnimation;
	public GameObject deathTextAnimation;
	/// <summary>
	/// gameStart stays false until the first accelerate or brake press, and goes false again on a
	/// crash, which stops all input handling in Update.
	/// </summary>
	public bool gameStart,aclerateActive,breakActive;
	public bool deathState;
	public colliderConroller frontWheelColl;
	public colliderConroller backWheelColl;
	public colliderConroller bikeBodyColl;
	public Sprite ground1Active,ground2Active,ground3Active,ground4Active;
	public Sprite ground1Passive,ground2Passive,ground3Passive,ground4Passive;
	public WheelJoint2D[] wheeljoints;
	//VARIABLES
	public int score,selectedBikeIndex;
	/// <summary>
	/// currentRotPos is an airborne tick counter rather than a measured angle; it is turned into
	/// stars on landing and then reset.
	/// </summary>
	public float currentRotPos,bikeTimer;
	public Vector3 bikeBodyRot;
	//SCRİPT VARİABLES
	public managerVars vars;
	//AUDIO
	public AudioSource speaker1;
	public AudioSource speaker2;
	public AudioSource motorSpeaker;

	void OnEnable(){
		vars = Resources.Load<managerVars>("managerVarsContainer");
	}


	// Use this for initialization
	void Start () {
		// A stored index past the end of vars.bikes makes startSettings throw.
		selectedBikeIndex = PlayerPrefs.GetInt ("selectedItem");
		// Must run before startSettings, which reads the sprite renderers and rigidbody of the
		// parts found here.
		findGameObjects ();
		startSettings ();
		updateStars ("write", 0);
		bikeTimer = 0;
	}
	// Update is called once per frame
	void Update () {

		bikeBodyRot = bikeBody.transform.localEulerAngles;

		if(gameStart){
			if(aclerateActive){
				// While a pedal is held, pitch rises by 2 per second until it reaches about 3.
				if(motorSpeaker.pitch<3){

					motorSpeaker.pitch+=Time.deltaTime*2;
				}
				// A non-null coll on a wheel's collider controller is treated as ground contact;
				// one wheel down is enough to drive.
				if(frontWheelColl.coll!=null||backWheelColl.coll!=null){   //EĞER HERHANGİ BİR TEKERLEK YEDEYSE
					dirtParticle ("play");
					// The same frame-scaled torque goes to both wheels, so with either wheel
					// grounded the bike keeps both wheels powered.
					backWheel.GetComponent<Rigidbody2D> ().AddTorque ((-132f)*Time.deltaTime);
					frontWheel.GetComponent<Rigidbody2D> ().AddTorque ((-132f)*Time.deltaTime);
				}else if(backWheelColl.coll==null&&frontWheelColl.coll==null){ 
					// In the air, currentRotPos gains 8 whenever at least 0.01 s has built up. As
					// the timer resets each time, this happens at most once per frame, so the rate
					// follows the frame rate. For example, 25 airborne frames give 200, which is 1
					// star on landing.
					bikeTimer += Time.deltaTime;
					if (bikeTimer >= 0.01f) {
						currentRotPos += 8;
						bikeTimer = 0;
					}
				}
			}else if(breakActive){
				if(motorSpeaker.pitch<3){

					motorSpeaker.pitch+=Time.deltaTime*2;
				}
				if(backWheelColl.coll!=null||frontWheelColl.coll!=null){     //EĞER HERHANGİ BİR TEKERLEK YERDEYSE
					dirtParticle ("play");
					// Braking torque has the opposite sign to accelerating torque and is much
					// smaller.
					backWheel.GetComponent<Rigidbody2D> ().AddTorque ((30)*Time.deltaTime);
					frontWheel.GetComponent<Rigidbody2D> ().AddTorque ((30)*Time.deltaTime);
				}else if(backWheelColl.coll==null&&frontWheelColl.coll==null){		//EĞER MOTOR BOŞLUĞA DÜŞTÜYSE
					bikeTimer += Time.deltaTime;
					if (bikeTimer >= 0.01f) {
						currentRotPos += 6;
						bikeTimer = 0;
					}
					//OTOMATİK GERİ DÖNÜŞ ÜRETECEK YENİ KODLAR
					bikeBody.GetComponent<Rigidbody2D>().AddTorque(-0.5f);
					bikeBody.GetComponent<Rigidbody2D>().angularVelocity = 100;
				}
			}else{
				// With no pedal held, pitch falls by 3 per second toward about 1.
				if(motorSpeaker.pitch>1){

					motorSpeaker.pitch-=Time.deltaTime*3;
				}
			}
			if(backWheelColl.coll==null){
				Debug.Log (backWheel.GetComponent<Rigidbody2D> ().angularVelocity);
			}
			if(frontWheelColl.coll==null){
				Debug.Log (frontWheel.GetComponent<Rigidbody2D> ().angularVelocity);
			}
			if(backWheelColl.coll==null&&frontWheelColl.coll==null){		//EĞER MOTOR BOŞLUĞA DÜŞTÜYSE
				// Both wheels are given a fixed small spin and the body's gravity scale is raised
				// while airborne. The gravity scale is never set back in the code shown.
				backWheel.GetComponent<Rigidbody2D> ().angularVelocity = 0.5f;
				frontWheel.GetComponent<Rigidbody2D> ().angularVelocity = 0.5f;
				bikeBody.GetComponent<Rigidbody2D>().gravityScale=2;
			}
		}
		if(backWheelColl.coll!=null&&frontWheelColl.coll!=null){		//EĞER İKİ TEKERLEK DE YERDEYSE
			if(gameStart){
				// This runs on every frame both wheels touch. Only the first run on a ground piece
				// scores, because changeGroundSprite retags that piece to "oldGround", which
				// matches none of its branches.
				StartCoroutine (changeGroundSprite (backWheelColl.coll));
			}
		}



		// The body check does not test gameStart, so deathActions may be started on many frames;
		// the deathState guard inside it lets only the first one act.
		if(bikeBodyColl.coll!=null){					//EĞER MOTOR BİR ENGELE ÇARPARSA
			gameStart = false;
			Debug.Log ("1111111");
			StartCoroutine(deathActions());
		}

		if(gameStart){				//EĞER OYUN BAŞLADIYSA
			if(bikeBodyColl.trig!=null||frontWheelColl.trig!=null||backWheelColl.trig!=null){
				gameStart = false;
				Debug.Log ("2222222");
				StartCoroutine(deathActions());
			}
		}


		//ÖLÜRKEN MOTOR HAFIZASINI YOK ET
		if(bikeBodyColl.trig!=null){
			bikeBody.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
			bikeBody.GetComponent<Rigidbody2D>().angularVelocity = 0;
		}
		if(frontWheelColl.trig!=null){
			frontWheelColl.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
			frontWheelColl.GetComponent<Rigidbody2D>().angularVelocity = 0;
		}
		if(backWheelColl.trig!=null){
			backWheel.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
			backWheel.GetComponent<Rigidbody2D>().angularVelocity = 0;
		}
	}



	//	-------------------
	//	-----FONTSİYONLAR-----
	//	-------------------

	void findGameObjects(){			//OYUN BAŞLAMADAN ÖNCE INPUTLARI SEÇ
		bikeBody = GameObject.FindGameObjectWithTag ("bikeBody");
		wheeljoints = bikeBody.GetComponents<WheelJoint2D> ();
		backWheel = GameObject.FindGameObjectWithTag ("backWheel");
		frontWheel = GameObject.FindGameObjectWithTag ("frontWheel");
		bikeBodyColl = bikeBody.GetComponent<colliderConroller> ();
		frontWheelColl = frontWheel.GetComponent<colliderConroller> ();
		backWheelColl = backWheel.GetComponent<colliderConroller> ();
	}
	void startSettings(){
		bikeBody.GetComponent<SpriteRenderer> ().sprite = vars.bikes [selectedBikeIndex].bikeBodySprite;
		frontWheel.GetComponent<SpriteRenderer> ().sprite = vars.bikes [selectedBikeIndex].bikeWhellSprite;
		backWheel.GetComponent<SpriteRenderer> ().sprite = vars.bikes [selectedBikeIndex].bikeWhellSprite;
		// The body stays fixed in X until the first press clears this constraint. deathState
		// starts true so that one crash sequence can run.
		bikeBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
		gameStart = false;
		aclerateActive = false;
		breakActive = false;
		score = 0;
		deathState = true;
	}
	public void acleratingDown(){
		// The first press of either pedal also starts the game and hides the hints.
		if(!gameStart){
			bikeBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			aclerateActive = true;
			gameStart = true;
			Camera.main.GetComponent<UI> ().hideGameHints ();
		}else{
			aclerateActive = true;
		}
	}
	public void acleratingUp(){
		aclerateActive = false;
		dirtParticle ("stop");
		// Releasing a pedal stops the body's spin at once.
		bikeBody.GetComponent<Rigidbody2D>().angularVelocity = 0;
	}
	public void breakingDown(){
		if(!gameStart){
			bikeBody.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			breakActive = true;
			gameStart = true;
			Camera.main.GetComponent<UI> ().hideGameHints ();
		}else{
			breakActive = true;
		}
	}
	public void breakingUp(){
		breakActive = false;
		dirtParticle ("stop");
		bikeBody.GetComponent<Rigidbody2D>().angularVelocity = 0;
	}

	public void restart(){			//AYNI SAHNEYİ RESTART ET
		Application.LoadLevel ("game");
	}
	IEnumerator changeGroundSprite(GameObject ground){
		if(ground.tag=="ground1"){
			backWheelColl.coll.tag = "oldGround";
			updateScore ();
			// Stars are a whole count of 180-unit steps in the airborne counter. For example, 400
			// gives 2 and 170 gives 0, and 0 stars adds nothing in updateStars.
			updateStars ("update", Mathf.FloorToInt (currentRotPos / 180));
			currentRotPos = 0;
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground1SpriteActive;
			// The active sprite flashes for 0.1 s on this ground type and 0.2 s on the others
			// before it returns to the passive sprite.
			yield return new WaitForSeconds (0.1f);
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground1SpritePassive;
		}else if(ground.tag=="ground2"){
			backWheelColl.coll.tag = "oldGround";
			updateScore ();
			updateStars ("update", Mathf.FloorToInt (currentRotPos / 180));
			currentRotPos = 0;
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground2SpriteActive;
			yield return new WaitForSeconds (0.2f);
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground2SpritePassive;
		}else if(ground.tag=="ground3"){
			backWheelColl.coll.tag = "oldGround";
			updateScore ();
			updateStars ("update", Mathf.FloorToInt (currentRotPos / 180));
			currentRotPos = 0;
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground3SpriteActive;
			yield return new WaitForSeconds (0.2f);
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground3SpritePassive;
		}else if(ground.tag=="ground4"){
			backWheelColl.coll.tag = "oldGround";
			updateScore ();
			updateStars ("update", Mathf.FloorToInt (currentRotPos / 180));
			currentRotPos = 0;
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground4SpriteActive;
			yield return new WaitForSeconds (0.2f);
			ground.GetComponent<SpriteRenderer>().sprite=vars.ground4SpritePassive;
		}
	}


	void updateScore(){
		score++;
		GameObject.Find ("inGameScore").GetComponent<Text> ().text = score.ToString();
		// The best score is stored only when it is beaten.
		if(score>PlayerPrefs.GetInt("bestScore")){
			PlayerPrefs.SetInt ("bestScore", score);
			PlayerPrefs.Save ();
		}
		speaker1.PlayOneShot(vars.scoreSound);
	}
	void dirtParticle(string state){
		if(state=="play"){
			// Play is called only when the effect is not already running, because this is invoked
			// every frame while driving.
			if(bikeBody.transform.FindChild("bikeDirt").GetComponent<ParticleSystem>().isPlaying==false){
				bikeBody.transform.FindChild("bikeDirt").GetComponent<ParticleSystem>().Play();
			}
		}else if(state=="stop"){
			bikeBody.transform.FindChild("bikeDirt").GetComponent<ParticleSystem>().Stop();
		}
	}
	/// <summary>
	/// "write" only shows the stored total. "update" adds count to the stored total and spawns a
	/// floating text above and ahead of the bike, using the second text prefix for 2 or more stars.
	/// </summary>
	public void updateStars(string state,int count){
		if(state=="write"){
			GameObject.Find ("totalStars").GetComponent<Text> ().text = PlayerPrefs.GetInt ("totalStars").ToString ();
		}else if(state=="update"){
			if(count!=0){
				PlayerPrefs.SetInt("totalStars",PlayerPrefs.GetInt("totalStars")+count);
				PlayerPrefs.Save ();
				GameObject anim = (GameObject)Instantiate (starAnimation,new Vector3(bikeBody.transform.position.x+1,bikeBody.transform.position.y+2,-1),Quaternion.Euler(0,0,0));
				anim.transform.GetChild (1).GetComponent<TextMesh> ().color = vars.newCoinTextColor;
				if (count >= 2) {
					anim.transform.GetChild (1).GetComponent<TextMesh> ().text = vars.newCoinSecondText + count;
				}else{
					anim.transform.GetChild (1).GetComponent<TextMesh> ().text = vars.newCoinText + count;
				}
				GameObject.Find ("totalStars").GetComponent<Text> ().text = PlayerPrefs.GetInt ("totalStars").ToString ();
				speaker1.PlayOneShot(vars.coinSound);
			}
		}
	}



	IEnumerator deathActions(){						//MOTORUN ÖLÜM ANİMASYONU
		// The 0.1 s wait comes before the deathState check, so every started call waits first and
		// then only the first one acts.
		yield return new WaitForSeconds (0.1f);
		if(deathState){
			deathState = false;
			motorSpeaker.Stop ();
			speaker1.PlayOneShot(vars.crashSound);

			Debug.Log ("Chet");
			int die = PlayerPrefs.GetInt ("CountDie");
			die += 1;
			PlayerPrefs.SetInt ("CountDie", die);

			// A body trigger contact also plays the splash sound.
			if(bikeBodyColl.trig!=null){
				speaker2.PlayOneShot(vars.waterSplashSound);
			}
			// Disabling the first two wheel joints detaches the wheels, so the body must have at
			// least two WheelJoint2D components.
			wheeljoints [0].enabled = false;
			wheeljoints [1].enabled = false;

			GameObject anim = (GameObject)Instantiate (deathTextAnimation,new Vector3(bikeBody.transform.position.x,bikeBody.transform.position.y+2,-1),Quaternion.Euler(0,0,0));
			anim.transform.GetChild (0).GetComponent<TextMesh> ().color = vars.deathTextColor;
			anim.transform.GetChild (0).GetComponent<TextMesh> ().text = vars.deathTexts [Random.Range (0, vars.deathTexts.Length)];

			Camera.main.GetComponent<cameraFollow> ().shakeCamera = true;
			// An interstitial follows every third death unless removeads is 1. For example,
			// CountDie 5 becomes 6, and 6 % 3 == 0 gives an ad after a 1.2 s pause. The game over
			// screen follows either way.
			if(die % 3 ==0 && die!=0 && PlayerPrefs.GetInt("removeads")!=1){
				yield return new WaitForSeconds (1.2f);
				AdmobControl.Instance.showInterstitial();
			}
			Camera.main.GetComponent<UI> ().gameOver ();
		}
	}
}
