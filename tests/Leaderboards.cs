/*
 * Checks that the leaderboard ID lookup is case-sensitive: a known name gives its ID, and a name
 * differing only in case gives an empty string.
 */
using Xunit;

public class LeaderboardsTests
{
    [Fact]
    public void PlatformIdForKnownAndUnknownNames()
    {
        Assert.Equal("LEADERBOARD_ID_PLACEHOLDER", CloudOnce.Leaderboards.GetPlatformID("Highscore"));
        Assert.Equal("", CloudOnce.Leaderboards.GetPlatformID("highscore"));
    }
}
