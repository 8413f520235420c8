/*
 * Exposes a shared Highscore leaderboard and translates internal leaderboard names into the ID for
 * the current platform. The static constructor creates the leaderboard and registers it in a
 * lookup keyed by its internal name, and GetPlatformID reads from that lookup.
 */
namespace CloudOnce
{
    #region Using Directives

    using System.Collections.Generic;

    using CloudOnce.Internal;

    #endregion

    /// <summary>
    ///     Property names match leaderboard names from services as defined in cloudonce.io
    /// </summary>
    public static class Leaderboards
    {
        #region Fields
        static readonly UnifiedLeaderboard s_highscore;
        /// <summary>
        /// Keyed by internal name, and each value is the same instance the matching property
        /// returns, so both paths read one object.
        /// </summary>
        static readonly Dictionary<string, UnifiedLeaderboard> s_leaderboardDictionary;
        #endregion

        #region Properties
        public static UnifiedLeaderboard Highscore
        {
            get
            {
                return s_highscore;
            }
        }
        #endregion

        #region Constructors
        static Leaderboards() 
        {
            s_highscore = new UnifiedLeaderboard("Highscore", "LEADERBOARD_ID_PLACEHOLDER");

            // Build dictonary used for mapping internal ID to ID of the current platform
            s_leaderboardDictionary = new Dictionary<string, UnifiedLeaderboard>
                { 
#region DictonaryEntries
{"Highscore", s_highscore},

#endregion
                };
        }
        #endregion

        #region Methods
        public static string GetPlatformID(string internalId)
        {
            // Unknown names, including ones that differ only in letter case, return an empty
            // string instead of throwing.
            if (!s_leaderboardDictionary.ContainsKey(internalId))
            {
                return string.Empty;
            }
            return s_leaderboardDictionary[internalId].ID;
        } 
        #endregion
    }
}
