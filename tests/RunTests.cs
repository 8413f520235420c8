/*
 * Plays whole runs through the console host and checks what a player would see: scene changes, the
 * countdown, the jetpack, scrolling roads, pickups, losing, continuing and pausing. Each test
 * begins with Game.Start, which clears the saved prefs and seeds the random numbers with 7, so
 * spawns repeat from test to test. Commands then advance frames or seconds, and results are read
 * from scene numbers, object names, UI text, prefs and Time.timeScale. Scene 1 is the run and
 * scene 2 is the screen reached after losing, as Game.Lose asserts. Positions are compared as
 * strings, which round to two decimals and so absorb float noise.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    [Fact]
    public void MenuOpensRunAndShopSignsInAndKeepsCloudServices()
    {
        Game.Start();
        var camera = Game.Find("Main Camera").transform;
        Game.Do("seconds 10");
        // With a radius of 2, an angle of 0.2 radians puts z at 2·sin(0.2) ≈ 0.397, checked to two
        // places. The magnitude check shows that the camera's distance from its parent stays 2 as
        // it moves.
        Assert.Equal(2 * Mathf.Sin(0.2f), camera.localPosition.z, 2);
        Assert.Equal(2, camera.localPosition.magnitude, 3);
        Assert.StartsWith("True", Game.Do("click LoadMArket.ConnectToGoogleServices"));
        // The instance is kept so that, after a trip to the market and back, the test can show
        // that the menu did not make a second one.
        var cloud = OnceCloudServices.instance;
        Game.Do("click LoadMArket.open_market");
        Assert.Equal(3, Engine.scene);
        Game.Do("click RIGHT_LEFT_BUTTON.esc", "frames 1");
        // Returning to the menu must not add a second OnceCloudServices object beside the one that
        // already exists.
        Assert.Single(Engine.Objects, g => g.name == "OnceCloudServices");
        Game.Do("click LoadMMO.open_GAME");
        Assert.Equal(1, Engine.scene);
        // The same instance, still active, shows that the object survives scene loads rather than
        // being rebuilt.
        Assert.Same(cloud, OnceCloudServices.instance);
        Assert.True(cloud.gameObject.activeInHierarchy);
    }

    [Fact]
    public void RunStartsWithSelectedCharacterAndCountdown()
    {
        Game.Start();
        Game.Do("click LoadMMO.open_GAME", "seconds 0.5");
        Assert.Equal("JAY1(Clone)", Game.Player.name);
        // Comparing as strings rounds both positions to two decimals, so a spawn that differs only
        // by float noise still passes.
        Assert.Equal(Game.Find("SpawnPoint").transform.position.ToString(), Game.Player.transform.position.ToString());
        Assert.NotNull(Game.Player.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<ParticleSystem>());
        Assert.Equal("3", Game.Text("CountDownText"));
        Assert.NotNull(Game.Find("TutorialText"));
        // Time.timeScale stays 0 through the countdown, yet the text keeps changing, so the
        // countdown runs on time that does not scale.
        Assert.Equal(0, Time.timeScale);
        Game.Do("seconds 1");
        Assert.Equal("2", Game.Text("CountDownText"));
        Game.Do("seconds 1");
        Assert.Equal("1", Game.Text("CountDownText"));
        // The tutorial hint goes away by 2.5 seconds, while the countdown still shows 1.
        Assert.Null(Game.Find("TutorialText"));
        Game.Do("seconds 0.6");
        Assert.Equal("Jump!", Game.Text("CountDownText"));
        // At 3.1 seconds "Jump!" is shown and the game is still frozen. By 3.4 seconds, the time
        // Game.Run waits, the text has gone and time runs at 1.
        Assert.Equal(0, Time.timeScale);
        Game.Do("seconds 0.3");
        Assert.Null(Game.Find("CountDownText"));
        Assert.Equal(1, Time.timeScale);
        Game.Do("seconds 1");
        // Time.time passes 0.9 after one second at scale 1.
        Assert.True(Time.time > 0.9f);
    }

    [Fact]
    public void JetpackDrainsOnHoldEmptiesOnReleaseAndRefillsOnLanding()
    {
        Game.Start();
        Game.Run();
        var player = Game.Player.transform;
        // This particle system, at child path 1/0/0, shows whether the jetpack is firing.
        var thrust = player.GetChild(1).GetChild(0).GetChild(0).GetComponent<ParticleSystem>();
        float ground = player.position.y;
        // All ten held frames drain: a take-off is no landing.
        Game.Do("hold", "frames 9");
        Assert.True(player.position.y > ground + 1);
        Assert.True(thrust.isPlaying);
        // The NewLine after "size 0.6" pins the bar's size to exactly 0.6, so a value such as 0.65
        // would not match.
        string shown = Game.Do("release", "show");
        Assert.Contains("JumpBar (0, 0, 0) size 0.6" + System.Environment.NewLine, shown);
        Assert.Contains("Handle (0, 0, 0) RGBA(1, 0, 0, 1)", shown);
        Assert.False(thrust.isPlaying);
        float y = player.position.y;
        Game.Do("hold", "frames 5");
        // Once the hold is released in mid-air the bar is empty, so a new hold no longer lifts:
        // the player keeps falling.
        Assert.True(player.position.y < y);
        Game.Do("release", "seconds 2");
        // Landing turns the bar's fill green again. The player is back at the starting height to
        // two decimals, and the next hold lifts once more.
        Assert.Equal(Color.green, JumpBarHandler.ScrollbarFill.color);
        Assert.Equal(ground, player.position.y, 2);
        Game.Do("hold", "frames 5");
        Assert.True(player.position.y > ground + 1);
    }

    [Fact]
    public void RoadsAndScenerySpawnScrollAndGo()
    {
        Game.Start();
        Game.Run();
        // The player is made kinematic, so it cannot fall off the end of the road and end the run
        // during the long wait.
        Game.Pin();
        var start = Game.Find("StartRoad");
        Game.Do("seconds 3");
        var road = GameObject.FindGameObjectsWithTag("Road").First(r => r != start).transform;
        float z = road.position.z;
        Game.Do("frames 6");
        // A newly spawned road starts nearer than z 58 and has moved toward lower z after six
        // frames.
        Assert.True(road.position.z < z && z < 58);
        Game.Do("seconds 9");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Road2"));
        Game.Do("seconds 4");
        // The start road has been destroyed once it has scrolled away; a destroyed object compares
        // equal to null here.
        Assert.True(start == null);
        var all = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
        var scenery = all.Where(g => g.name.StartsWith("obstacle")).ToList();
        Assert.NotEmpty(scenery);
        Assert.All(scenery, o => Assert.InRange(o.transform.localScale.x, 8, 11));
        var plants = all.Where(g => g.name == "Plant").ToList();
        Assert.NotEmpty(plants);
        // Each plant's z scale is at least its x scale and at most 1 larger. At least one plant is
        // raised or lowered, not left at height 0.
        Assert.All(plants, p => Assert.InRange(p.transform.localScale.z - p.transform.localScale.x, 0, 1));
        Assert.All(plants, p => Assert.InRange(p.transform.localPosition.y, -1.2f, 4.2f));
        Assert.Contains(plants, p => p.transform.localPosition.y != 0);
        var coins = all.Where(g => g.tag == "Money").ToList();
        Assert.NotEmpty(coins);
        Assert.All(coins, c => Assert.True(c.transform.position.y > 4));
        // Fewer than 25 objects named road… remain, so old road pieces are removed as new ones
        // come.
        Assert.True(Engine.Objects.Count(g => g.name.StartsWith("road")) < 25);
    }

    [Fact]
    public void CheckpointAddsTheMultiplierOncePerPass()
    {
        Game.Start();
        Game.Run();
        Game.Do("put checkpoint", "frames 30");
        // The checkpoint is touched for thirty frames but counts once: a trigger message is sent
        // only when a contact begins.
        Assert.Equal(1, punteggio.score);
        Assert.Equal("1", Game.Text("Score"));
    }

    [Fact]
    public void CoinsCountAndStepTheMultiplier()
    {
        Game.Start();
        Game.Run();
        for (int i = 0; i < 5; i++) Game.Do("put coin", "frames 2");
        Game.Do("frames 1");
        Assert.Equal("5", Game.Text("Money"));
        Assert.Equal("X 2", Game.Text("Multipler"));
        // Five coins raise the multiplier to 2 and the time scale to 1.12.
        Assert.Equal(1.12f, Time.timeScale);
        Assert.True(Game.Player.GetComponent<CharacterController>().audioM.isPlaying);
        Game.Do("put checkpoint", "frames 2");
        // With the multiplier at 2, one checkpoint takes the score from 0 to 2.
        Assert.Equal(2, punteggio.score);
        for (int i = 0; i < 5; i++) Game.Do("put coin", "frames 2");
        Game.Do("frames 1");
        Assert.Equal("X 3", Game.Text("Multipler"));
        // After ten coins in all, the multiplier reads 3 and the saved Soldi total is 10.
        Assert.Equal(10, Game.Pref("Soldi"));
    }

    [Fact]
    public void MagnetFollowsThePlayerAndPullsCoins()
    {
        Game.Start();
        Game.Run();
        Game.Pin();
        Game.Do("put magnet", "frames 2");
        var magnet = GameObject.FindWithTag("Magnet").transform;
        // Picking up the magnet saves Magnet as 1 while it lasts; it is reset to 0 when the magnet
        // goes.
        Assert.Equal(1, Game.Pref("Magnet"));
        Game.Player.transform.position += new Vector3(0, 2, 0);
        Game.Do("frames 1");
        // The magnet follows the player at an offset of (1, 1, 1), even after the player is moved
        // by hand.
        Assert.Equal((Game.Player.transform.position + Vector3.one).ToString(), magnet.position.ToString());
        Game.Do("put coin");
        var coin = GameObject.FindGameObjectsWithTag("Money").Last();
        coin.transform.position = Game.Player.transform.position + new Vector3(0, 3, 1);
        Game.Do("frames 5");
        // Within five frames a coin set 3 above the player has been pulled below 2.9 above it.
        Assert.True(coin.transform.position.y < Game.Player.transform.position.y + 2.9f);
        Game.Do("frames 25");
        Assert.True(coin == null);
        Assert.Equal(1, Game.Pref("MONEY_NUOVO"));
        // A coin that meets the magnet seconds after it spawned homes in without passing the player.
        Game.Do("put coin");
        coin = GameObject.FindGameObjectsWithTag("Money").Last();
        // The coin is lifted out of reach so it ages for two seconds before it meets the magnet.
        coin.transform.position += new Vector3(0, 20, 0);
        Game.Do("seconds 2");
        coin.transform.position = Game.Player.transform.position + new Vector3(0, 3, 1);
        for (int i = 0; i < 10; i++)
        {
            Game.Do("frames 1");
            // On every frame the older coin is either collected or still at or above the player's
            // height, so it never overshoots below the player.
            Assert.True(coin == null || coin.transform.position.y >= Game.Player.transform.position.y);
        }
        Game.Do("frames 20");
        Assert.True(coin == null);
        Game.Do("seconds 15");
        // After fifteen more seconds the magnet is gone and its pref is back to 0.
        Assert.True(magnet == null);
        Assert.Equal(0, Game.Pref("Magnet"));
    }

    [Fact]
    public void FallOrLoseEndsTheRun()
    {
        Game.Start();
        Game.Run();
        Game.Do("put checkpoint", "frames 2");
        // A point checkpoint comes first, so the saved CurrentScore below has a nonzero value (1)
        // to check.
        Game.Player.transform.position = new Vector3(0, -15, 0);
        Game.Do("frames 10");
        Assert.Equal(0, Time.timeScale);
        Assert.True(StaticResources.GetSounds(0).isPlaying);
        Assert.NotNull(Game.Find("GameOverText"));
        // The death effect still advances while Time.timeScale is 0, and ten frames after the fall
        // there is only one of it.
        Assert.True(Game.Find("DeathFX(Clone)").GetComponent<ParticleSystem>().simulated > 0.1f);
        Assert.Equal(1, Game.Pref("CurrentScore"));
        Assert.Single(Engine.Objects, g => g.name == "DeathFX(Clone)");
        Game.Do("seconds 1.5");
        Assert.Equal(2, Engine.scene);

        Game.Do("click MenuSconfitta.Ricomincia");
        Game.Run();
        Game.Do("put lose", "frames 2");
        // Losing with "put lose" plays sound 1, where a fall played sound 0.
        Assert.True(StaticResources.GetSounds(1).isPlaying);
        Assert.Equal(0, Time.timeScale);
        Game.Do("seconds 1.5");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void GameOverScreenSubmitsScoreKeepsBestAndAddsCoins()
    {
        Game.Start();
        // Game.Start has already cleared the prefs, so the balance must be set after it and before
        // the run.
        PlayerPrefs.SetInt("Money", 100);
        Game.Run();
        Game.Do("put checkpoint", "frames 2", "put coin", "frames 2", "put coin", "frames 2");
        Game.Lose();
        Game.Do("frames 2");
        Assert.Equal("1", Game.Text("Score"));
        Assert.Equal(1, CloudOnce.Leaderboards.Highscore.Scores.Last());
        Assert.Equal("Best Score: 1", Game.Text("HighScore"));
        // The two coins from this run are added to the 100 already saved, giving 102.
        Assert.Equal("102", Game.Text("Coins"));

        Game.Do("click MenuSconfitta.Ricomincia");
        Game.Run();
        Game.Lose();
        Game.Do("frames 2");
        // A run with no points submits 0 to the leaderboard, yet the best score stays 1 and no
        // coins are added.
        Assert.Equal("0", Game.Text("Score"));
        Assert.Equal(0, CloudOnce.Leaderboards.Highscore.Scores.Last());
        Assert.Equal("Best Score: 1", Game.Text("HighScore"));
        Assert.Equal("102", Game.Text("Coins"));
    }

    [Fact]
    public void RestartAndContinueForCoinsOrAfterAnAd()
    {
        Game.Start();
        Game.Run();
        Game.Do("put checkpoint", "frames 2");
        Game.Lose();
        Game.Do("click MenuSconfitta.Continua");
        // With no money (the prefs were cleared), Continua leaves the player on the game-over
        // screen.
        Assert.Equal(2, Engine.scene);
        PlayerPrefs.SetInt("Money", 100);
        Game.Do("frames 1", "click MenuSconfitta.Continua");
        Assert.Equal(1, Engine.scene);
        // Continuing for coins costs 90: 100 − 90 = 10 is left.
        Assert.Equal(10, Game.Pref("Money"));
        Game.Do("frames 2");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Game.Find("ResumeFx"));
        // The run resumes frozen behind ResumeFx with its score of 1 kept, and after 2.6 seconds
        // time runs again.
        Assert.Equal("1", Game.Text("Score"));
        Game.Do("seconds 2.6");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Game.Find("ResumeFx"));
        Game.Lose();
        // After a second loss both the ad and the coin continue buttons have been swapped for
        // their replacements.
        Assert.Null(Game.Find("AdsButton"));
        Assert.NotNull(Game.Find("AdsButtonReplacement"));
        Assert.Null(Game.Find("ResumeButton"));
        Assert.NotNull(Game.Find("ResumeButtonReplacement"));

        UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
        Game.Do("click MenuSconfitta.ContinuaADS");
        // A skipped ad gives no reward: the Arrow object does not appear.
        Assert.Null(Game.Find("Arrow"));
        UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Finished;
        Game.Do("click MenuSconfitta.ContinuaADS");
        Assert.True(Game.Find("Arrow").GetComponent<Animator>().IsSet("start"));
        Assert.Null(Game.Find("MoneyButton"));
        Game.Do("click MenuSconfitta.Continua");
        Assert.Equal(1, Engine.scene);
        // After the finished ad, Continua returns to the run and leaves the balance at 10, so this
        // continue costs no coins.
        Assert.Equal(10, Game.Pref("Money"));

        Game.Do("seconds 3");
        Game.Lose();
        Game.Do("click MenuSconfitta.Ricomincia", "frames 1");
        Assert.Equal(0, Engine.scene);
        // Restarting goes to scene 0 and resets the saved Resume count to 0.
        Assert.Equal(0, Game.Pref("Resume"));
    }

    [Fact]
    public void PauseStopsAndResumesWithCountdown()
    {
        Game.Start();
        Game.Run();
        for (int i = 0; i < 5; i++) Game.Do("put coin", "frames 2");
        Assert.NotNull(Game.Find("TapHint"));
        Game.Do("tap");
        // A tap hides the hint that appears after the coins.
        Assert.Null(Game.Find("TapHint"));
        Game.Do("click PauseMenu.Stop");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Game.Find("StopMenu"));
        Game.Do("seconds 1", "click PauseMenu.Stop");
        Assert.Null(Game.Find("StopMenu"));
        // A second Stop click closes the menu and starts a countdown from 3 rather than resuming
        // at once.
        Assert.Equal("3", Game.Text("CountDownText"));
        Game.Do("seconds 3");
        Assert.Equal("Goo!", Game.Text("CountDownText"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("seconds 0.3");
        Assert.Null(Game.Find("CountDownText"));
        // After "Goo!", time returns at 1.12, the speed the five coins had set, not at 1.
        Assert.Equal(1.12f, Time.timeScale);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Game.Start();
        Game.Run();
        Game.Do("hold", "frames 10");
        var camera = Game.Find("Main Camera").transform.position;
        // The camera keeps x 17 and z −9 and stays 3 above the player as it rises.
        Assert.Equal(new Vector3(17, Game.Player.transform.position.y + 3, -9).ToString(), camera.ToString());
        Assert.True(camera.y > 4);
    }

    [Fact]
    public void SwipesMoveThePlayer()
    {
        Game.Start();
        Game.Run();
        Game.Pin();
        var player = Game.Player.transform;
        Game.Do("swipe up");
        Assert.Equal("(0, 2.05, 0)", player.position.ToString());
        Game.Do("swipe right", "swipe right", "swipe left", "swipe down");
        // Two swipes right and one left leave x at 1, and the down swipe leaves y at 2.05.
        Assert.Equal("(1, 2.05, 0)", player.position.ToString());
    }
}
