// Stand-in for Steam's achievement service (not Steam): achievements are kept in memory.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> set = new HashSet<string>();
        static readonly HashSet<string> stored = new HashSet<string>();

        public static bool SetAchievement(string pchName)
        {
            set.Add(pchName);
            return true;
        }

        /// <summary>Stores every achievement set so far.</summary>
        public static bool StoreStats()
        {
            stored.UnionWith(set);
            return true;
        }

        /// <summary>Reads back whether the achievement is stored.</summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = stored.Contains(pchName);
            return true;
        }
    }
}
