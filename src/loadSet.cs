/*
 * Saves settings and progress as plain text files in Application.persistentDataPath, one value per
 * line, and reads them back into the shared VRS_C. Awake finds VRS and loads both files, so
 * scripts whose Start runs later see the saved values. wrSet writes the settings file and also
 * submits the best distance to the leaderboard through the lidersSCR on the same GameObject. wrSHS
 * writes the progress file. Readers match values by line position, so the write order and the
 * index checks in readSET must change together.
 */
using UnityEngine;
using System.IO;

public class loadSet : MonoBehaviour {

	VRS_C VRS;
	public bool wr;

	void Awake ()
	{
				VRS = GameObject.Find ("VRS").GetComponent<VRS_C> ();
				readSET ();
	}

	// Use this for initialization
	void Start () {
		wr = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Writes four lines: the music flag, the sound flag, the coin total and the best distance. The
	/// file is replaced on every call, and the distance is then sent to the leaderboard.
	/// </summary>
	public void wrSet (bool musicA, bool soundA, int MMM, float bm )
	{
		string path = Application.persistentDataPath+"/SET.ttt";
		string data = musicA.ToString () + System.Environment.NewLine;
		data = data + soundA.ToString () + System.Environment.NewLine;
		data = data + MMM.ToString () + System.Environment.NewLine;
		data = data + bm.ToString ();
		File.WriteAllText (path, data, System.Text.Encoding.UTF8);
		Debug.Log (path + " " + data);
		adLider (bm);
	}
	private void adLider ( float bm )
	{
		GetComponent<lidersSCR> ().addMonetsLiders (bm);
	}

	/// <summary>
	/// Writes 22 lines, with no trailing newline: eight b flags, skinNumer, six s flags, then seven
	/// counters. readSET's nom2 indices 0 to 21 follow this exact order.
	/// </summary>
	public void wrSHS ()
	{       string path = Application.persistentDataPath+"/SHS.ttt";
		string data = VRS.b0.ToString () + System.Environment.NewLine;
		data = data + VRS.b1.ToString () + System.Environment.NewLine;
		data = data + VRS.b2.ToString () + System.Environment.NewLine;
		data = data + VRS.b3.ToString () + System.Environment.NewLine;
		data = data + VRS.b4.ToString () + System.Environment.NewLine;
		data = data + VRS.b5.ToString () + System.Environment.NewLine;
		data = data + VRS.b6.ToString () + System.Environment.NewLine;
		data = data + VRS.b7.ToString () + System.Environment.NewLine;
		data = data + VRS.skinNumer.ToString () + System.Environment.NewLine;
		data = data + VRS.s0.ToString () + System.Environment.NewLine;
		data = data + VRS.s1.ToString () + System.Environment.NewLine;
		data = data + VRS.s2.ToString () + System.Environment.NewLine;
		data = data + VRS.s3.ToString () + System.Environment.NewLine;
		data = data + VRS.s4.ToString () + System.Environment.NewLine;
		data = data + VRS.s5.ToString () + System.Environment.NewLine;
		data = data + VRS.sumBonus.ToString () + System.Environment.NewLine;
		data = data + VRS.sumSkins.ToString () + System.Environment.NewLine;
		data = data + VRS.sumCat.ToString () + System.Environment.NewLine;
		data = data + VRS.summDead.ToString () + System.Environment.NewLine;
		data = data + VRS.sumBat.ToString () + System.Environment.NewLine;
		data = data + VRS.sumOgneGo.ToString () + System.Environment.NewLine;
		data = data + VRS.sumTeleport.ToString ();
		File.WriteAllText (path, data, System.Text.Encoding.UTF8);
	}

	/// <summary>
	/// Music and sound default to true when SET.ttt is missing. Other VRS fields keep their current
	/// values when a file or line is absent. A line that the bool, int or float Parse cannot read
	/// throws an exception, and the lines after it are not read.
	/// </summary>
	public void readSET()
	{

		string pathSET = Application.persistentDataPath + "/SET.ttt";
		int nom = 0;
		int nom2 = 0;
		string line;
		bool music = true;
		bool single = true;
		if (File.Exists (pathSET))
				{
						using StreamReader setgame = new StreamReader (pathSET);
						while ((line = setgame.ReadLine ()) != null) {
								// Lines are matched by their 0-based index; lines past index 3 are
								// read and ignored.
								if (nom == 3) {				VRS.bM = float.Parse (line); }
								if (nom == 2) {VRS.mmm = int.Parse (line); }
								if (nom == 1) {single = bool.Parse (line); }
								if (nom == 0) {music = bool.Parse (line); }
								
								nom++;
						} 
						setgame.Close ();
		
				}
		// These are assigned even without a file, so the defaults take effect.
		VRS.MusicEnam = music;
		VRS.SingleEnam = single;
		nom2 = 0;
		string pathSHS = Application.persistentDataPath + "/SHS.ttt";
		if (File.Exists (pathSHS)) 
				{
						using StreamReader afterGame = new StreamReader (pathSHS);
						while ((line = afterGame.ReadLine()) != null) {
                // Each line is parsed into the VRS field at its position in wrSHS's write order; a
                // file with fewer lines leaves the later fields unchanged.
                if (nom2 == 0) {VRS.b0 = bool.Parse (line);
						} if (nom2 == 1) {VRS.b1 = bool.Parse (line);
						} if (nom2 == 2) {VRS.b2 = bool.Parse (line);
						} if (nom2 == 3) {VRS.b3 = bool.Parse (line);
						} if (nom2 == 4) {VRS.b4 = bool.Parse (line);
						} if (nom2 == 5) {VRS.b5 = bool.Parse (line);
						}if (nom2 == 6) {
								VRS.b6 = bool.Parse (line);
						}if (nom2 == 7) {
								VRS.b7 = bool.Parse (line);
						}if (nom2 == 8) {
								VRS.skinNumer = int.Parse (line);
						}if (nom2 == 9) {
								VRS.s0 = bool.Parse (line);
		
						}if (nom2 == 10) {
								VRS.s1 = bool.Parse (line);
						}if (nom2 == 11) {
								VRS.s2 = bool.Parse (line);
						}if (nom2 == 12) {
								VRS.s3 = bool.Parse (line);
						}if (nom2 == 13) {
								VRS.s4 = bool.Parse (line);
						}if (nom2 == 14) {
								VRS.s5 = bool.Parse (line);
						}if (nom2 == 15) {
								VRS.sumBonus = int.Parse (line);
						}if (nom2 == 16) {
								VRS.sumSkins = int.Parse (line);
						}if (nom2 == 17) {
								VRS.sumCat = int.Parse (line);
						}if (nom2 == 18) {
								VRS.summDead = int.Parse (line);
				} if (nom2 == 19) {
						VRS.sumBat = int.Parse (line);
				}if (nom2 == 20) {
						VRS.sumOgneGo = int.Parse (line);
				}if (nom2 == 21) {
						VRS.sumTeleport = int.Parse (line);
				}
                nom2++;
						}
						afterGame.Close ();
		}
	}
}
