/*
 * Drives a pursuer that reacts to the hero's state. Each Update it pins its rotation and backs off
 * or returns on x depending on the hero's gaz boost. It counts toward a shot and fires bullet
 * prefabs, and it switches its Animator to GameOver when the hero stops. It then either jumps
 * after touching a dirka, banan or zabor, or sways slightly around its start x.
 */
using UnityEngine;

public class CopPulya : MonoBehaviour {

	public GameObject HERO;
	public GameObject Pulya;
	public float speedPulya;
	public float tekTime=0f;
	public float timeShot=5f;
	public Vector3 positionGun;
	private Vector3 posG;
	public bool pikUP;
	public bool jumpTAP;
	public float Gravitation;

	public float YP;

	public float ALTJ;
	public float speedUp;
	public float posPilx;
	public float posPily;

	public bool animPil=false;

	private VRS_C VRS;
	private AudioClip zvuk;

	private float startX;
	private bool goMin=false;
	private bool goMax=true;

	private Quaternion rotCop;

	// Use this for initialization
	void Start () {
		// YP is the start height that JUMP treats as landed, and startX is the centre of the sway
		// in motanie.
		YP = transform.position.y;
		startX = transform.position.x;
		VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();
		rotCop = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.rotation != rotCop) {
			transform.rotation=	rotCop;
		}
		// During the gaz boost, until GazTekTime comes within 2 of timeActiveGaz, the cop retreats
		// at 4 units/s down to x -15; after that it returns at 3 units/s to -6.61.
		if (HERO.GetComponent<heroSC> ().GazTekTime < HERO.GetComponent<heroSC> ().timeActiveGaz - 2 && HERO.GetComponent<heroSC> ().gazSC == true) {
			if(transform.position.x > -15){
				transform.position = new Vector3 (transform.position.x - 4 * Time.deltaTime, transform.position.y, transform.position.z);
			}
		} else {
			if (transform.position.x < -6.61) {
				transform.position = new Vector3 (transform.position.x + 3 * Time.deltaTime, transform.position.y, transform.position.z);
			}
		}
		if (HERO.GetComponent<heroSC> ().moveGo == true) {
			if (tekTime < timeShot) {
				// The timer grows at a tenth of real time, so the first timeShot of 5 takes 50
				// seconds, and later random values of 0.4–0.9 give 4–9 seconds between shots.
				tekTime += 0.1f * Time.deltaTime;
			} else {
				if (HERO.GetComponent<heroSC> ().gazSC == false) {
					// Shooting waits until the boost is off and the cop is back at x -6.61 or
					// beyond; otherwise the timer restarts.
					if (transform.position.x >= -6.61) {
						ShotPulya ();
					} else {
						tekTime = 0;
					}
				} else{
					tekTime = 0;
				}
			}
			if (HERO.GetComponent<heroSC> ().selfPAUSE != 0 && tag == "COP") {
				GetComponent<Animator> ().SetBool ("GameOver", false);
			}
			animationCop ();
		} else {
			// Setting selfPAUSE to 1 makes the selfPAUSE == 0 branch below skip on later frames.
			if(HERO.GetComponent<heroSC> ().gameOver == true && tag == "COP"){
				GetComponent<Animator> ().SetBool ("GameOver", true);
				HERO.GetComponent<heroSC> ().selfPAUSE = 1;
			}
			if (HERO.GetComponent<heroSC> ().selfPAUSE == 0 && tag == "COP") {
				GetComponent<Animator> ().SetBool ("GameOver", true);
				if (HERO.GetComponent<heroSC> ().gameOver == true) {
					if (GameObject.Find ("Main Camera")) {
						GameObject.Find ("Main Camera").GetComponent<menuGUI> ().restart = true;
					}
					HERO.GetComponent<heroSC> ().selfPAUSE = 1;
				}
			}
		}
		if (jumpTAP == true) {
			if (animPil == false) {
				// PilkaCop runs once per jump, because animPil blocks it until the jump ends.
				PilkaCop ();
				animPil = true;
			}
			JUMP (ALTJ, speedUp);
		} else {
			motanie ();
		}
	}
		
	void motanie(){
		if (HERO.GetComponent<heroSC> ().moveGo == true) {
			float maxPOS = startX + 0.1f;
			float minPos = startX - 0.1f;
			float Curpos = transform.position.x;
			if (goMax == true) {
				// goMax and goMin alternate, moving the cop at 1 unit/s between startX - 0.1 and
				// startX + 0.1.
				if (Curpos < maxPOS) {
					transform.position = new Vector3 (transform.position.x + 1 * Time.deltaTime, transform.position.y, transform.position.z);
				} else {
					goMax = false;
					goMin = true;
				}
			}
			if (goMin == true) {
				if (Curpos > minPos) {
					transform.position = new Vector3 (transform.position.x - 1 * Time.deltaTime, transform.position.y, transform.position.z);
				} else {
					goMax = true;
					goMin = false;
				}
			}
		}
	}


	void ShotPulya(){
		if (VRS) {
			if (VRS.SingleEnam == true) {
				zvuk = (AudioClip)Resources.Load ("Shoot_05");
				GetComponent<AudioSource> ().clip = zvuk;
				GetComponent<AudioSource> ().Play ();
			}
			// positionGun is an offset from the cop's position, and the new bullet gets speedPulya
			// and a reference to itself.
			posG = positionGun + transform.position;
			GameObject newPul = (GameObject)Instantiate (Pulya, posG, transform.rotation);
			newPul.GetComponent<pulya> ().speedMove = speedPulya;
			newPul.GetComponent<pulya> ().SELF=newPul;
			tekTime = 0f;
			timeShot = Random.Range (0.4f, 0.9f);
			posG = new Vector3 (0, 0, 0);
		}
	}

	/// <summary>
	/// Force is applied once, while pikUP is false. The jump ends on landing on the ground, or
	/// when Y is back at or below the start height YP on a later frame.
	/// </summary>
	void JUMP(float alter, float speedJump){
		if (pikUP == false) {
			GetComponent<Rigidbody2D>().AddForce(transform.up*speedUp);
			pikUP = true;
		} 
		else {
			if (transform.position.y <= YP) {
				pikUP = false;
				jumpTAP=false;
				animPil = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "dirka") {
			jumpTAP=true;
		}
		if (other.tag == "banan") {
			Debug.Log ("NAmecollр COP = " + other.name);
			jumpTAP=true;
		}
		if (other.tag == "zabor") {
			Debug.Log ("NAmecoll = " + other.name);
			jumpTAP=true;
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.collider.tag=="ground") {
			pikUP = false;
			jumpTAP = false;
			animPil = false;
		}
	}

	void PilkaCop(){
		// Uses the first object tagged pilCop and places it at posPilx, posPily from the cop.
		GameObject.FindWithTag ("pilCop").transform.position = new Vector3 (transform.position.x+posPilx, transform.position.y+posPily, transform.position.z);
		GameObject.FindWithTag ("pilCop").GetComponent<Animator> ().SetBool ("pilka",true);
	}

	void animationCop(){
		GetComponent<Animator> ().SetBool ("CopUP", pikUP);
	}
}
