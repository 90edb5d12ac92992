/*
 * Stand-in for Unity's Social API (not Unity's code), a plain sign-in and leaderboard service:
 * the local user signs in on Authenticate, ReportScore keeps the best score per board, and
 * ShowLeaderboardUI prints the scores it was given.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Engine.Print("[social] signed in");
                callback(true);
            }
        }

        static LocalUser user = new LocalUser();
        static Dictionary<string, long> boards = new Dictionary<string, long>();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                long best;
                boards[board] = boards.TryGetValue(board, out best) ? Math.Max(best, score) : score;
                Engine.Print("[social] score " + score + " reported to " + board);
            }
            callback(ok);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (var board in boards) Engine.Print("[social] leaderboard " + board.Key + ": " + board.Value);
        }

        internal static void Reset()
        {
            user = new LocalUser();
            boards = new Dictionary<string, long>();
        }
    }
}
