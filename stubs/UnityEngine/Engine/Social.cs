// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the default platform signs in only while Application.internetReachability is online (offline fails, as a phone without a network); reported scores are kept, leaderboard UI openings and score loads recorded; a plugin may set Social.Active.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) => Active.LoadScores(leaderboardID, callback);

        // A fresh world starts on the default platform, signed out.
        internal static void Reset() => Active = new Local();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        // A platform that keeps no achievements reports nothing.
        void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback?.Invoke(false);
    }

    public class Local : ISocialPlatform, ILocalUser
    {
        private class Score : IScore
        {
            public string leaderboardID { get; set; }
            public long value { get; set; }
        }

        public readonly List<IScore> reportedScores = new List<IScore>();
        public readonly List<string> loadedBoards = new List<string>();
        public int leaderboardUIShown { get; private set; }

        public ILocalUser localUser => this;
        public bool authenticated { get; private set; }
        // The account this device signs in with; a test may sign in as another player.
        public string id { get; set; } = "local-player";

        private static bool online => Application.internetReachability != NetworkReachability.NotReachable;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = authenticated || online;
            callback?.Invoke(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool sent = authenticated && online;
            if (sent) reportedScores.Add(new Score { leaderboardID = board, value = score });
            callback?.Invoke(sent);
        }

        public void ShowLeaderboardUI() => leaderboardUIShown++;

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            loadedBoards.Add(leaderboardID);
            callback?.Invoke(authenticated && online ? reportedScores.Where(s => s.leaderboardID == leaderboardID).ToArray() : new IScore[0]);
        }
    }
}
