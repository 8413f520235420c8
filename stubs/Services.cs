// Stand-ins for two outside services: the ad service (UnityEngine.Advertisements), which is ready
// once initialized and answers a shown ad with the result that the host chooses, and the
// leaderboard service (CloudOnce), which keeps the scores submitted to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool isInitialized;
        /// <summary>What the next shown ad answers; the host chooses it.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback?.Invoke(result);
    }
}

namespace CloudOnce.Internal
{
    public class UnifiedLeaderboard
    {
        public UnifiedLeaderboard(string internalId, string id)
        {
            ID = id;
        }

        public string ID { get; }
        public List<int> Scores { get; } = new List<int>();

        public void SubmitScore(int score) => Scores.Add(score);
    }
}
