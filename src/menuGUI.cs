/*
 * Draws the immediate-mode GUI for a start scene and a game scene, and turns taps on it into scene
 * loads, pause, settings saves, sharing and purchases. Update runs the splash timer, flips the
 * mouse position into GUI coordinates, acts on taps through CliCKSRECTAL against the Rects that
 * OnGUI drew on an earlier pass, and keeps music and pause state in step with the VRS settings and
 * the hero. OnGUI picks which screens to draw from numberScene (-2 splash, 0 start, 1 game) and
 * from the restart, optionsM and shopVis flags. Several screens write the shared rect fields rectB
 * and rectCl, so the screen drawn last decides where later taps land. butA and timeButShare are
 * cooldowns that set how soon a button reacts after the last press.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class menuGUI : MonoBehaviour {
	public bool connectA = false;

	/// <summary>
	/// Screen selector read by Update and OnGUI: 1 is the game scene, 0 the start menu, and SPLESH
	/// sets -2 while the splash shows. Start reads the inspector value before SPLESH first runs.
	/// </summary>
	public int numberScene = 0;

	/// <summary>
	/// Exponential moving average of frame time: each Update moves it 10% of the way to
	/// Time.deltaTime. Starting from 0, a steady 0.02 s frame gives 0.002, then 0.0038.
	/// </summary>
	private float deltaTime = 0.0f;
	public float  METRS    = 0f;
	/// <summary>
	/// Grows by 10 per second of scaled time in Update.
	/// </summary>
	public float  timeGo   = 0f;

	public GameObject startSP;
	public Texture2D StartButBCK;
	public Texture2D StartBut;
	public float startPX;
	public float startPY;

	public Texture2D Options;
	public float startOX;
	public float startOY;

	public AudioClip MenuClip;
	public AudioClip InGameClip;

	public bool  optionsM = false;
	public Texture2D TextureBACK;
	public Texture2D CLOSED;

	public Texture2D OFFM2;
	public Texture2D ONNM;
	/// <summary>
	/// Music toggle texture: Update sets it to ONNM while music is on and to OFFM2 while it is off.
	/// </summary>
	private Texture2D OFFM;

	public Texture2D ONNZ;
	public Texture2D OFFZ2;
	public Texture2D SettingsPodlogka;
	/// <summary>
	/// Sound toggle texture: Update sets it to ONNZ while sound is on and to OFFZ2 while it is off.
	/// </summary>
	private Texture2D OFFZ;

	public Texture2D SHARE;

	public Texture2D MAGAZ;
	public Texture2D Podlogka;

	public Texture2D BEST;

	public Texture2D BatReplay;
	public Texture2D BatShop;

	public Texture2D ButLider;
	public Texture2D ButKubok;
	public Texture2D ButOptions;

	public Texture2D ButPause;
	public Texture2D ButPauseOFF;
	public Texture2D ButPausePlay;
	/// <summary>
	/// Mouse position with y flipped (Screen.height minus input y) so it matches GUI Rects, whose
	/// origin is top-left. It is refreshed each Update before any click test.
	/// </summary>
	private Vector2 mousePos;

	public bool restart = false;
	public AudioSource AUS;
	public AudioSource MUSA;

	public VRS_C VRS; // Загрузчик сохранений параметры настроек
	public loadSet LSD;
 
	//параметры разрешения экрана
	public float resolX;
	public float resolY;

 //Rects - клетки для рендера кнопок
	private Rect rectCl;
	private Rect rectOFM;
	private Rect rectOFZ;
	private Rect rectMAGAZ;
	private Rect rectB;

	/// <summary>
	/// Cached screen size used by FPSrender. It is read when the object is constructed and
	/// refreshed in Start only in the game scene.
	/// </summary>
	int w = Screen.width;
	int h = Screen.height;
 
	public heroSC HEROsc;
	public Texture2D CoinsGUI;
	public Font FONTTEXT;

	private bool wrM = false;

	private Rect rectPauser;
	private Rect rectPauserPlay;
	/// <summary>
	/// Set by a tap on the pause button and cleared by a tap on the play button. Update turns it
	/// into the hero's pause state.
	/// </summary>
	private bool pauserB = false;

	public float sherer;
	public float verher;

	public int sizeFontCoins;

	public float xPosCoins;
	public float yPosCoins;
	public float wPosCoins;

	public bool shopVis = false;

	/// <summary>
	/// Seconds counted up to 2 while the start or game-over screen is drawn. Most buttons wait for
	/// 2 (replay waits for 1), and an accepted press resets it to 0.
	/// </summary>
	private float butA = 0f;
	/// <summary>
	/// Share-button cooldown: menuScore counts it up to 5 and allows sharing from 2. The shop
	/// button and menuOptions reset it to 0.
	/// </summary>
	private float timeButShare = 0f;

	/// <summary>
	/// Blink timer run by morganie: RR counts down from 0.5, and RR02 holds the half point, 0.25.
	/// </summary>
	public float RR = 0f;
	public float RR02 =0f;

	public GameObject StartBack;
	public Sprite BACKSPLESH;
	public Sprite BACK1;

	public float timeSplesh = 2f;


	//Все что связано с Гуи и с клавиатурой

	GUIStyle style = new GUIStyle();

	private List<Rect> RECTBUT = new List<Rect>();

	public List<AudioSource> CamAUDIO = new List<AudioSource>();
	public bool musicEnam = true;
	public AudioClip ButZvuk;

	/// <summary>
	/// Takes the AudioSource on the object named Main Camera as the music source and lists it with
	/// the button-sound source AUS. Awake runs before Start, so MUSA is set before Update first
	/// checks it.
	/// </summary>
	public void Awake(){
		MUSA = GameObject.Find ("Main Camera").GetComponent<AudioSource>();
		CamAUDIO.Add(MUSA);
		CamAUDIO.Add(AUS);
	}


	/// <summary>
	/// Runs every Update outside the game scene. While timeSplesh remains, it holds numberScene at
	/// -2 so OnGUI draws no menu, and shows BACKSPLESH. Once the timer runs out, it shows BACK1 and
	/// sets numberScene to 0. The sprite check makes that switch happen once, so later frames do
	/// not reset numberScene.
	/// </summary>
	private void SPLESH(){ //номера левела - номера сцен

		if (numberScene != 1) {
			if (timeSplesh > 0) {
				timeSplesh = timeSplesh - 1f * Time.deltaTime;
				numberScene = -2;
				if (StartBack.GetComponent<SpriteRenderer> ().sprite != BACKSPLESH) {
					StartBack.GetComponent<SpriteRenderer> ().sprite = BACKSPLESH;
				}
			} else {
				if (StartBack.GetComponent<SpriteRenderer> ().sprite != BACK1) {
					StartBack.GetComponent<SpriteRenderer> ().sprite = BACK1;
					numberScene = 0;
				}
			}
		}
	}

	/// <summary>
	/// Sets up each scene: the start scene activates lidersSCR, and the game scene caches the
	/// screen size, finds the hero and starts InGameClip on this object's AudioSource. An object
	/// named VRS must exist, because Update reads it every frame.
	/// </summary>
	private void Start(){

		if (numberScene == 0) { //Если стартовая сцена
			gameObject.GetComponent<lidersSCR>().Activater();
		}
		if (numberScene == 1) { //Если сцена игровая
			w = Screen.width;
			h = Screen.height;
			HEROsc = GameObject.Find("hero").GetComponent<heroSC>();
			if (gameObject.GetComponent<AudioSource>().clip != InGameClip) {
				gameObject.GetComponent<AudioSource>().clip = InGameClip;
				gameObject.GetComponent<AudioSource>().Play();	
			}
		}

		OFFM = ONNM;
		OFFZ = ONNZ;

		VRS = GameObject.Find("VRS").GetComponent<VRS_C>();
		LSD = GetComponent<loadSet>();

		resolX = Screen.width;
		resolY = Screen.height;

	}

	/// <summary>
	/// mousePos is refreshed before CliCKSRECTAL tests taps against the rects from the previous
	/// OnGUI pass. MUSA follows VRS.MusicEnam every frame, so a music toggle takes effect on the
	/// next Update.
	/// </summary>
	private void Update(){
		SPLESH();
		mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

		timeGo += 10 * Time.deltaTime;

		CliCKSRECTAL();

		if (VRS.MusicEnam) {
			if(!MUSA.isPlaying){
				MUSA.Play();
			}
			OFFM = ONNM;
		} else {
			if(MUSA.isPlaying){MUSA.Stop();}
			OFFM = OFFM2;
		}
		if (VRS.SingleEnam) {
			OFFZ = ONNZ;
		} else {
			OFFZ = OFFZ2;
		}
		// In the game scene a pause stops the hero and swaps to MenuClip. The resume branch runs
		// only when pauserB is clear and heroSC.startGAME is true, and the pause branch itself
		// sets startGAME to false.
		if (numberScene == 1) {		
			if(pauserB && HEROsc.heroLife){
				HEROsc.moveGo = false;
				HEROsc.selfPAUSE = 0;
				HEROsc.startGAME = false;
				if (gameObject.GetComponent<AudioSource>().clip != MenuClip) {
					gameObject.GetComponent<AudioSource>().clip = MenuClip;
					gameObject.GetComponent<AudioSource>().Play();	
				}
			}
			if(!pauserB && HEROsc.heroLife && HEROsc.startGAME){
				if (gameObject.GetComponent<AudioSource>().clip != InGameClip ) {
					gameObject.GetComponent<AudioSource>().clip = InGameClip;
					gameObject.GetComponent<AudioSource>().Play();		
				}
				HEROsc.selfPAUSE = 1;
				HEROsc.moveGo = true;
			}
		}

	}

	/// <summary>
	/// FPSrender draws first, so its HUD and pause overlay sit under any menu drawn after it. In
	/// the game scene the restart screen draws before the options and the score panel, so
	/// MenuRestart lays out rectB before the others read it.
	/// </summary>
	void OnGUI(){

		FPSrender ();

		if (numberScene == -2) {
		}

		if (numberScene == 0) { //Если стартовая сцена
			menuStartScene(); // Рисуем меню старта

			if (optionsM == true){ 
				menuOptions();
			}
		}
		if (numberScene == 1) { // Если игровая сцена

			if (restart == true && shopVis == false) {
				MenuRestart();
			}

			if (optionsM == true) {
				if (shopVis == false) {
					menuOptions ();
				} else {
					// While the shop is visible, the options are closed instead of drawn over it.
					optionsM = false;
				}
			}
			if (restart == false && optionsM == false && HEROsc.moveGo == true) {
				if (gameObject.GetComponent<AudioSource>().clip != InGameClip ) {
					gameObject.GetComponent<AudioSource>().clip = InGameClip;
					gameObject.GetComponent<AudioSource>().Play();
				}
			}
			if (restart == true && optionsM == false) {
				if (shopVis == true) {
					gameObject.GetComponent<shopMenu>().renderSHOPmenu();
				} else {
					menuScore ();
				}
			}
		}

	}
	/// <summary>
	/// Despite its name, this draws the in-game HUD whenever no menu is up in the game scene: the
	/// coin count with its icon, the metres with an M, and either the pause button or the full
	/// pause overlay. Sizes use integer division first: w = 1080 gives w/100 = 10, so fpsS = 50 and
	/// fpsR = 5, and h = 1920 gives a font size of 96.
	/// </summary>
	private void FPSrender(){
		Rect fps = new Rect( w/2, h/10, w/2, h*2/100);
		style.alignment = TextAnchor.UpperRight;
		style.fontSize = h * 2/40;
		style.normal.textColor = new Color (1.0f, 1.0f, 0.0f, 1.0f);
		style.font=FONTTEXT;


		if (restart == false && optionsM == false && numberScene == 1) {
			float fpsS = w/100 * 5;
			float fpsR = w/100 * 0.5f;
			float fpsSp = w/100 * 25;		
			Rect fpsCoins = new Rect ( fpsR, fpsS, fpsS*3, h * 2 / 100);
			GUI.Label (fpsCoins, miniCoins(), style);
			float xm = fpsCoins.xMax/100 * 5;
			// The coin icon starts past the label's right edge by 5% of that edge's x. It is sized
			// to the font so it matches the text height.
			Rect rectCoinsGui = new Rect( fpsCoins.xMax + xm, fpsS + fpsSp/40 , style.fontSize, style.fontSize );
			GUI.DrawTexture (rectCoinsGui, CoinsGUI);

			Rect fpsMetr = new Rect ( fpsR, fpsS - (fpsS/1.15f), fpsS*3, h * 2 / 100);
			string mMetr = string.Format("{0:0}", HEROsc.metres);
			style.normal.textColor = new Color (0.6f, 0.6f, 0.6f, 1.0f);
			GUI.Label (fpsMetr, mMetr, style);
			float fpsStan = w/100 * 4.5f;
			style.alignment = TextAnchor.UpperLeft;
			Rect fpsDE = new Rect ( rectCoinsGui.x, fpsS - (fpsS/1.15f), fpsS*3, h * 2 / 100);
			GUI.Label (fpsDE, "M", style);

			float widthB = w/100 * 11;
			float heightB = h/100 * 5;

			// selfPAUSE 1 means running and 0 means paused, so only one of the pause button or the
			// overlay is drawn. The play button's rect is stored for CliCKSRECTAL.
			if (HEROsc.selfPAUSE == 1) {
				rectPauser = new Rect (Screen.width - heightB * 4, heightB, heightB *3, heightB*3);
				GUI.DrawTexture (rectPauser, ButPause);
			}
			if(HEROsc.selfPAUSE == 0){
				morganie ();
				// Setting timeScale to 0 freezes Time.deltaTime, so morganie's countdown also
				// stops while paused. heroSC's speed bands set it again every Update, so it holds
				// only while this overlay is drawn.
				Time.timeScale = 0f;
				GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), Podlogka);
				Rect rectPa = new Rect(Screen.width/2 - heightB *3.5f, Screen.height/2 - heightB*7.5f/3f, heightB *3.5f *2f, heightB*3.5f/2f);
				GUI.DrawTexture (rectPa, ButPauseOFF);
				Rect rectPlay = new Rect(Screen.width/2 - heightB * 2, Screen.height/2 + heightB*1.5f/3f,  heightB *4, heightB*4);
				GUI.DrawTexture (rectPlay, ButPausePlay);
				rectPauserPlay = rectPlay;
			}
		}
	}
	/// <summary>
	/// When RR has run out, it restarts at 0.5 s with RR02 at 0.25, then counts RR down by the
	/// frame time on each call. Callers test RR &lt; RR02 to show a texture during the second half
	/// of each period.
	/// </summary>
	void morganie() {

		float period = 0.5f;
		if (RR <= 0) {
			RR = period;
			RR02 = period/2;
		}
		if (RR > 0) {
			RR = RR - Time.deltaTime*1;
		}
	}
	public string miniCoins(){ //Выводим монеты в игре
		return HEROsc.coinsSumm.ToString();
	}



	/// <summary>
	/// Draws one yellow text line starting 20 pixels above the bottom of the screen. Like any
	/// GUI.Label call, it must run inside OnGUI.
	/// </summary>
	private void debagerSelf(string debStroka){
		int w = Screen.width;
		int h = Screen.height;
		GUIStyle style = new GUIStyle();
		Rect rectDeb=new Rect(0, h - 20, w, h);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 2/40;
		style.normal.textColor = new Color (1.0f, 1.0f, 0.0f, 1.0f);
		style.font=FONTTEXT;
		GUI.Label(rectDeb, debStroka, style);
	}

	/// <summary>
	/// Loads scene 1 unless the options panel is open.
	/// </summary>
	public void testTK(){
		if (optionsM == false) {
			Application.LoadLevel (1);
		}
	}

	public void OptionsK(){
		optionsM = true;
	}

	/// <summary>
	/// Lays out the start bar and the options button along the bottom of the screen. For a 1080 ×
	/// 1920 screen: Xsp = 10 × 18 = 180, Xstart = 360, widthSP ≈ 308.6, heightstart ≈ 91.1 and
	/// Ystart ≈ 1783.4. The square options button starts 5% of Start.xMax (about 33.4) to the right
	/// of the bar.
	/// </summary>
	void menuStartScene(){

		float sizePX = 18f;
		float sizePY = 38f;

		float Xsp = Screen.width/100 * sizePX;
		float Ysp = Screen.height/100 * sizePY;

		float aspPX = 29.52f;

		float Xstart = Screen.width/2 -  Xsp; //Позиция полоски относительно центра экрана
		float widthSP = Screen.width/3.5f;
		float heightstart = widthSP/100 * aspPX;
		float Ystart =  Screen.height - heightstart*1.5f; // Ставим вниз экрана
		
		Rect Start = new Rect(Xstart, Ystart , widthSP, heightstart);
		GUI.DrawTexture(Start, StartButBCK);
		morganie ();

		// StartBut is drawn over its backing only in the second half of each blink period, which
		// makes the bar blink.
		if (RR < RR02) {
			GUI.DrawTexture (Start, StartBut);
		}

		float OPTsp = Xstart + widthSP + Start.xMax/100 * 5;

		float OptY = Ystart;

		Rect rectOpt = new Rect(OPTsp, OptY , heightstart, heightstart ); //Позиция кнопки настроек относительно полосы старта

		GUI.DrawTexture(rectOpt, Options);
		// Both buttons ignore taps until butA passes 2, and an accepted tap restarts that wait.
		if (butA < 2f) {
			butA += Time.deltaTime*1f;
		}

		if (clickers (Start) && butA > 2f && optionsM == false) { //Если нажали
			butA = 0f;
			Application.LoadLevel(1);	
		}
		if (clickers (rectOpt) && butA > 2f) { //Если нажали
			butA = 0f;
			optionsM = true;	
		}

	}

	/// <summary>
	/// Game-over screen. It stores the larger of this run's metres and heroSC.bestMetr in VRS.bM
	/// and saves once. It then places the shop and replay buttons right of centre and the BEST
	/// panel left of them. Above them go a row of leaderboard, achievements and options icons, plus
	/// the coin count.
	/// </summary>
	void MenuRestart(){
		if (gameObject.GetComponent<AudioSource>().clip != MenuClip ) {
			gameObject.GetComponent<AudioSource>().clip = MenuClip;
			gameObject.GetComponent<AudioSource>().Play();
		}
		float totM = 0;
		if (butA < 2f) {
			butA += Time.deltaTime*1f;
		}


		if (HEROsc.metres > HEROsc.bestMetr) {
			totM = HEROsc.metres;
			VRS.bM = totM;
		} else {
			totM = HEROsc.bestMetr;
			VRS.bM = totM;
		}



		// wrM is set right after the write, so these saves run once per game-over screen.
		if (wrM == false) {
			LSD.wrSHS ();
			LSD.wrSet(VRS.MusicEnam, VRS.SingleEnam, HEROsc.coinsSumm, totM);
			wrM = true;
		}
		float Koef = 3f;

		Rect R = new Rect (0, 0, Screen.width, Screen.height);
		GUI.DrawTexture(R, Podlogka);
		float SpaceB = Screen.width/100 * 4;
		float SpaceA = Screen.width/2/100 * 20;

		// Button height is a third of the free half-width. For width 1080, SpaceA = 540/100 × 20 =
		// 100, so heRes = (540 − 150) / 3 = 130, and each icon side is rectS = 130 − 15.6 = 114.4.
		float heRes = (Screen.width/2 - SpaceA*1.5f)/Koef;


		Rect rectShop = new Rect (Screen.width/2 + SpaceA/3 , Screen.height/2 - (heRes/2f), Screen.width/2 - SpaceA *1.5f, heRes);
		float rectS = rectShop.width/3 - rectShop.width/3/100*12f;
		float UpSpace = rectS/100 * 21f;
		float ReSpace = rectS/100 * 25f;
		GUI.DrawTexture (rectShop, BatShop);
		// The shop button has no butA wait. Setting shopVis makes OnGUI draw renderSHOPmenu
		// instead of this screen and the score panel.
		if (clickers (rectShop) == true) {
			shopVis = true;
			timeButShare = 0;
		}
		Rect rectReplay = new Rect (Screen.width/2 + SpaceA/3 , rectShop.yMax + ReSpace, Screen.width/2 - SpaceA *1.5f, heRes);
		GUI.DrawTexture (rectReplay, BatReplay);
		// Replay saves the settings, coins and best distance before RestartLevel reloads scene 1.
		if (clickers (rectReplay) == true && butA >= 1f) {
			LSD.wrSet(VRS.MusicEnam, VRS.SingleEnam, HEROsc.coinsSumm, totM);
			wrM = true;
			butA = 0f;
			RestartLevel();
		}

		float rectSp = rectS * 3  + ReSpace*3.25f;
		sherer = rectSp;
		verher = rectShop.y - (rectS + ReSpace);
		// rectB is stored because menuScore, and menuOptions in the game scene, place their
		// contents inside this panel. sherer and verher expose its size and top.
		rectB = new Rect(Screen.width/2 - rectSp, rectShop.y - (rectS + ReSpace) , rectSp, rectSp);
		GUI.DrawTexture (rectB, BEST);

		Rect rectOptions = new Rect (rectShop.x, rectShop.y - (rectS + ReSpace), rectS, rectS);
		GUI.DrawTexture (rectOptions, ButLider);
		if (clickers (rectOptions) == true && butA >= 2f) {
			gameObject.GetComponent<lidersSCR>().ShowLiders();
			butA = 0f;
		}
		Rect rectCubici = new Rect (rectOptions.x + rectS + UpSpace, rectShop.y - (rectS + ReSpace), rectS, rectS);
		GUI.DrawTexture (rectCubici, ButKubok);
		if (clickers (rectCubici) == true && butA >= 2f) {
			Social.ShowAchievementsUI ();
			butA = 0f;
		}
		Rect rectOpT = new Rect (rectCubici.x + rectS + UpSpace, rectShop.y - (rectS + ReSpace), rectS, rectS);
		GUI.DrawTexture (rectOpT, ButOptions);
		// Unlike the other icons, options opens without checking butA.
		if (clickers (rectOpT) == true) {
			optionsM = true;
		}
		// The coin label's position, width and font size are also kept in public fields.
		xPosCoins = rectOpT.x - (ReSpace * 1.5f);

		yPosCoins = rectOpT.y - (ReSpace * 2);

		wPosCoins = rectOpT.width;
		Rect rectCoins = new Rect (rectOpT.x - (ReSpace * 1.5f), rectOpT.y - (ReSpace * 2), rectOpT.width, ReSpace*3);
		GUIStyle style = new GUIStyle();
		style.fontSize = (int)(ReSpace * 1.2f);

		sizeFontCoins = style.fontSize;

		style.alignment = TextAnchor.UpperRight;
		style.font=FONTTEXT;
		style.normal.textColor = new Color (1.0f, 1.0f, 0.0f, 1.0f);
		GUI.Label(rectCoins, miniCoins(), style);
		float widthC = Screen.width/100 * 12;
		float xmCoins = rectCoins.width/100 * 30;
		Rect rectCoinsGui = new Rect( rectCoins.xMax + xmCoins/3, rectCoins.y  + widthC/20 , style.fontSize, style.fontSize );
		GUI.DrawTexture (rectCoinsGui, CoinsGUI);


	}

	/// <summary>
	/// Fills the BEST panel laid out by MenuRestart. A share button sits near the panel's bottom,
	/// this run's metres appear in orange higher up, and the best distance from VRS.bM appears in
	/// green between them.
	/// </summary>
	void menuScore(){

		float SpaceB = Screen.width/100 * 4;
		float SpaceA = Screen.width/100 * 15;

		float Koef = 4;
		float BFX = rectB.width/100f * 20f;
		float SLOW = rectB.width/100f * 60;

		float KOEFA = SLOW/Koef;
		float KOEFB = KOEFA/100f * 65f;
		float KOEFMetr = rectB.height/100f * 50f;

		if (timeButShare < 5f) {
		timeButShare = timeButShare + 1f * Time.deltaTime;
		}

		rectCl = new Rect(rectB.x + BFX, rectB.yMax - (SLOW/Koef * 1.7f), SLOW, SLOW/Koef);
		GUI.DrawTexture(rectCl, SHARE);

		// A share needs timeButShare at 2 or more. It adds 10 to heroSC.coinsSumm, calls Share and
		// restarts the cooldown.
		if (clickers (rectCl) && timeButShare >= 2f) {
			Debug.Log ("shareB");
			HEROsc.coinsSumm = HEROsc.coinsSumm + 10;
			gameObject.GetComponent<PluginControllerScript> ().Share();
			timeButShare = 0f;
		}

		GUIStyle style = new GUIStyle();
		style.fontSize = (int)(KOEFB * 0.8f);
		style.alignment = TextAnchor.UpperCenter;
		style.font=FONTTEXT;
		style.normal.textColor = new Color (1.0f, 0.5f, 0.2f, 1.0f);

		Rect rectMETR2 = new Rect(rectCl.x, rectCl.y - KOEFMetr, rectCl.width,  KOEFA);
		string metrsS2 = string.Format("{0:0}M", HEROsc.metres); 
		GUI.Label(rectMETR2, metrsS2, style);

		style.normal.textColor = new Color (0.2f, 0.8f, 0.2f, 1.0f);

		Rect rectMETR1 = new Rect(rectCl.x, rectCl.y - KOEFMetr/2f, rectCl.width,  KOEFA);
		string metrsS1 = string.Format("{0:0}M", VRS.bM); 
		GUI.Label(rectMETR1, metrsS1, style);

	}


	/// <summary>
	/// Options panel. On the start scene it covers the screen and sets rectB to a centred square
	/// half the screen wide, SpaceB from the top; in the game scene it reuses rectB from
	/// MenuRestart. The music, sound and shop icons sit in a row above the close button. With rectB
	/// 540 wide, SLOW = 324, KOEFA = 81 and KOEFB = 36.45, so the icons are 81 square and step
	/// 117.45 apart.
	/// </summary>
	void menuOptions(){
		float SpaceB = Screen.width / 100 * 4;
		float SpaceA = Screen.width / 100 * 15;
		
		// Holding timeButShare at 0 while the options are open restarts the share cooldown after
		// they close.
		timeButShare = 0f;
		
		if (numberScene == 0) { // Если на стартовой сцене задаём положения текстур стартового меню
			GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), Podlogka);
			rectB = new Rect(Screen.width / 4, SpaceB, (Screen.width / 2), (Screen.width / 2));	
		}
		
		if (numberScene == 1){ // Если на игровой сцене задаём положения текстур меню во время игры
			
		}
		
		
		float Koef = 4;


		float BFX = rectB.width / 100f * 20f;
		float SLOW = rectB.width / 100f * 60;
		float KOEFA = SLOW / Koef;
		float KOEFB = KOEFA / 100f * 45f;
		

		GUI.DrawTexture (rectB, TextureBACK);

		// The close button sits at the same rect as the share button in menuScore. rectCl is
		// shared, so CliCKSRECTAL's close handler reacts to it only while the options are
		// open.
		rectCl = new Rect(rectB.x + BFX, rectB.yMax - (SLOW/Koef * 1.7f), SLOW, SLOW/Koef);
		GUI.DrawTexture(rectCl, CLOSED);

		rectOFM = new Rect(rectCl.x, rectCl.y - (KOEFA + KOEFB), KOEFA, KOEFA);
		GUI.DrawTexture(rectOFM, OFFM);

		rectOFZ = new Rect(rectOFM.x + (KOEFA + KOEFB), rectCl.y - (KOEFA + KOEFB), KOEFA, KOEFA);
		GUI.DrawTexture(rectOFZ, OFFZ);

		rectMAGAZ = new Rect(rectOFZ.x + (KOEFA + KOEFB), rectCl.y - (KOEFA + KOEFB), KOEFA, KOEFA);
		GUI.DrawTexture(rectMAGAZ, MAGAZ);
	}

	void selfSHOP(){
	}


	/// <summary>
	/// Returns true when mouse button 0 is released this frame over the Rect, tested against
	/// mousePos from the last Update. It also plays ButZvuk on AUS when that clip is set and sound
	/// is on, even if the caller's later conditions reject the tap.
	/// </summary>
	public bool clickers(Rect rectCL)
	{
		if (rectCL.Contains(mousePos) && Input.GetKeyUp(KeyCode.Mouse0))	 {
			if (ButZvuk != null) {
				if (VRS.SingleEnam == true) {
					AUS.clip = ButZvuk;
					AUS.Play ();
				}
			}
			return true;	
		}
		return false;
	}

	/// <summary>
	/// Called from Update, so taps are tested against the rects as OnGUI last left them. In the
	/// option checks optionsM comes first in each &amp;&amp;, so when the panel is closed clickers
	/// is never called and no sound plays. Each settings change is saved at once through wrSet with
	/// VRS.mmm and VRS.bM.
	/// </summary>
	private void CliCKSRECTAL(){

		// Close waits for the same butA cooldown as the menu buttons, then restarts it.
		if (optionsM && clickers (rectCl) && butA >= 2f) { //Если нажали
			optionsM = false;
			LSD.wrSet(VRS.MusicEnam, VRS.SingleEnam, VRS.mmm, VRS.bM);
			butA = 0f;
		}

		// The toggles act only while the options are open and the shop is not visible, because
		// their last-drawn rects would otherwise still catch taps once the panel is gone.
		if (optionsM && clickers (rectOFM) && shopVis == false) { //Если нажали
			VRS.MusicEnam = !VRS.MusicEnam;
			LSD.wrSet(VRS.MusicEnam, VRS.SingleEnam, VRS.mmm, VRS.bM);
		}
		if (optionsM && clickers (rectOFZ) && shopVis == false) { //Если нажали
			VRS.SingleEnam = !VRS.SingleEnam;
			LSD.wrSet(VRS.MusicEnam, VRS.SingleEnam, VRS.mmm, VRS.bM);
		}
		// The shop icon starts a purchase through the Purchaser component on this object.
		if (optionsM && clickers (rectMAGAZ) && shopVis == false) { //Если нажали
			Purchaser cPur = gameObject.GetComponent<Purchaser>();
			cPur.BuyNonConsumable ();
		}
		// rectPauser and rectPauserPlay are assigned only while their buttons are drawn, so these
		// tests use the last positions drawn.
		if (clickers (rectPauser) && pauserB == false) { //Если нажали
			pauserB = true;
		}
		
		if (clickers (rectPauserPlay) && pauserB == true) { //Если нажали
			pauserB = false;
		}
	}



	/// <summary>
	/// Sets the time scale back to 1, which the pause overlay sets to 0, before reloading scene 1.
	/// </summary>
	private void RestartLevel() { //Перезагрузка уровня
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}

	private void ScaleICONS(){ //Выравнивание иконок относительно нормальных параметров
	}

}
