/*
 * Handles the hero's contacts according to the other collider's tag. Hazards (dirka, banan, zabor,
 * pulya) call heroSC.startOver and set gameOver, unless the Animator bool "gaz" or, for bullets,
 * heroSC.bronik protects the hero. Pickups set a heroSC flag, zero its timer and move the pickup
 * to its moveObl LeftB x and z. Counters kept on VRS call lidersSCR methods when they reach exact
 * thresholds. A teleport starts a fade of FONW, which FonWON runs from Update.
 */
using UnityEngine;

public class Colayding : MonoBehaviour {
	public bool sborFilter;
	/// <summary>
	/// While true, further coin contacts don't add to coinsSumm; it is set here when a coin is
	/// counted and cleared by CoinsCol.DestroySelf.
	/// </summary>
	public bool sborCoins;



	public AudioSource AUS;
	public AudioClip ZvukCoins;
	private VRS_C VRS;
	// Use this for initialization
	void Start () {
		AUS = GameObject.Find ("Main Camera").GetComponent<menuGUI> ().CamAUDIO [1];
		VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();
		// Camera.main returns the camera tagged MainCamera; LDS is read from it for the
		// achievement calls below.
		cam = Camera.main;
		LDS = cam.GetComponent<lidersSCR> ();
	}
	
	// Update is called once per frame
	void Update () {
		FonWON ();
	}


	void OnTriggerEnter2D(Collider2D other) {
		
		// A hole kills the hero only outside gaz mode, and the hole's Animator is given
		// VRS.skinNumer as numberSkin.
		if (other.tag == "dirka" && GetComponent<Animator> ().GetBool ("gaz")==false) {
			GetComponent<heroSC> ().startOver ();
			GetComponent<heroSC> ().gameOver = true;
			other.GetComponent<Animator> ().SetBool ("dirkDead", true);
			other.GetComponent<Animator> ().SetInteger ("numberSkin", VRS.skinNumer);
			GetComponent<SpriteRenderer> ().enabled = false;
		}


		if (other.tag == "banan" && GetComponent<Animator> ().GetBool ("gaz")==false) {

			GetComponent<heroSC> ().startOver ();
			GetComponent<heroSC> ().gameOver = true;
			other.GetComponent<Animator> ().SetBool ("EventColl", true);
			GetComponent<Animator> ().SetBool ("dead_", true);
		}

		if (other.tag == "zabor") {
			if (GetComponent<Animator> ().GetBool ("gaz")==false) {
				GetComponent<heroSC> ().startOver ();
				GetComponent<heroSC> ().gameOver = true;
				other.GetComponent<Animator> ().SetBool ("zaborEve", true);
				GetComponent<Animator> ().SetBool ("dead_", true);
			}else{
				other.GetComponent<Animator> ().SetBool ("zaborEve", true);
			}
		}
		// Bullets kill unless bronik is set, in which case the bullet's own sound plays instead;
		// either way the bullet is hidden, and it is destroyed only when its AudioSource is not
		// playing.
		if (other.tag == "pulya") {
			if (GetComponent<heroSC> ().bronik == false) {
				GetComponent<heroSC> ().startOver ();
				GetComponent<heroSC> ().gameOver = true;
				other.GetComponent<Animator> ().Stop ();
				GetComponent<Animator> ().SetBool ("dead_", true);
			} else {  
				other.GetComponent<AudioSource> ().Play ();
			}
			other.GetComponent<SpriteRenderer> ().enabled = false;
			if (other.GetComponent<AudioSource> ().isPlaying == false){
				Destroy (other.gameObject);
			}
		}

		if (other.tag == "coins") {   
			GetComponent<Animator> ().SetBool ("Coins", true);
			other.GetComponent<Animator> ().SetBool ("destroy", true);
			// The coin is placed 1.4 units ahead of the hero on x while its destroy animation
			// runs.
			other.transform.position = new Vector3(transform.position.x+1.4f,other.transform.position.y,other.transform.position.z);
			if (sborCoins == false) {
				GetComponent<heroSC> ().coinsSumm++;
				sborCoins = true;
				// These thresholds use ==, so each lidersSCR call fires only on the increment that
				// lands exactly on 100000, 500000 or 1000000.
				if (GetComponent<heroSC> ().coinsSumm == 100000) {
					LDS.Coins1 ();
				}
				if (GetComponent<heroSC> ().coinsSumm == 500000) {
					LDS.Coins2 ();
				}
				if (GetComponent<heroSC> ().coinsSumm == 1000000) {
					LDS.Coins3 ();
				}
			}
			if (VRS.SingleEnam == true) {
				if (other.GetComponent<AudioSource> ().isPlaying == false) {
					other.GetComponent<AudioSource> ().Play ();
				}
			}
		}

		if (other.tag == "BATFLY") {   
			// The ColHero bool marks a bat as already hit, so each bat calls CreaterMeshok and
			// adds to sumBat once.
			if (other.GetComponent<Animator> ().GetBool ("ColHero") == false) {
				other.GetComponent<Animator> ().SetBool ("ColHero", true);
				other.GetComponent<moveObl> ().CreaterMeshok ();	
				VRS.sumBat++;
				if (VRS.sumBat == 1000) {
					LDS.Bat1000 ();
				}
			}
		}
		if (other.tag == "magnet") {   
			GetComponent<Animator> ().SetBool ("magnit", true);
			GetComponent<heroSC> ().magnitSC = true;
			// Zeroing magnetoTekTime restarts the magnet period each time a magnet is touched.
			GetComponent<heroSC> ().magnetoTekTime = 0;
			other.transform.position = new Vector3 (other.GetComponent<moveObl> ().LeftB.transform.position.x, other.transform.position.y, other.GetComponent<moveObl> ().LeftB.transform.position.z);
		}
		if (other.tag == "gazz") {    
			GetComponent<Animator> ().SetBool ("gaz", true);
			GetComponent<heroSC> ().gazSC = true;
			GetComponent<heroSC> ().GazTekTime = 0;
			other.transform.position = new Vector3 (other.GetComponent<moveObl> ().LeftB.transform.position.x, other.transform.position.y, other.GetComponent<moveObl> ().LeftB.transform.position.z);
			GameObject.Find("speedUpPreff").SetActive(true);
			VRS.sumOgneGo++;
			if (VRS.sumOgneGo == 100) {
				LDS.OgneGoOpen ();  
			}
		}
		if (other.tag == "bronik") {    
			Debug.Log ("NAmecollBron = " + other.name);
			GetComponent<heroSC> ().bronik = true;
			GetComponent<heroSC> ().BronikTekTime = 0;
			other.transform.position = new Vector3 (other.GetComponent<moveObl> ().LeftB.transform.position.x, other.transform.position.y, other.GetComponent<moveObl> ().LeftB.transform.position.z);
		}
		if (other.tag == "timerP") {    
			GetComponent<heroSC> ().timerPP = true;
			GetComponent<heroSC> ().TimerPPTekTime = 0;
			other.transform.position = new Vector3 (other.GetComponent<moveObl> ().LeftB.transform.position.x, other.transform.position.y, other.GetComponent<moveObl> ().LeftB.transform.position.z);
		}


		if (other.tag == "Cat"){
			VRS.sumCat++;
			if (VRS.sumCat == 100) {
				LDS.Cats100f ();
			}
			other.GetComponent<Animator> ().SetBool ("go", true);
			if (VRS.SingleEnam == true) {
				other.GetComponent<AudioSource> ().Play ();
			}
		}

		if (other.tag == "teleport") {   
			VRS.sumTeleport++;
			if (VRS.sumTeleport == 50) {
				LDS.teleportOpen ();
			}
			Debug.Log ("NAmecollBron = " + other.name);
			// Each teleport flips wester, so two teleports bring it back to its first value, and
			// it sets fonWEN to start the FONW fade.
			if (GetComponent<heroSC> ().wester == false) {
				GetComponent<heroSC> ().wester = true;
			} else {
				GetComponent<heroSC> ().wester = false;
			}
			other.transform.position = new Vector3 (other.GetComponent<moveObl> ().LeftB.transform.position.x, other.transform.position.y, other.GetComponent<moveObl> ().LeftB.transform.position.z);
			fonWEN = true;

		}
	}

	void OnTriggerExit2D(Collider2D other) {

	}

	void OnTriggerStay2D(Collider2D other) {
		// While over a hole and not in gaz mode, the hero's x is held at the hole's x.
		if (other.tag == "dirka" && GetComponent<Animator> ().GetBool ("gaz")==false) {
			transform.position = new Vector3 (other.transform.position.x, transform.position.y, transform.position.z);
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.collider.tag=="ground") {
			GetComponent<heroSC> ().pikUP = false;
		}
	}
	/// <summary>
	/// fonWEN starts the fade, fonT accumulates its elapsed seconds and fonMax is the fade length.
	/// </summary>
	bool fonWEN;
	float fonT=0;
	public float fonMax=1;
	public GameObject FONW;
	void FonWON(){
		if (fonWEN == true) {
			if (FONW.GetComponent <SpriteRenderer>().enabled == false) {
				FONW.GetComponent <SpriteRenderer>().enabled = true;
			}
			if (fonT < fonMax) {
				fonT += 1 * Time.deltaTime;
				// Alpha drops by the cumulative fonT each frame, so the fade speeds up: at 60 fps
				// alpha goes from 1 to 0.983 to 0.95 over the first two frames.
				FONW.GetComponent <SpriteRenderer>().color=new Color(FONW.GetComponent <SpriteRenderer>().color.r, FONW.GetComponent <SpriteRenderer>().color.g, FONW.GetComponent <SpriteRenderer>().color.b, FONW.GetComponent <SpriteRenderer>().color.a-fonT);
			} else {
				// After fonMax seconds the sprite is hidden and its alpha is reset to 1, so the
				// next teleport starts from full opacity.
				fonWEN = false;
				fonT = 0;
				FONW.GetComponent <SpriteRenderer>().enabled = false;
				FONW.GetComponent <SpriteRenderer>().color=new Color(FONW.GetComponent <SpriteRenderer>().color.r, FONW.GetComponent <SpriteRenderer>().color.g, FONW.GetComponent <SpriteRenderer>().color.b, 1);
			}
		}
	}
	lidersSCR LDS;
	Camera cam;
}
