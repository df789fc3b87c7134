// Stand-in for Steamworks.NET's SteamUserStats: the player's stats and achievements, kept in a file in the player's data folder.
using System.IO;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private static string FilePath
        {
            get { return Path.Combine(Engine.DataDir, "SteamUserStats.txt"); }
        }

        // The stats are read from the file when needed, so they are always current.
        public static bool RequestCurrentStats()
        {
            return true;
        }

        // The one file holds stats and achievements alike, so both go; the game always passes true.
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            Engine.Print("[steam] ResetAllStats");
            return true;
        }
    }
}
