// Stand-in for Steamworks.NET's SteamUserStats: the player's achievements and leaderboards, kept in files in the player's data folder.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        // Set since the last StoreStats.
        private static readonly HashSet<string> unlocked = new HashSet<string>();

        // An "achievement NAME" line each.
        private static string AchievementsPath
        {
            get { return Path.Combine(Engine.DataDir, "SteamUserStats.txt"); }
        }

        // A line each: NAME, sort method, display type, score (empty until one is uploaded), tab-separated; a board's handle is its line number.
        private static string LeaderboardPath
        {
            get { return Path.Combine(Engine.DataDir, "SteamLeaderboards.txt"); }
        }

        // The stats are read from the file when needed, so they are always current.
        public static bool RequestCurrentStats()
        {
            return true;
        }

        // The one file holds stats and achievements alike, so both go; the game always passes true.
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            unlocked.Clear();
            if (File.Exists(AchievementsPath))
            {
                File.Delete(AchievementsPath);
            }
            Engine.Print("[steam] ResetAllStats");
            return true;
        }

        // Kept by the next StoreStats.
        public static bool SetAchievement(string pchName)
        {
            unlocked.Add(pchName);
            Engine.Print("[steam] SetAchievement " + pchName);
            return true;
        }

        // Writes the achievements set, then UserStatsStored_t follows from the pump.
        public static bool StoreStats()
        {
            List<string> lines = new List<string>(File.Exists(AchievementsPath) ? File.ReadAllLines(AchievementsPath) : new string[0]);
            foreach (string name in unlocked)
            {
                if (!lines.Contains("achievement " + name))
                {
                    lines.Add("achievement " + name);
                }
            }
            unlocked.Clear();
            File.WriteAllLines(AchievementsPath, lines);
            Engine.Print("[steam] StoreStats");
            SteamClient.Post(new UserStatsStored_t { m_nGameID = SteamClient.AppId, m_eResult = EResult.k_EResultOK });
            return true;
        }

        // Result: LeaderboardFindResult_t.
        public static SteamAPICall_t FindOrCreateLeaderboard(string pchLeaderboardName, ELeaderboardSortMethod eLeaderboardSortMethod, ELeaderboardDisplayType eLeaderboardDisplayType)
        {
            return SteamClient.Start(() =>
            {
                List<string[]> boards = ReadBoards();
                int index = boards.FindIndex(board => board[0] == pchLeaderboardName);
                if (index < 0 && !string.IsNullOrEmpty(pchLeaderboardName))
                {
                    boards.Add(new string[] { pchLeaderboardName, ((int)eLeaderboardSortMethod).ToString(), ((int)eLeaderboardDisplayType).ToString(), "" });
                    WriteBoards(boards);
                    index = boards.Count - 1;
                }
                return new LeaderboardFindResult_t { m_hSteamLeaderboard = new SteamLeaderboard_t((ulong)(index + 1)), m_bLeaderboardFound = (byte)(index < 0 ? 0 : 1) };
            });
        }

        // Result: LeaderboardScoreUploaded_t. KeepBest keeps the better score (lower on an ascending board); the details are not kept.
        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod,
            int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            return SteamClient.Start(() =>
            {
                LeaderboardScoreUploaded_t uploaded = new LeaderboardScoreUploaded_t { m_hSteamLeaderboard = hSteamLeaderboard, m_nScore = nScore };
                List<string[]> boards = ReadBoards();
                int index = (int)hSteamLeaderboard.m_SteamLeaderboard - 1;
                if (index < 0 || index >= boards.Count)
                {
                    return uploaded;
                }
                string[] board = boards[index];
                bool ascending = board[1] == ((int)ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending).ToString();
                bool hadBest = int.TryParse(board[3], out int best);
                bool force = eLeaderboardUploadScoreMethod == ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate;
                bool keep = !hadBest || force || (ascending ? nScore < best : nScore > best);
                if (keep && (!hadBest || nScore != best))
                {
                    board[3] = nScore.ToString();
                    WriteBoards(boards);
                    uploaded.m_bScoreChanged = 1;
                }
                uploaded.m_bSuccess = 1;
                Engine.Print("[steam] UploadLeaderboardScore " + board[0] + " " + nScore);
                return uploaded;
            });
        }

        private static List<string[]> ReadBoards()
        {
            List<string[]> boards = new List<string[]>();
            if (File.Exists(LeaderboardPath))
            {
                foreach (string line in File.ReadAllLines(LeaderboardPath))
                {
                    string[] fields = line.Split('\t');
                    if (fields.Length == 4)
                    {
                        boards.Add(fields);
                    }
                }
            }
            return boards;
        }

        private static void WriteBoards(List<string[]> boards)
        {
            List<string> lines = new List<string>();
            foreach (string[] board in boards)
            {
                lines.Add(string.Join("\t", board));
            }
            File.WriteAllLines(LeaderboardPath, lines);
        }
    }
}
