/*
 * Draws the in-game shop with immediate-mode GUI calls. A left column of buttons switches between
 * an eight-item bonus grid and a six-item skin grid. Clicking an affordable unowned item opens a
 * full-screen confirmation dialog. Ownership flags live in the VRS_C object and are copied into
 * the bonusOB lists by loadDataList at Start. Confirming writes the flag back to VRS_C, deducts
 * heroSC.coinsSumm and saves through loadSet.wrSHS. The shared timeBay timer must pass 1 before
 * the dialog's buttons respond, is reset to -1 on close, and must climb back to 0 before another
 * item can be opened or selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class shopMenu : MonoBehaviour {

	/// <summary>
	/// 0 shows the bonus grid and 1 the skin grid; the left-column buttons set it, and panelBAY
	/// also reads it to place the price.
	/// </summary>
	public int numberPanel;
	/// <summary>
	/// True while the purchase dialog is open; grid clicks cannot open a second dialog or select a
	/// skin while it is set.
	/// </summary>
	public bool bayPanel;
	/// <summary>
	/// References the list entry itself, so the dialog shows the same object whose setMy is later
	/// changed.
	/// </summary>
	bonusOB bonusBay;

	public Texture2D FONimage;

	public Texture2D butBonus,butSkins,butExit,butBay,butCansel;

	public Texture2D imageV;
	public Texture2D imageSet;
	public Texture2D coin;

	//список текстур бонусов
	public Texture2D bonus0,bonus1,bonus2,bonus3,bonus4,bonus5,bonus6,bonus7;

	/// <summary>
	/// Bonus entry i matches VRS flag b{i}; the list must hold at least eight entries because the
	/// grid and loadDataList index 0 to 7.
	/// </summary>
	public List<bonusOB> listBonuses;
	/// <summary>
	/// Skin entry i matches VRS flag s{i} and ListControlAnim[i]; the list must hold at least six
	/// entries.
	/// </summary>
	public List<bonusOB> imageSkinsList;

	public List<RuntimeAnimatorController> ListControlAnim;

	public heroSC HEROsc;
	VRS_C VRS;
	public loadSet LSD;

	/// <summary>
	/// Index into listBonuses of the item being bought, or -1. Opening a skin purchase sets it to
	/// -1, so only one of the two indexes is set when the dialog opens.
	/// </summary>
	public int numberListBay = -1;
	public int numberSkinBay = -1;

	/// <summary>
	/// Both values are percentages of the dialog width used by panelBAY to size the item picture;
	/// with a 510-wide dialog and swww 10 the picture gets 51 pixels plus its left offset.
	/// </summary>
	public float shhh=1;//высота окна подтверждения покупки
	public float swww=10;//ширина окна подтверждения покупки

	/// <summary>
	/// Negative values count up to 0 in renderSHOPmenu after a dialog closes; panelBAY counts it up
	/// while open, and its buttons only work once it exceeds 1.
	/// </summary>
	public float timeBay;

	void Start () {
		VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();
		LSD = GetComponent<loadSet> ();

		// The hero, camera and lidersSCR references and the saved ownership flags are only set up
		// when menuGUI.numberScene is 1; the drawing and purchase methods rely on them.
		if (GetComponent<menuGUI> ().numberScene == 1) {
			HEROsc = GameObject.Find ("hero").GetComponent<heroSC> ();
			loadDataList (); 
			// Applies the saved skin; VRS.skinNumer must be a valid index into ListControlAnim.
			GameObject.Find ("hero").GetComponent<Animator> ().runtimeAnimatorController = ListControlAnim [VRS.skinNumer];
			verhSH = GetComponent<menuGUI> ().sherer;
			cam = Camera.main;
			LDS = cam.GetComponent<lidersSCR> ();
		}
	}

	void Update () {
	
	}

	/// <summary>
	/// Copied from menuGUI.sherer in Start.
	/// </summary>
	public float verhSH;
	//нарисовать магаз
	public void renderSHOPmenu(){
	
		//размеры экрана
		int sw = Screen.width;
		int sh = Screen.height;

		//подложка
		Rect PODLOGKARect = new Rect(0, 0, Screen.width, Screen.height);
		// Covers the whole screen first, so everything drawn after it in this pass is layered on
		// top.
		GUI.DrawTexture(PODLOGKARect,GetComponent<menuGUI>().Podlogka);

		float shet = sw / 100 * 5;
		float xSkin = sw / 2-GetComponent<menuGUI> ().sherer;
		float yskin0 = sw / 100 * 10;
		float shet1 = sw / 100 * 5;
		float xgun = sw / 2-GetComponent<menuGUI> ().sherer;
		float ygun0 = sw / 100 * 6 + shet * 4;
		//Exit
		float shetExit = sw / 100 * 5;
		float xExit = sw / 2-GetComponent<menuGUI> ().sherer;
		float ysexit0 =sw / 100 * 5 + shet * 2.2f + ygun0;
		//величина смещения
		float smezh = ysexit0 - (ygun0 + shet1 * 2.7f);

		float ver = shet * 3 + shet1 * 3 + shetExit * 1.5f + smezh;

		//верхняя точка рисунка
		float verXRectRisynka = Screen.height / 2 - ver/2f ;

		// Vertical placement comes from menuGUI.verher and sizes from menuGUI.sherer. With sherer
		// 500, each column cell is 200 tall, buttons are 188 square after a 6 percent trim, the
		// exit button is 94 tall, and the panel to the right is 770 by 500.
		yskin0 = GetComponent<menuGUI> ().verher;
		ygun0 = yskin0 +  shet * 3.1f;

		ysexit0 =sw / 100 * 5 + shet * 2.1f+ygun0;

		float shhFon = GetComponent<menuGUI> ().sherer/5*2;
		float shetRisynok1 = GetComponent<menuGUI> ().sherer/5*2/100*6;
		float shetKnopki = GetComponent<menuGUI> ().sherer/5*2-shetRisynok1;
		shet1 = GetComponent<menuGUI> ().sherer/5;
		float sherKnopki =GetComponent<menuGUI> ().sherer/5-GetComponent<menuGUI> ().sherer/5/100*6;

		ygun0 = yskin0 +  shhFon;
		ysexit0 = shhFon + ygun0;

		float xpos2 = sw / 100 * 5;

		//поле бонусов
		float capBonus = xSkin + shhFon;
		float vertBonus = yskin0;
		float shPanel = GetComponent<menuGUI> ().sherer * 1.54f;

		ver = GetComponent<menuGUI> ().sherer;

		//панель бонусы
		Rect RisynRect = new Rect (xSkin, yskin0, shetKnopki, shetKnopki);
		GUI.DrawTexture(RisynRect,butBonus);
		// The chosen grid persists in numberPanel across frames.
		if (GetComponent<menuGUI> ().clickers (RisynRect)) {
			numberPanel = 0;
		}

		Rect RectInfSkin = new Rect(xgun, ygun0, shetKnopki, shetKnopki);
		GUI.DrawTexture(RectInfSkin,butSkins);
		if (GetComponent<menuGUI> ().clickers (RectInfSkin)) {
			numberPanel = 1;
		}

		//кнопка выход
		Rect RIsunExit = new Rect(xExit,ysexit0,shetKnopki,sherKnopki);
		GUI.DrawTexture(RIsunExit,butExit);
		if (GetComponent<menuGUI> ().clickers (RIsunExit)) {
			// Clears menuGUI.shopVis; the rest of this pass still draws.
			GetComponent<menuGUI> ().shopVis = false;
		}

		//рисовать фон
		Rect gonRect = new Rect(capBonus, vertBonus,shPanel,ver);
		GUI.DrawTexture(gonRect,FONimage);
		drawSummCoins (gonRect.x,gonRect.y,gonRect.width);

		//рисовнаие панели бонусов
		if (numberPanel == 0) {
			panel_bonuses (gonRect.x, gonRect.y, gonRect.width, gonRect.height,shet*4.1f);
		}

		//рисовнаие панели  скинов
		if (numberPanel == 1) {
			panel_skins (gonRect.x, gonRect.y, gonRect.width, gonRect.height,shet*4.1f);
		}

		//рисовка панели подтверждения покупки
		if (bayPanel) {
			// Drawn last, so the dialog covers the grids drawn earlier in the same pass.
			panelBAY (bonusBay,numberListBay);
		}
		// After a dialog closes timeBay is -1; frame time is added until it reaches 0 or above,
		// and until then the grids ignore clicks.
		if (timeBay < 0) {
			timeBay += Time.deltaTime*1;
		}
	}

	//рисовнаие панели бонусов
	void panel_bonuses(float xleft, float yleft,float shPodlogka,float shwPodlogka,float sh){
		sh /= 2f;

		int sw = Screen.width;
		int sh1 = Screen.height;

		// shwPodlogka receives the panel height and shPodlogka its width; the grid starts 18 and
		// 11 percent of the height in from the panel corner.
		xleft += shwPodlogka/100*18;
		yleft += shwPodlogka/100*11;

		// Columns are 20 percent of the panel width apart and icons 17 percent wide, so a 770-wide
		// panel gives 154-pixel steps and 130.9-pixel icons.
		float x1 = shPodlogka/100*20;
		float w1 = shPodlogka/100*17;

		Rect RisynRect = new Rect (xleft, yleft, sh, sh);
		Rect RectBay;

		// The second row sits 45 percent of the panel height below the first.
		float Yleft1 = yleft + shwPodlogka/100*45;

		GUIStyle Standart1 = new GUIStyle ();
		Standart1.alignment = TextAnchor.MiddleLeft;
		// Integer math gives 1/40 of the screen height, e.g. 1080 gives 27.
		Standart1.fontSize = sh1 * 2 / 80;
		Standart1.normal.textColor = new Color (1, 1, 0, 1);
		Standart1.font = GetComponent<menuGUI> ().FONTTEXT;

		// Indexes 0-3 form the top row and 4-7 the bottom row; the two branches differ only in row
		// and column offset.
		for (int i = 0; i < 8; i++) {
			if (i < 4) {
				RisynRect = new Rect (xleft+x1*i, yleft, w1, w1);
				GUI.DrawTexture (RisynRect, listBonuses [i].textureBonus);

				RectBay = new Rect (RisynRect.x+w1/2.7f, RisynRect.y + RisynRect.height, w1, w1/2.8f);
				Rect RectYesSet = new Rect (RisynRect.x+RisynRect.width/2.5f, RisynRect.y + RisynRect.height+RisynRect.width/8f, RisynRect.width/4f, RisynRect.width/4f);

				// Unowned items show a coin and price under the icon; owned ones show the tick
				// image instead.
				if (!listBonuses [i].setMy) {
					Rect monaRect = new Rect(RisynRect.x+w1/9.5f,  RectBay.y+w1/10, w1/5, w1/5);
					GUI.DrawTexture(monaRect,coin);
					GUI.Label(RectBay,listBonuses [i].price+"",Standart1);
				} else {
					GUI.DrawTexture (RectYesSet, imageV);
				}
				// A click opens the dialog only if the hero can afford the item, does not own it,
				// no dialog is open and timeBay is 0 or above; with too few coins nothing happens.
				if (HEROsc.coinsSumm >= listBonuses [i].price && !listBonuses [i].setMy && GetComponent<menuGUI> ().clickers (RisynRect)) {
					if (!bayPanel&&timeBay>=0) {
						bayPanel = true;
						// Clearing numberSkinBay makes confirm charge the bonus list only.
						bonusBay = listBonuses [i];
						numberListBay = i;
						numberSkinBay = -1;
					}
				}
			} else {
				RisynRect = new Rect (xleft + x1 * (i - 4), Yleft1, w1, w1);
				GUI.DrawTexture (RisynRect, listBonuses [i].textureBonus);

				RectBay = new Rect (RisynRect.x+w1/2.7f, RisynRect.y + RisynRect.height, w1, w1/2.8f);
				Rect RectYesSet = new Rect (RisynRect.x+RisynRect.width/2.5f, RisynRect.y + RisynRect.height+RisynRect.width/8f, RisynRect.width/4f, RisynRect.width/4f);

				if (!listBonuses [i].setMy) {
					Rect monaRect = new Rect(RisynRect.x+w1/9.5f,  RectBay.y+w1/10, w1/5, w1/5);
					GUI.DrawTexture(monaRect,coin);
					GUI.Label(RectBay,listBonuses [i].price+"",Standart1);
				} else {
					GUI.DrawTexture (RectYesSet, imageV);
				}
				if (HEROsc.coinsSumm >= listBonuses [i].price && !listBonuses [i].setMy && GetComponent<menuGUI> ().clickers (RisynRect) ) {
					if (!bayPanel&&timeBay>=0) {
						bayPanel = true;
						bonusBay = listBonuses [i];
						numberListBay = i;
						numberSkinBay = -1;
					}
				}
			}
		}
	}

	//рисовнаие панели  скинов
	void panel_skins(float xleft, float yleft,float shPodlogka,float shwPodlogka,float sh){
		sh /= 2f;

		int sw = Screen.width;
		int sh1 = Screen.height;

		// Same layout as the bonus grid, but 3 per row, columns 30 percent of the panel width
		// apart, starting 9 percent of the height down.
		xleft += shwPodlogka/100*18;
		yleft += shwPodlogka/100*9;

		float x1 = shPodlogka/100*30;
		float w1 = shPodlogka/100*17;

		Rect RisynRect = new Rect (xleft, yleft, sh, sh);
		Rect RectBay;

		float Yleft1 = yleft + shwPodlogka/100*45;

		GUIStyle Standart1 = new GUIStyle ();
		Standart1.alignment = TextAnchor.MiddleLeft;
		Standart1.fontSize = sh1 * 2 / 80;
		Standart1.normal.textColor = new Color (1, 1, 0, 1);
		Standart1.font = GetComponent<menuGUI> ().FONTTEXT;

		for (int i = 0; i < 6; i++) {
			if (i < 3) {
				RisynRect = new Rect (xleft+x1*i, yleft, w1, w1);
				GUI.DrawTexture (RisynRect, imageSkinsList [i].textureBonus);

				RectBay = new Rect (RisynRect.x+w1/2.7f, RisynRect.y + RisynRect.height, w1, w1/2.8f);
				// Wide button under an owned but unselected skin; a click on it or on the icon
				// selects that skin.
				Rect RectYesSet = new Rect (RisynRect.x, RisynRect.y + RisynRect.height+RisynRect.width/20, RisynRect.width, RisynRect.width/2f);
				if (!imageSkinsList [i].setMy) {
					Rect monaRect = new Rect(RisynRect.x+w1/9.5f,  RectBay.y+w1/10, w1/5, w1/5);
					GUI.DrawTexture(monaRect,coin);
					GUI.Label(RectBay,imageSkinsList [i].price+"",Standart1);
				} else {
					if (!imageSkinsList [i].selected) {
						GUI.DrawTexture (RectYesSet, imageSet);
						if (GetComponent<menuGUI>().clickers(RisynRect)||GetComponent<menuGUI>().clickers(RectYesSet)) {
							if (!bayPanel&&timeBay>=0) {
								// Clears selected on all six entries before marking this one, so
								// exactly one skin is selected; then it stores the index in
								// VRS.skinNumer, swaps the hero's animator controller and saves.
								for (int k = 0; k < 6; k++) {
									imageSkinsList [k].selected = false;
								}
								imageSkinsList [i].selected = true;
								VRS.skinNumer = i;

								GameObject.Find ("hero").GetComponent<Animator> ().runtimeAnimatorController = ListControlAnim [VRS.skinNumer];

								LSD.wrSHS ();
							}
						}
					} else {
						// The selected skin shows the small tick at the spot the bonus grid uses.
						RectYesSet = new Rect (RisynRect.x+RisynRect.width/2.5f, RisynRect.y + RisynRect.height+RisynRect.width/8f, RisynRect.width/4f, RisynRect.width/4f);
						GUI.DrawTexture (RectYesSet, imageV);
					}
				}
				// Same purchase gate as the bonus grid; owned skins fail the setMy check, so
				// selecting and buying cannot both happen on one click.
				if (HEROsc.coinsSumm >= imageSkinsList [i].price && !imageSkinsList [i].setMy && GetComponent<menuGUI> ().clickers (RisynRect) ) {
					if (!bayPanel&&timeBay>=0) {
						bayPanel = true;
						bonusBay = imageSkinsList [i];
						// Clearing numberListBay makes confirm charge the skin list only.
						numberListBay = -1;
						numberSkinBay = i;
					}
				}
			} else {
				// Indexes 3-5 form the bottom row.
				RisynRect = new Rect (xleft + x1 * (i - 3), Yleft1, w1, w1);
				GUI.DrawTexture (RisynRect, imageSkinsList [i].textureBonus);

				RectBay = new Rect (RisynRect.x+w1/2.7f, RisynRect.y + RisynRect.height, w1, w1/2.8f);
				Rect RectYesSet = new Rect (RisynRect.x, RisynRect.y + RisynRect.height+ RisynRect.width/20, RisynRect.width, RisynRect.width/2f);
				if (!imageSkinsList [i].setMy) {
					Rect monaRect = new Rect(RisynRect.x+w1/9.5f,  RectBay.y+w1/10, w1/5, w1/5);
					GUI.DrawTexture(monaRect,coin);
					GUI.Label(RectBay,imageSkinsList [i].price+"",Standart1);
				} else {
					if (!imageSkinsList [i].selected) {
						GUI.DrawTexture (RectYesSet, imageSet);
						if (GetComponent<menuGUI>().clickers(RisynRect)||GetComponent<menuGUI>().clickers(RectYesSet)) {
							if (!bayPanel&&timeBay>=0) {
								for (int k = 0; k < 6; k++) {
									imageSkinsList [k].selected = false;
								}
								imageSkinsList [i].selected = true;

								VRS.skinNumer = i;

								GameObject.Find ("hero").GetComponent<Animator> ().runtimeAnimatorController = ListControlAnim [VRS.skinNumer];

								LSD.wrSHS ();
							}
						}
					} else {
						RectYesSet = new Rect (RisynRect.x+RisynRect.width/2.5f, RisynRect.y + RisynRect.height+RisynRect.width/8f, RisynRect.width/4f, RisynRect.width/4f);
						GUI.DrawTexture (RectYesSet, imageV);
					}
				}
				if (HEROsc.coinsSumm >= imageSkinsList [i].price && !imageSkinsList [i].setMy && GetComponent<menuGUI> ().clickers (RisynRect)) {
					if (!bayPanel&&timeBay>=0) {
						bayPanel = true;
						bonusBay = imageSkinsList [i];
						numberListBay = -1;
						numberSkinBay = i;
					}
				}
			}
		}
	}

	//рисовка панели подтверждения покупки
	Camera cam;
	void panelBAY(bonusOB bonusBay,int numerListBay){
		// Advances each time the dialog is drawn; both buttons ignore clicks until it exceeds 1.
		timeBay += Time.deltaTime*1;


		float sh = Screen.height;
		float sw = Screen.width;
		int sh1 = Screen.height;

		//подложка
		Rect PODLOGKARect = new Rect(0, 0, Screen.width, Screen.height);
		GUI.DrawTexture(PODLOGKARect,GetComponent<menuGUI>().Podlogka);

		// On a 1000 by 600 screen the box is placed at (240, 150) and, since its size adds the
		// position back in, spans 510 by 300.
		float xleft = sw/2-sw/100f*26;
		float yleft = sh/2 - sh / 100f*25;
		float shw = xleft + sw / 100f*27;
		float shh = yleft + sh / 100f*25;
		float shet = sh / 100f*17;

		//фон
		Rect RisynokRect = new Rect(xleft,yleft,shw,shh);
		GUI.DrawTexture(RisynokRect,FONimage);

		//сам бонус
		xleft = xleft + RisynokRect.width / 100f*15;
		float yBonus = yleft + RisynokRect.height/100f*5;
		float wi = xleft+RisynokRect.width/100*swww;
		float he = yBonus+RisynokRect.width/100*shhh;

		//рисунок бонуса
		Rect BonusRect = new Rect(xleft,yBonus,wi,he);
		GUI.DrawTexture(BonusRect,bonusBay.textureBay);

		GUIStyle Standart1 = new GUIStyle ();
		Standart1.alignment = TextAnchor.UpperLeft;
		Standart1.fontSize = sh1 * 2 / 80;
		Standart1.normal.textColor = new Color (1, 1, 0, 1);
		Standart1.font = GetComponent<menuGUI> ().FONTTEXT;

		//ценник
		float yWWWW = yleft + RisynokRect.height / 100 * 50;

		// The price row sits at 47 percent of the box height for bonuses and at 50 percent for
		// skins, with the coin and text shifted differently for each grid.
		if (numberPanel == 0) {
			yWWWW = yleft + RisynokRect.height / 100 * 47;
			Rect monaRect = new Rect(xleft+shet/2.5f,  yWWWW+shet/20, shet/6, shet/6);

			GUI.DrawTexture(monaRect,coin);

			Rect PricesRect = new Rect(xleft+shet/1.6f,  yWWWW, wi/2, he);

			GUI.Label(PricesRect,bonusBay.price+"",Standart1);
		}
		if (numberPanel == 1) {
			yWWWW = yleft + RisynokRect.height / 100 * 50;
			Rect monaRect = new Rect(xleft+shet/1.7f, yWWWW+shet/20, shet/6,shet/6);

			GUI.DrawTexture(monaRect,coin);

			Rect PricesRect = new Rect(xleft+shet/1.2f,  yWWWW, wi/2, he);

			GUI.Label(PricesRect,bonusBay.price+"",Standart1);
		}

		//кнопка отмена
		float x0 = sw / 2f - sw/100*18;
		float y0 = yleft+shw/100*38;
		float w0 = sw/100*15;
		float h0 = sh/100*12;
		Rect RIsunCanselRect = new Rect(x0,y0,w0,h0);
		GUI.DrawTexture(RIsunCanselRect,butCansel);
		// Cancel changes no ownership or coins; timeBay -1 starts the cooldown before the grids
		// react again.
		if (GetComponent<menuGUI> ().clickers (RIsunCanselRect)&&(timeBay>1)) {
			timeBay = -1;
			bonusBay = null;
			bayPanel = false;
			numberListBay = -1;
		}

		//кнопка подтвердить
		float x1 = sw / 2f + sw / 100 * 3;
		float y1 = yleft+shw/100*38;
		float w1 = sw/100*15;
		float h1 = sh/100*12;
		Rect RIsunBayRect = new Rect(x1,y1,w1,h1);
		GUI.DrawTexture(RIsunBayRect,butBay);
		if (GetComponent<menuGUI> ().clickers (RIsunBayRect)&&(timeBay>1)) {
			// Opening either kind of purchase clears the other index, so at most one of these
			// blocks runs. The restatus call saves once before the price is deducted, and this
			// method saves again below.
			if (numberListBay !=-1) {
				restatusBonuses (numberListBay);
				listBonuses [numberListBay].setMy = true;
				HEROsc.coinsSumm -= listBonuses [numberListBay].price;
			}
			if (numberSkinBay !=-1) {
				restatusSkins (numberSkinBay);
				imageSkinsList [numberSkinBay].setMy = true;
				HEROsc.coinsSumm -= imageSkinsList [numberSkinBay].price;
			}
			timeBay = -1;
			bonusBay = null;
			bayPanel = false;
			numberListBay = -1;
			numberSkinBay = -1;

			// Saves after the coins are deducted and the indexes are cleared.
			LSD.wrSHS ();
		}
	}

	/// <summary>
	/// Sets the VRS flag for bonus 0-7, counts it in sumBonus and calls LDS.allBonuses once the
	/// count reaches 8; a number outside 0-7 matches no case but is still counted.
	/// </summary>
	void restatusBonuses(int number){
		switch (number) {
		case 0:
			VRS.b0 = true;
			break;
		case 1:
			VRS.b1 = true;
			break;
		case 2:
			VRS.b2 = true;
			break;
		case 3:
			VRS.b3 = true;
			break;
		case 4:
			VRS.b4 = true;
			break;
		case 5:
			VRS.b5 = true;
			break;
		case 6:
			VRS.b6 = true;
			break;
		case 7:
			VRS.b7 = true;
			break;
		}
			
		VRS.sumBonus++;
		// The == test fires only on the purchase that brings the count to exactly 8.
		if (VRS.sumBonus==8) {
			LDS.allBonuses();
		}

		GetComponent<loadSet> ().wrSHS ();
	}
	/// <summary>
	/// lidersSCR component from the main camera, fetched in Start only in scene 1.
	/// </summary>
	lidersSCR LDS;
	/// <summary>
	/// Skin counterpart of restatusBonuses: flags s0-s5 and calls LDS.allSkins when sumSkins
	/// reaches exactly 6.
	/// </summary>
	void restatusSkins(int number){
		switch (number) {
		case 0:
			VRS.s0 = true;
			break;
		case 1:
			VRS.s1 = true;
			break;
		case 2:
			VRS.s2 = true;
			break;
		case 3:
			VRS.s3 = true;
			break;
		case 4:
			VRS.s4 = true;
			break;
		case 5:
			VRS.s5 = true;
			break;
		}
		VRS.sumSkins++;
		if (VRS.sumSkins==6) {
			LDS.allSkins();
		}
		GetComponent<loadSet> ().wrSHS ();
	}

	/// <summary>
	/// The switch maps each loop index to the matching VRS field: b0-b7 for bonuses and s0-s5 for
	/// skins.
	/// </summary>
	void loadDataList(){
		for (int i = 0; i < 8; i++) {
			switch (i) {
			case 0:
				listBonuses [i].setMy = VRS.b0;
				break;
			case 1:
				listBonuses [i].setMy = VRS.b1;
				break;
			case 2:
				listBonuses [i].setMy = VRS.b2;
				break;
			case 3:
				listBonuses [i].setMy = VRS.b3;
				break;
			case 4:
				listBonuses [i].setMy = VRS.b4;
				break;
			case 5:
				listBonuses [i].setMy = VRS.b5;
				break;
			case 6:
				listBonuses [i].setMy = VRS.b6;
				break;
			case 7:
				listBonuses [i].setMy = VRS.b7;
				break;
			}
		}
		for (int j = 0; j < 6; j++) {
			switch (j) {
			case 0:
				imageSkinsList [j].setMy = VRS.s0;
				break;
			case 1:
				imageSkinsList [j].setMy = VRS.s1;
				break;
			case 2:
				imageSkinsList [j].setMy = VRS.s2;
				break;
			case 3:
				imageSkinsList [j].setMy = VRS.s3;
				break;
			case 4:
				imageSkinsList [j].setMy = VRS.s4;
				break;
			case 5:
				imageSkinsList [j].setMy = VRS.s5;
				break;
			}
		}
		// The skin in VRS.skinNumer is treated as owned and selected even if its s flag is false,
		// so it is never offered for sale.
		imageSkinsList [VRS.skinNumer].setMy=true;
		imageSkinsList [VRS.skinNumer].selected=true;
	}

	/// <summary>
	/// Appends eight placeholder entries, each using bonus0 and price 1000.
	/// </summary>
	void createrListBonuses(){
		for (int i = 0; i < 8; i++) {
			bonusOB nedBonus = new bonusOB {
				textureBonus = bonus0,
				price = 1000,
				setMy = false
			};

			listBonuses.Add (nedBonus);
		}
	}

	//рисуем количество коинов
	void drawSummCoins(float x,float y,float w){
		// Draws menuGUI.miniCoins() right-aligned in the box menuGUI defines, then a square coin
		// icon as wide as the font size, 10 percent of the box width to its right.
		float shet = Screen.width / 100*3.2f;
		float xPosCoins =GetComponent<menuGUI> ().xPosCoins;
		float yPosCoins =GetComponent<menuGUI> ().yPosCoins;
		float wPosCoins =GetComponent<menuGUI> ().wPosCoins;

		float KER1 = wPosCoins/100*10;
		float KER2 = yPosCoins/100*10;

		GUIStyle Standart1 = new GUIStyle ();
		Standart1.alignment = TextAnchor.UpperRight;
		Standart1.fontSize = GetComponent<menuGUI> ().sizeFontCoins;
		Standart1.normal.textColor = new Color (1, 1, 0, 1);
		Standart1.font = GetComponent<menuGUI> ().FONTTEXT;
		Rect HeroMonetiRect2 = new Rect(xPosCoins,yPosCoins, wPosCoins, Screen.height*2/100);
		GUI.Label(HeroMonetiRect2, GetComponent<menuGUI> ().miniCoins()+"" ,Standart1);


		float w4 = yPosCoins/100*9;
		float w5 = HeroMonetiRect2.width/100*30;
		// The icon is lowered by a 5.5th of the font size, 6 pixels at size 33.
		Rect RisynainkaRect = new Rect(xPosCoins+wPosCoins+KER1,yPosCoins+Standart1.fontSize/5.5f,Standart1.fontSize,Standart1.fontSize);
		GUI.DrawTexture(RisynainkaRect,GetComponent<menuGUI> ().CoinsGUI);
	}
}
