/*
 * Connects the game to the Google Play Games platform and forwards scores and achievements to it.
 * Activater must run first: it activates the platform and authenticates, storing the result in the
 * menuGUI on the same GameObject. Every reporting method does nothing unless the local user is
 * authenticated. Each report passes a callback whose result is not acted on.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class lidersSCR : MonoBehaviour {
		
		
		string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
		string All_bonuses = "ACHIEVEMENT_ALL_BONUSES_ID_PLACEHOLDER";
		string All_skins = "ACHIEVEMENT_ALL_SKINS_ID_PLACEHOLDER";
		string Cats100 = "ACHIEVEMENT_CATS100_ID_PLACEHOLDER";
		string DeathExpert = "ACHIEVEMENT_DEATH_EXPERT_ID_PLACEHOLDER";
		string BatRobber = "ACHIEVEMENT_BAT_ROBBER_ID_PLACEHOLDER";
		string TeleportMaster = "ACHIEVEMENT_TELEPORT_MASTER_ID_PLACEHOLDER";
		string ExtinguisherRacer = "ACHIEVEMENT_EXTINGUISHER_RACER_ID_PLACEHOLDER";
		string RobbyRich = "ACHIEVEMENT_ROBBY_RICH_ID_PLACEHOLDER";
		string ExtremelyRich = "ACHIEVEMENT_EXTREMELY_RICH_ID_PLACEHOLDER";
		string Millionaire = "ACHIEVEMENT_MILLIONAIRE_ID_PLACEHOLDER";
		
	
		// Use this for initialization
		void Start () {
		}
		
		
	
	void Update () {
				
	}

		
		/// <summary>
		/// The authentication callback writes the same success value in both branches, so connectA
		/// becomes false after a failed sign-in.
		/// </summary>
		public void Activater ()
		{
				PlayGamesPlatform.Activate ();
								
				Social.localUser.Authenticate((bool success) => {
						if (success) {
								GetComponent<menuGUI>().connectA = success;
								Debug.Log("You've successfully logged in");
						} else {
					GetComponent<menuGUI>().connectA = success;
								Debug.Log("Login failed for some reason");
								
						}
				});
		}
	
	
	#region Leader_Reports

		public void ShowLiders ()
		{
				if (Social.localUser.authenticated) {
						((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
				} 
		}
		
		/// <summary>
		/// The float distance is truncated toward zero before it is reported, so 123.9 is submitted
		/// as 123.
		/// </summary>
		public void addMonetsLiders (float metrs)
		{
				if (Social.localUser.authenticated) {
						Social.ReportScore ((int)metrs, leaderboard, (bool success) => {
								if (success){
										
								}
						});
				}
		}
		
		/// <summary>
		/// A progress of 100 reports the achievement as fully complete; every method below uses the
		/// same value.
		/// </summary>
		public void allBonuses ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (All_bonuses, 100, (bool success) => {
				
						});
				} 

		}

		public void allSkins ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (All_skins, 100, (bool success) => {
				
						});
				} 
		}

		public void Cats100f ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (Cats100, 100, (bool success) => {
				
						});
				} 
		}	

		/// <summary>
		/// Called by heroSC.startOver when the saved death count is exactly 1000.
		/// </summary>
		public void dead1000 ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (DeathExpert, 100, (bool success) => {
								
						});
				} 
		}
		public void Bat1000 ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (BatRobber, 100, (bool success) => {
				
						});
				} 
		}
		public void OgneGoOpen ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (ExtinguisherRacer, 100, (bool success) => {
				
						});
				} 
		}
		public void teleportOpen ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (TeleportMaster, 100, (bool success) => {
				
						});
				} 
		}
		public void Coins1 ()
		{
				if (Social.localUser.authenticated) {
						
						Social.ReportProgress (RobbyRich, 100, (bool success) => {
								
						});
				} 
		}
		public void Coins2 ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (ExtremelyRich, 100, (bool success) => {
				
						});
				} 
		}
		public void Coins3 ()
		{
				if (Social.localUser.authenticated) {
						Social.ReportProgress (Millionaire, 100, (bool success) => {
								
						});
				} 
		}
		#endregion
}
