/*
 * Pulses this object's scale while the hero waits to start. When heroSC.moveGo becomes true, it
 * hides the sprite, sets the cop's CopGO animator flag and, if VRS.SingleEnam is set, plays the
 * "go" clip once.
 */
using UnityEngine;

public class startR : MonoBehaviour {
	public GameObject HERO;
	public heroSC HEROsc;
	GameObject Cop;

	int sumSCL;
	bool rostT=true;

	bool startM;

	AudioClip zvuk;
	VRS_C VRS;

	//Пауза запуска
	public float timePause=3.0f;

	void Start () {
		VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();

		HERO = GameObject.Find ("hero");
		HEROsc = HERO.GetComponent<heroSC> ();

		Cop = GameObject.Find ("cop");

		// Keeps the screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update () {
		if (HEROsc.moveGo) {
			GetComponent<SpriteRenderer> ().enabled = false;
			Cop.GetComponent<Animator> ().SetBool ("CopGO", true);
			if (!startM) {
				if (VRS.SingleEnam) {
					zvuk = (AudioClip)Resources.Load ("go");   
					GetComponent<AudioSource> ().clip = zvuk;
					GetComponent<AudioSource> ().Play ();
				}
				startM = true;
			}
		} else {
			if (!HEROsc.gameOver) {
				// The sprite is shown again only when heroSC.selfPAUSE equals 1.
				if (HEROsc.selfPAUSE == 1) {
					GetComponent<SpriteRenderer> ().enabled = true;
				}
				// sumSCL counts frames, not time: the scale grows for 26 frames until the count
				// passes 25, then shrinks until the count drops below -1.
				if (rostT) {
					scaleTimet (true);
					if (sumSCL > 25) {
						rostT = false;
					}
				} else {
					scaleTimet (false);
					if (sumSCL < -1) {
						rostT = true;
					}
				}
			}
		}
	}

	void scaleTimet(bool rost){
		if (rost) {
			transform.localScale = new Vector3 (transform.localScale.x+0.1f*Time.deltaTime, transform.localScale.y+0.1f*Time.deltaTime, transform.localScale.z+0.1f*Time.deltaTime);
			sumSCL++;
		} else {
			transform.localScale = new Vector3 (transform.localScale.x-0.1f*Time.deltaTime, transform.localScale.y-0.1f*Time.deltaTime, transform.localScale.z-0.1f*Time.deltaTime);
			sumSCL--;
		}
	}
}
