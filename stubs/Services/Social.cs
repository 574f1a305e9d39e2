// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (Game Center / Play Games sign-in, not rebuilt): a local player who signs in; reported progress is kept in memory; the native boards only record that they were asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
        string id { get; }
        bool underage { get; }
    }

    public interface IScore
    {
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static readonly LocalUser player = new LocalUser();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        static Social()
        {
            UnityHost.Resetting += () =>
            {
                player.authenticated = false;
                progress.Clear();
            };
        }

        public static ILocalUser localUser
        {
            get { return player; }
        }

        public static void ShowLeaderboardUI()
        {
        }

        public static void ShowAchievementsUI()
        {
        }

        // Scores are never reported to the platform by the game (SDKManager.ReportScore is empty).
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            Device.Post(() => callback(new IScore[0]));
        }

        public static void ReportProgress(string achievementID, double progressValue, Action<bool> callback)
        {
            progress[achievementID] = progressValue;
            Device.Post(() => callback(true));
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            IAchievement[] list = progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray();
            Device.Post(() => callback(list));
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            public string userName { get { return "Player"; } }
            public string id { get { return "standin-player"; } }
            public bool underage { get { return false; } }

            public void Authenticate(Action<bool> callback)
            {
                Device.Post(() =>
                {
                    authenticated = true;
                    callback(true);
                });
            }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }
    }
}
