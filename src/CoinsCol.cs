/*
 * Coin behaviour: each frame, when the hero found by name is within 5 units and the hero's
 * magnitSC flag is set, the coin steers toward the hero. Touching a dirka removes it, and
 * DestroySelf also clears the hero's sborCoins flag.
 */
using UnityEngine;

public class CoinsCol : MonoBehaviour {
	public GameObject HeroObj;

	private VRS_C VRS;
	// Use this for initialization
	void Start () {
		HeroObj = GameObject.Find ("hero");
		VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();
	}
	
	// Update is called once per frame
	void Update () {
		moveToMagneto ();
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "dirka") {
			Destroy (this.gameObject);
			this.GetComponent<SpriteRenderer> ().enabled=false;
		}
	}

	public void DestroySelf(){
		// Clearing sborCoins lets Colayding count the next coin it touches.
		HeroObj.GetComponent<Colayding> ().sborCoins = false;
		Destroy (this.gameObject);
	}

	void moveToMagneto(){
		
		if (Vector3.Distance (HeroObj.transform.position, transform.position) < 5) {
			float Xpos = transform.position.x;
			float Yposi = transform.position.y;
			float Zpos = transform.position.z;
			if (GetComponent<moveObl>().HERO.GetComponent<heroSC> ().magnitSC) {
				float YposHERO=GetComponent<moveObl>().HERO.transform.position.y-transform.position.y;
				float XposHERO=GetComponent<moveObl>().HERO.transform.position.x-transform.position.x;
				float SLYP=1f;
				float SLXP=1f;

				// Only one axis gets the difference as its speed factor, e.g. a hero 3 above and 1
				// to the right gives SLXP 2 and SLYP 1.
				if (YposHERO > XposHERO) {
					SLXP = YposHERO - XposHERO;
				}
				if (YposHERO < XposHERO) {
					SLYP = XposHERO - YposHERO;
				}

					if (SLXP < 0) {
						SLXP *= -1;
					}

					if (SLYP < 0) {
						SLYP *= -1;
					}
				if (GetComponent<moveObl>().HERO.transform.position.y-0.3f<transform.position.y) {
					Yposi-=11*SLYP*Time.deltaTime;
				}
				if (GetComponent<moveObl>().HERO.transform.position.y+0.3f>transform.position.y) {
					Yposi+=11*SLYP*Time.deltaTime;
				}
				// Within 0.3 of the hero on x, both branches fire and leave a net drift of 2*SLXP
				// per second, while on y the two 11s cancel.
				if (HeroObj.transform.position.x - 0.3f <= transform.position.x) {
					Xpos-=11*SLXP*Time.deltaTime;
				}
				if (HeroObj.transform.position.x + 0.3f> transform.position.x) {
					Xpos+=13*SLXP*Time.deltaTime;
				}

				transform.position = new Vector3 (Xpos, Yposi, Zpos);
			}
		}

	}


}
