// Stand-in for Unity's Social API over Game Center (a sign-in service): a local user the host names,
// friends the host adds; Authenticate succeeds; ReportScore keeps each user's best per board, and a
// leaderboard's LoadScores answers the kept scores of the users in its filter.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        internal class UserProfile : IUserProfile
        {
            public UserProfile(string id, string userName) { this.id = id; this.userName = userName; }
            public string id { get; private set; }
            public string userName { get; private set; }
            public override string ToString() { return userName; }
        }

        internal class LocalUser : UserProfile, ILocalUser
        {
            internal readonly List<IUserProfile> friendList = new List<IUserProfile>();

            public LocalUser(string id, string userName) : base(id, userName) { }

            public bool authenticated { get; private set; }
            public IUserProfile[] friends { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always succeeds here, and the callback runs before the method returns,
                // unlike Game Center, where sign-in completes asynchronously and can fail.
                authenticated = true;
                callback(true);
            }

            public void LoadFriends(Action<bool> callback)
            {
                friends = friendList.ToArray();
                callback(true);
            }
        }

        private class Score : IScore
        {
            public string userID { get; set; }
            public long value { get; set; }
        }

        private class Leaderboard : ILeaderboard
        {
            private string[] filter = new string[0];

            public string id { get; set; }
            public IScore[] scores { get; private set; }

            public void SetUserFilter(string[] userIDs) { filter = userIDs; }

            public void LoadScores(Action<bool> callback)
            {
                List<IScore> found = new List<IScore>();
                Dictionary<string, long> board;
                // If no filter has been set, the filter is empty and nothing is found, unlike
                // Unity, where a leaderboard without a user filter loads scores by rank range.
                if (boards.TryGetValue(id, out board))
                    foreach (string user in filter)
                        if (board.ContainsKey(user))
                            found.Add(new Score { userID = user, value = board[user] });
                scores = found.ToArray();
                callback(true);
            }
        }

        private static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
        internal static LocalUser user = new LocalUser("local", "Player");

        public static ILocalUser localUser { get { return user; } }

        public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Keep(user.id, score, board);
            // Reporting always succeeds, and the callback runs before the method returns.
            callback(true);
        }

        internal static void Keep(string userId, long score, string board)
        {
            if (!boards.ContainsKey(board))
                boards[board] = new Dictionary<string, long>();
            long best;
            if (!boards[board].TryGetValue(userId, out best) || score > best)
                boards[board][userId] = score;
        }

        internal static void Clear()
        {
            boards.Clear();
            user = new LocalUser("local", "Player");
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope
    {
        Today, Week, AllTime
    }

    public interface IUserProfile
    {
        string id { get; }
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        IUserProfile[] friends { get; }
        void Authenticate(Action<bool> callback);
        void LoadFriends(Action<bool> callback);
    }

    public interface IScore
    {
        string userID { get; }
        long value { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore[] scores { get; }
        void SetUserFilter(string[] userIDs);
        void LoadScores(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        // Game Center's own board screen: here the host keeps which board it was asked to show.
        public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) { Host.ShownLeaderboard = leaderboardID; }
    }
}
