// Stand-in for the games service (GooglePlayGames): sign-in, leaderboard and achievements kept in
// memory. It is not the service; it signs in a local player and prints what it keeps.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public ILocalUser localUser { get; } = new LocalPlayer();

        /// <summary>Makes the service Social.Active; an active one is kept.</summary>
        public static PlayGamesPlatform Activate()
        {
            var platform = Social.Active as PlayGamesPlatform ?? new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[games] achievements: " + achievements.Count);
            foreach (var a in achievements) Console.WriteLine("[games]   " + a.Key + " " + a.Value + "%");
        }

        public void ShowLeaderboardUI(string board)
        {
            scores.TryGetValue(board, out var best);
            Console.WriteLine("[games] leaderboard " + board + ": " + best);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>The player on this machine; signing in always succeeds.</summary>
    public class LocalPlayer : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
