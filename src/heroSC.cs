/*
 * Drives the player hero each frame. Update first refreshes the backdrop sprites, locks the
 * rotation, and sets the speed, collider and smoke from the Animator's "gaz" flag. It then reads
 * taps through control while gameOver is false, and runs exactly one of three movement modes: the
 * tap jump, the short second lift, or the idle sideways sway. Power-up timers and the time-scale
 * ramp run last. The flags jumpTAP, jumpUPDouble, pikUP and numClicks are set by control and
 * cleared by JUMP and jump2. Start must run first, because every later step uses the VRS_C it
 * finds.
 */
using UnityEngine;

public class heroSC : MonoBehaviour
{

		public float selfSpeed = 1f;
		public float selfSpeedTimering = 1f;
		public float selfPAUSE = 1f;
		public float koefSpeed = 1f;

		public bool wester;
		public Sprite sityFONBCK;
		public Sprite westFOMBCK;
		public Sprite sityNEBOBCK;
		public Sprite westNEBOBCK;

		public int coinsSumm;
		public float bestMetr;

		public float YP;
		public float XP;
		/// <summary>
		/// Extra height the second lift adds above the y where its tap happened; control stores
		/// that target in ddYY.
		/// </summary>
		public float Ydoub = 0.2f;
		public bool pikUP;
		public bool jumpTAP;
		public bool jumpUPDouble;
		public int numClicks;
		public float ddYY;
		public float ALTJ;

		public float speedUp;
		public float speedUp2;
		public float Gravitation;
	
		public bool moveGo;

		public Sprite HeroIdle;
		public Sprite HeroGo;
		public Sprite HeroDie;
		public bool gameOver;

		/// <summary>
		/// Length in seconds of the magnet effect; the armour and gas effects use their own fields
		/// below.
		/// </summary>
		public float timeActive = 12f;
		public float timeActiveGaz = 12f;
		public float timeActiveBronik = 12f;
		public float timeActiveTimerPP = 12f;
		private Quaternion rotHero;

		//pilka
		public GameObject Pil;
		public float posPilx;
		public float posPilY;
		bool animPil;
		public menuGUI MENOGA;
		

		//sound
		public AudioClip ZVUKS;
		public AudioSource AUSH;

		public bool heroLife = true;
		private float startX;
		public float timeStart = 2f;
		public float metres = 0;
		bool goMax = true;
		bool goMin;
		private VRS_C VRS;
		public bool magnitSC = false;
		public float magnetoTekTime = 0f;
		public bool gazSC = false;
		public float GazTekTime = 0f;
		public bool bronik = false;
		public float BronikTekTime = 0f;
		public bool timerPP = false;
		public float TimerPPTekTime = 0f;
		/// <summary>
		/// Seconds of moving play, capped at 74; it selects the Time.timeScale band in
		/// UskoritelSpeedHero.
		/// </summary>
		public float timeGame;
		
		public bool startGAME;
		Camera cam;
		lidersSCR LDS;
		bool dobleSong;

    // Use this for initialization
    void Start()
    {
		// YP is the ground reference height: a jump counts as finished once y rises above it, and
		// jump2 only lifts while above it.
		YP = transform.position.y;
		XP = transform.position.x;
		startX = XP;
				VRS = GameObject.Find("VRS").GetComponent<VRS_C>();
		cam = Camera.main;
		LDS = cam.GetComponent<lidersSCR>();
				AUSH = GetComponent<AudioSource>();
				// When loadSet is active at scene load, its Awake has already run readSET, so
				// these VRS values come from the saved file.
				coinsSumm = VRS.mmm;
				bestMetr = VRS.bM;
				rotHero = transform.rotation;
				
    }
	void Update()
	{
		respriteFONBCK ();
		// Undoes any rotation from physics or from JUMP, restoring the pose captured in Start.
		if(transform.rotation != rotHero)
		{
		transform.rotation = rotHero;
		}
		speeder ();
		smoke ();
		animationHero ();
		if (!gameOver)
		{
			control ();
		} else
		{
		
		}
		// The first matching branch wins, so a tap jump takes priority over the second lift, and
		// the sway only runs when neither is active.
		if (jumpTAP == true) {
						JUMP (ALTJ, speedUp);
				} else if (jumpUPDouble == true && numClicks < 2 && numClicks > 0) {
						jump2 (speedUp2);
				} else {
						motanie ();
				}
		falserMagneto ();
		falserGazer ();
		falserBronik ();
		UskoritelSpeedHero ();
		falserTimer();
	}
	
	/// <summary>
	/// Applies the jump force only once, on the frame pikUP is still false. jumpTAP then stays set,
	/// and Update keeps calling this, until y exceeds YP; that clears the jump flags.
	/// </summary>
	private void JUMP (float alter, float speedJump)
	{
				if (!pikUP) {
						GetComponent<Rigidbody2D>().AddForce(transform.up*speedJump); 

						pikUP = true;
						if (VRS.SingleEnam) {
								ZVUKS = (AudioClip)Resources.Load ("jump2");
								AUSH.clip = ZVUKS;
								AUSH.Play ();
		
						}
				}
				if (pikUP == true) {
						if (transform.position.y > YP) {
								jumpTAP = false;
								animPil = false;
								jumpUPDouble = false;
						} else {
							transform.rotation = Quaternion.identity;
						}
				}
	}
	/// <summary>
	/// Moves the hero up by hand with physics asleep, at speedJump per scaled second, until y
	/// reaches ddYY. For example, a tap at y 1.0 with Ydoub 0.2 lifts the hero to 1.2. If the hero
	/// is at or below YP, the lift ends at once and physics resumes.
	/// </summary>
	private void jump2 (float speedJump)
	{
		if (VRS.SingleEnam && !dobleSong)
		{
			ZVUKS = (AudioClip)Resources.Load ("jump2");
			AUSH.clip = ZVUKS;
			AUSH.Play();
			dobleSong = true;
		}
		if (transform.position.y > YP ) {
				if(transform.position.y < ddYY)
				{
				GetComponent<Rigidbody2D>().Sleep();
					transform.position = new Vector3(transform.position.x, transform.position.y + speedJump * Time.deltaTime, transform.position.z);
				} else
				{
						jumpUPDouble = false;
				GetComponent<Rigidbody2D>().WakeUp();
				dobleSong = false;
				}
		} else
		{
				jumpUPDouble = false;
				GetComponent<Rigidbody2D>().WakeUp();
				dobleSong = false;
		}


	}
	
	void motanie ()
	{
				if (moveGo) {
						// The sway is off-centre: from startX 0, x swings between -0.4 and 0.6 at
						// one unit per scaled second.
						float prMax = startX + 0.6f;
						float prMin = startX - 0.4f;
						float HeroX = transform.position.x;
			if (goMax && HeroX < prMax) {
												transform.position = new Vector3 (transform.position.x + 1 * Time.deltaTime, transform.position.y, transform.position.z);
												

						}
						if (goMax && HeroX >= prMax) {
								goMax = false;
								goMin = true;
						}

						if (goMin && HeroX > prMin) {
								transform.position = new Vector3 (transform.position.x - 1 * Time.deltaTime, transform.position.y, transform.position.z);
						}
						if (goMin && HeroX <= prMin) {
								goMax = true;
								goMin = false;
						}
				}
	}

	/// <summary>
	/// Time.deltaTime is itself scaled, so timeGame runs faster as the scale rises. For example,
	/// timeGame 20 falls in the 15 to 23 band, giving a scale of 1.2 and a selfSpeed of 1.5.
	/// </summary>
	void UskoritelSpeedHero ()
	{
		if (timeGame < 74f) // 74
		{
			if(moveGo) timeGame += 1f*Time.deltaTime;
		}
		if(timeGame < 8f)// 8
		{
			Time.timeScale = 1.1f;
		}
		if (timeGame >= 8f && timeGame <= 15f)// 8-15
		{
			Time.timeScale = 1.15f;
		}
		if (timeGame > 15f && timeGame <= 23f)// 15-23
		{
			Time.timeScale = 1.2f;
		}
		if (timeGame > 23 && timeGame <= 31)// 23-31
		{
			Time.timeScale = 1.25f;
		}
		if (timeGame > 31 && timeGame <=39 )// 31-39
		{
			Time.timeScale = 1.3f;
		}
		if (timeGame > 39 && timeGame <= 47)// 39-47
		{
			Time.timeScale = 1.35f;
		}
		if (timeGame > 47 && timeGame <= 55) // 47-55
		{
			Time.timeScale = 1.45f;
		}
		if (timeGame > 55 && timeGame <= 73) // 55-73
		{
			Time.timeScale = 1.5f;
		}
		// Values above 73 are pinned to 74, which also stops the counter above.
		if (timeGame > 73) // 73 74
		{
			Time.timeScale = 1.6f;
			timeGame = 74f;
		}
		selfSpeed = Time.timeScale + 0.3f;
	}

	
	/// <summary>
	/// When the magnet is inactive, this else branch runs every frame, re-clearing the timer and
	/// the Animator flag.
	/// </summary>
	void falserMagneto ()
	{
		if(magnetoTekTime <timeActive && magnitSC){
			magnetoTekTime += 1f*Time.deltaTime;		
		}
		else
		{
			magnitSC = false;
			magnetoTekTime = 0;
			GetComponent<Animator>().SetBool("magnit",false);
			
			}
	}
	/// <summary>
	/// Winding timeGame back to 23 drops the time scale into the 1.2 band on the next
	/// UskoritelSpeedHero call.
	/// </summary>
	void falserTimer ()
	{
		if(timerPP)
		{
			timeGame = 23;
			timerPP = false;
		}
	}
	
	
	/// <summary>
	/// Requires a scene object named "bronik" on every frame, active or not. While the armour is
	/// active it follows the hero's y, sitting 0.15 lower unless gas is active.
	/// </summary>
	void falserBronik ()
	{
		if(BronikTekTime < timeActiveBronik && bronik){
			BronikTekTime += 1f*Time.deltaTime;
			if(!GameObject.Find("bronik").GetComponent<SpriteRenderer>().enabled)
			{
				GameObject.Find("bronik").GetComponent<SpriteRenderer>().enabled = true;
			}
			if(gazSC == false)
			{
			GameObject.Find("bronik").transform.position = new Vector3(GameObject.Find("bronik").transform.position.x, transform.position.y-0.15f, GameObject.Find("bronik").transform.position.z);
			} else
			{
				GameObject.Find("bronik").transform.position = new Vector3(GameObject.Find("bronik").transform.position.x, transform.position.y, GameObject.Find("bronik").transform.position.z);
			}
		}
		else
		{
			bronik = false;
			BronikTekTime = 0;
			if(GameObject.Find("bronik").GetComponent<SpriteRenderer>().enabled)
			{
				GameObject.Find("bronik").GetComponent<SpriteRenderer>().enabled = false;
			}
			  
		}
	}
	
	void falserGazer ()
	{
		
		// Unlike the magnet and armour, the shut-down branch runs only once, on the frame the gas
		// timer expires, because it requires gazSC to still be true.
		if(GazTekTime < timeActiveGaz && gazSC)
		{
			GazTekTime += 1f*Time.deltaTime;
			GameObject.Find("speedUpPreff").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("speedUpPreff (1)").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("speedUpPreff (2)").GetComponent<SpriteRenderer>().enabled = true;
			
		}
		else if(gazSC)
		{
			gazSC = false;
			GazTekTime = 0;
			GetComponent<Animator>().SetBool ("gaz", false);
			gazDown();
			GameObject.Find("speedUpPreff").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("speedUpPreff (1)").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("speedUpPreff (2)").GetComponent<SpriteRenderer>().enabled = false;
			
		}
	}
	
	/// <summary>
	/// Leaves the "gaz_downP" object at the hero's position where the gas ended.
	/// </summary>
	void gazDown ()
	{
		GameObject.Find ("gaz_downP").transform.position = transform.position;
	}
	/// <summary>
	/// Reads the "Jump" flag before animationHero updates it, so it reflects the previous frame's
	/// pikUP.
	/// </summary>
	void smoke ()
	{
		if (GetComponent<Animator> ().GetBool ("gaz") && !GetComponent<Animator> ().GetBool ("Jump")) {
						foreach (Transform child in transform) {
								GameObject childGO = child.gameObject;
								if (childGO.name == "smoke") {
										childGO.SetActive (true);
								}
								if (childGO.name == "smokeUp") {
										childGO.SetActive (false);
								}
						}
				}
		if (GetComponent<Animator> ().GetBool ("gaz") && GetComponent<Animator> ().GetBool ("Jump")) {
			foreach (Transform child in transform) {
				GameObject childGO = child.gameObject;
				if (childGO.name == "smokeUp") {
					childGO.SetActive (true);
				}
				if (childGO.name == "smoke") {
					childGO.SetActive (false);
				}
			}
		}
		if (!GetComponent<Animator> ().GetBool ("gaz")) {
								foreach (Transform child in transform) {
										GameObject childGO = child.gameObject;
										
										if (childGO.name == "smokeUp") {
												childGO.SetActive (false);
										}
										if (childGO.name == "smoke") {
										childGO.SetActive (false);
										}

								}
						}
	}
	

	void speeder()
	{
				if (GetComponent<Animator> ().GetBool ("gaz") == true) {
			// With timeActiveGaz 12, koefSpeed stays at 1.7 until 9.9 s and holds from 9.9 to 11
			// s. In the last second it drops by 0.01 per frame while it is above 1.43, so the
			// decline depends on frame rate.
			if(GazTekTime < timeActiveGaz-2.1f)
			{
				koefSpeed = 1.7f;
			}
			if(GazTekTime < timeActiveGaz && GazTekTime >= timeActiveGaz-1f && koefSpeed > 1.43f)
			{
				koefSpeed -= 0.01f;
			}
						// While gas is active, the collider is widened and raised; the else branch
						// restores the normal size.
						GetComponent<BoxCollider2D>().size = new Vector2 (0.9f, 2.2f);
					 
						 GetComponent<BoxCollider2D>().offset = new Vector2 (-0.2f, -0.0f);
						if (VRS.SingleEnam) {
								if (!AUSH.isPlaying) {
										ZVUKS = (AudioClip)Resources.Load ("gaz_02");
										AUSH.clip = ZVUKS;
										AUSH.Play ();
								}
						}
				} else {
						koefSpeed = 1f;
						GetComponent<BoxCollider2D>().size = new Vector2 (0.3f, 1.5f);
  
						 GetComponent<BoxCollider2D>().offset = new Vector2 (-0.2f, -0.3f);
				}
		
		
	}
	
	void control ()
	{
		
		
		if (Input.GetKeyUp (KeyCode.Mouse0) && jumpTAP == false) {
			
			startGAME = true;
						// A release while the hero is not yet moving only starts the run. When the
						// hero is grounded and moving, it starts a tap jump and places the effect
						// via PilkaHERO.
						if (moveGo == false && selfPAUSE == 1 && startGAME) { 
								moveGo = true; 
						}
						else if (pikUP == false && selfPAUSE == 1 && moveGo) { 
								numClicks ++;
						jumpTAP = true;
						if(animPil == false)
						{
								PilkaHERO();
								animPil = true;
							numClicks = 0;
							} 
						}
				}

				// jumpTAP was just set above for a grounded jump, so this block only fires for
				// releases that did not start one: a release in the air arms the second lift from
				// the current height. A release that only starts the run also lands here, and
				// jump2 then ends it at once unless y is above YP.
				if (Input.GetKeyUp (KeyCode.Mouse0) && jumpTAP == false && jumpUPDouble == false) {
						numClicks ++;
						jumpUPDouble = true;
						ddYY = transform.position.y + Ydoub;
						PilkaHERO ();
										
				}
	}
	
	void smileOFF ()
	{
		GetComponent<Animator> ().SetBool ("Coins", false);
	}
	
	void animationHero()
	{
		if (moveGo == false) {
				GetComponent<Animator> ().SetBool ("goB", false);
		} else {
				GetComponent<Animator> ().SetBool ("goB", true);
		}
		if (pikUP == true) {
			GetComponent<Animator> ().SetBool ("Jump", true);
		} else {
			GetComponent<Animator> ().SetBool ("Jump", false);
		}

	}
	
	/// <summary>
	/// The achievement is reported only when the death count is exactly 1000. The death sound is
	/// skipped if another clip is still playing.
	/// </summary>
	public void startOver ()
	{
		moveGo = false;
		heroLife = false;
		if (VRS.summDead == 1000)
		{
			LDS.dead1000 ();
		}
		if (VRS.SingleEnam) {
			
			ZVUKS = (AudioClip)Resources.Load ("death");
			AUSH.clip = ZVUKS;
			if (!AUSH.isPlaying) {
				AUSH.Play ();
			} }

	}
	

	void GaneOverHERO ()
	{
		
		VRS.numberDeadForSeans ++;
		VRS.summDead ++;
				// Unless REKLAMA.moe is set, the first two deaths of a session preload a video,
				// and from the third death a loaded one is shown and the counter resets.
				if (!GameObject.Find("VRS").GetComponent<REKLAMA>().moe) {
						if (VRS.numberDeadForSeans < 3 && GameObject.Find("VRS") && GameObject.Find("VRS").GetComponent<REKLAMA>().loading() == false) {
								GameObject.Find("VRS").GetComponent<REKLAMA>().loadVideo();

						}

						if (VRS.numberDeadForSeans > 2 && GameObject.Find("VRS") && GameObject.Find("VRS").GetComponent<REKLAMA>().loading() == true) {
								GameObject.Find("VRS").GetComponent<REKLAMA>().ShowReklama();
								VRS.numberDeadForSeans = 0;

						}
				} else {
						VRS.numberDeadForSeans = 0;
				}


		// Setting the gas timer to its limit makes falserGazer run its shut-down branch on the
		// next frame.
		GazTekTime = timeActiveGaz;
		GetComponent<Animator> ().SetBool ("gaz", false);
		GetComponent<Animator> ().Stop ();
				GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<Rigidbody2D>().isKinematic = true;
				gameOver = true;
				moveGo = false;
				heroLife = false;
				selfPAUSE = 0f;
		
		if (GameObject.Find ("Main Camera")) {
			GameObject.Find ("Main Camera").GetComponent<menuGUI> ().restart = true;
				}
	}
	
	/// <summary>
	/// Requires an object tagged "pilHero". It is moved to the hero plus the posPilx and posPilY
	/// offsets, and its "pilka" animation is started.
	/// </summary>
	void PilkaHERO()
	{

		GameObject.FindWithTag("pilHero").transform.position = new Vector3(transform.position.x + posPilx, transform.position.y + posPilY, transform.position.z);
		GameObject.FindWithTag("pilHero").GetComponent<Animator> ().SetBool ("pilka", true);
	}

		public void resetGame()
		{
				Debug.Log ("BUT BUT");
		// Reloads the scene at build index 0.
		Application.LoadLevel (0);
		}

	/// <summary>
	/// Looks up "zabor2BCK" and "fon_01" every frame, and assigns a sprite only when it differs
	/// from the one chosen by wester.
	/// </summary>
	void respriteFONBCK()
	{
		if (wester == true && GameObject.Find ("zabor2BCK").GetComponent<SpriteRenderer> ().sprite != westFOMBCK) {
			GameObject.Find ("zabor2BCK").GetComponent<SpriteRenderer>().sprite = westFOMBCK;
		}
		if (wester == false && GameObject.Find ("zabor2BCK").GetComponent<SpriteRenderer> ().sprite != sityFONBCK) {
			GameObject.Find ("zabor2BCK").GetComponent<SpriteRenderer>().sprite = sityFONBCK;
		}
		if (wester == true && GameObject.Find ("fon_01").GetComponent<SpriteRenderer> ().sprite != westNEBOBCK) {
			GameObject.Find ("fon_01").GetComponent<SpriteRenderer>().sprite = westNEBOBCK;
		}
		if (wester == false && GameObject.Find ("fon_01").GetComponent<SpriteRenderer> ().sprite != sityNEBOBCK) {
			GameObject.Find ("fon_01").GetComponent<SpriteRenderer>().sprite = sityNEBOBCK;
		}
		
	}
}
