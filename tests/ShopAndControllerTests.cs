/*
 * Drives the game through a scripted harness: Game.Start loads a controller variant, Game.Do feeds
 * clicks, keys, holds, placed objects and elapsed frames or seconds, and assertions read
 * PlayerPrefs, the scene index, transforms and HUD text. The shop test carries money and purchases
 * from one step to the next, so its steps must stay in order; each other test begins with its own
 * Game.Start and checks one movement controller.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndControllerTests
{
    [Fact]
    public void ShopMovesBuysSelectsAndTheNextRunSpawnsTheChoice()
    {
        Game.Start();
        Game.Do("click LoadMArket.open_market", "frames 1");
        Assert.Equal(3, Engine.scene);
        Assert.Equal(0, Game.Pref("JAYPOS"));
        // At position 0 a left click must not move the carousel below x = 0.
        Game.Do("click RIGHT_LEFT_BUTTON.button_left");
        Assert.Equal(0, Game.Find("Jay1").transform.position.x);
        Game.Do("click RIGHT_LEFT_BUTTON.button_right");
        // One right click advances JAYPOS by 2, not 1.
        Assert.Equal(2, Game.Pref("JAYPOS"));
        Assert.Equal("(200, -191, 0)", Game.Find("Locked").transform.localPosition.ToString());
        Assert.Equal("(0, 94, 0)", Game.Find("Price600").transform.localPosition.ToString());
        // With no money yet, neither buying nor selecting may change any pref.
        Game.Do("click BUY_CHARACTERS.BUY", "click Select_Button.Select");
        Assert.Equal(0, Game.Pref("JAY_RED_BUY"));
        Assert.Equal(0, Game.Pref("JAYSELECT"));

        // The k key must grant funds before the purchase; the Coins text then shows 3000.
        Game.Do("key k", "frames 1");
        Assert.Equal("3000", Game.Text("Coins"));
        // Clicking BUY twice charges once: 3000 - 600 = 2400, so an owned character is not bought
        // again.
        Game.Do("click BUY_CHARACTERS.BUY", "click BUY_CHARACTERS.BUY");
        Assert.Equal(1, Game.Pref("JAY_RED_BUY"));
        Assert.Equal(2400, Game.Pref("Money"));
        // Buying moves the Locked marker off its place at (200, -191, 0).
        Assert.Equal("(125, -500, 0)", Game.Find("Locked").transform.localPosition.ToString());
        Game.Do("click Select_Button.Select");
        Assert.Equal(2, Game.Pref("JAYSELECT"));
        Assert.Equal("(210, -180, 0)", Game.Find("Selected").transform.localPosition.ToString());

        // Two right clicks go from 2 to 4, where the 900 price shows.
        Game.Do("click RIGHT_LEFT_BUTTON.button_right", "click RIGHT_LEFT_BUTTON.button_right", "frames 1");
        Assert.Equal(4, Game.Pref("JAYPOS"));
        Assert.Equal("(0, 94, 0)", Game.Find("Price900").transform.localPosition.ToString());
        Game.Do("click BUY_CHARACTERS.BUY");
        // 2400 - 900 = 1500.
        Assert.Equal(1500, Game.Pref("Money"));
        Game.Do("click RIGHT_LEFT_BUTTON.button_right", "click RIGHT_LEFT_BUTTON.button_right", "frames 1");
        Game.Do("click BUY_CHARACTERS.BUY", "click Select_Button.Select");
        Assert.Equal(6, Game.Pref("JAYPOS"));
        // The character at 6 costs 1500 - 300 = 1200.
        Assert.Equal(300, Game.Pref("Money"));
        Assert.Equal(6, Game.Pref("JAYSELECT"));
        // 6 is the last position; a further right click leaves JAYPOS at 6.
        Game.Do("click RIGHT_LEFT_BUTTON.button_right");
        Assert.Equal(6, Game.Pref("JAYPOS"));

        Game.Do("click RIGHT_LEFT_BUTTON.esc");
        Assert.Equal(0, Engine.scene);
        Game.Do("click LoadMMO.open_GAME", "frames 1");
        // The spawned player follows JAYSELECT = 6.
        Assert.Equal("JAY6(Clone)", Game.Player.name);
    }

    [Fact]
    public void BoughtCharacterIsNotSoldAgainAfterARestart()
    {
        Game.Start();
        PlayerPrefs.SetInt("Money", 3000);
        PlayerPrefs.SetInt("JAY_RED_BUY", 1);
        // The pref says bought while the static flag is cleared; BUY must leave Money at 3000.
        BUY_CHARACTERS.JAY_RED_BUY = 0;
        Game.Do("click LoadMArket.open_market", "frames 1", "click RIGHT_LEFT_BUTTON.button_right", "frames 1", "click BUY_CHARACTERS.BUY");
        Assert.Equal(3000, Game.Pref("Money"));
    }

    [Fact]
    public void PCmovimentoFliesScoresStopsOnNoJumpAndLoses()
    {
        Game.Start("PCmovimento");
        Game.Do("click LoadMMO.open_GAME", "frames 5");
        Assert.Equal(1, Time.timeScale);
        var player = Game.Player.transform;
        float ground = player.position.y;
        Game.Do("hold", "frames 9");
        // Nine held frames must lift the player more than one unit while the jump bar drains.
        Assert.True(player.position.y > ground + 1);
        Assert.True(JumpBarHandler.scrollbar.size < 1);
        Game.Do("release");
        // Release turns the bar red; after two seconds it is green again and the player is back on
        // the ground to two decimals.
        Assert.Equal(Color.red, JumpBarHandler.ScrollbarFill.color);
        Game.Do("seconds 2");
        Assert.Equal(Color.green, JumpBarHandler.ScrollbarFill.color);
        Assert.Equal(ground, player.position.y, 2);
        Game.Do("put checkpoint", "frames 2");
        Assert.Equal("1", Game.Text("Score"));

        // A nojump object placed mid-hold must make the player descend within three frames while
        // still holding.
        Game.Do("hold", "frames 6", "put nojump", "frames 1");
        float y = player.position.y;
        Game.Do("frames 3");
        Assert.True(player.position.y < y);
        Game.Do("release");
        Game.Lose();
        // Losing stores the run's score of 1 in CurrentScore.
        Assert.Equal(1, Game.Pref("CurrentScore"));

        // A fall ends the run once: one death effect, however many frozen frames follow.
        Game.Do("click MenuSconfitta.Ricomincia", "click LoadMMO.open_GAME", "frames 5");
        Game.Player.transform.position = new Vector3(0, -15, 0);
        Game.Do("frames 10");
        Assert.Single(Engine.Objects, g => g.name == "DeathFX(Clone)");
    }

    [Fact]
    public void RESUMEpcMOVEClimbsFromARoadScoresInPrefsAndLoses()
    {
        Game.Start("RESUMEpcMOVE");
        Game.Do("click LoadMMO.open_GAME", "frames 5");
        // This variant caps the frame rate at 45.
        Assert.Equal(45, Application.targetFrameRate);
        var player = Game.Player.transform;
        float ground = player.position.y;
        Game.Do("hold", "frames 4");
        // Only four held frames must climb more than two units.
        Assert.True(player.position.y > ground + 2);
        Game.Do("release", "seconds 2");
        Assert.Equal(ground, player.position.y, 2);
        Game.Do("put checkpoint", "frames 2");
        Assert.Equal(1, Game.Pref("CurrentScore"));
        Game.Do("put lose", "frames 3");
        // Losing loads scene 2.
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void STOPpcMOVEStartsFrozenCountsCoinsOnItsOwnHudAndFalls()
    {
        Game.Start("STOPpcMOVE");
        PlayerPrefs.SetInt("Soldi", 3);
        // The run begins with the pause button, clicked on the scene's first frame.
        Game.Do("click LoadMMO.open_GAME", "click PauseMenu.Stop");
        Assert.Equal(0, Time.timeScale);
        // While the game is frozen the countdown shows 3 and the Money text shows the Soldi pref.
        Assert.Equal("3", Game.Text("CountDownText"));
        Assert.Equal("3", Game.Text("Money"));
        // 3.3 seconds passes the countdown and restores normal time.
        Game.Do("seconds 3.3");
        Assert.Equal(1, Time.timeScale);
        Game.Do("put coin", "frames 2", "put coin", "frames 3");
        // Two coins raise 3 to 5, show X 2 and speed time to 1.08.
        Assert.Equal("5", Game.Text("Money"));
        Assert.Equal("X 2", Game.Text("Multipler"));
        Assert.Equal(1.08f, Time.timeScale);
        Assert.Equal(2, Game.Player.GetComponent<AnotherScriptStop>().Multipler);
        Game.Do("put checkpoint", "frames 2");
        Assert.Equal(2, Game.Pref("CurrentScore"));
        // Game.Do returns text beginning with the command it ran.
        Assert.StartsWith("put block", Game.Do("put block"));
        Assert.NotNull(Game.Find("Block(Clone)"));
        Game.Do("frames 2");
        // A placed block must be gone two frames later.
        Assert.Null(Game.Find("Block(Clone)"));
        // A hold from the start road speeds every road piece alike, not only the one touched.
        Game.Do("seconds 1");
        var start = Game.Find("StartRoad").transform;
        var road = Game.Find("road(Clone)").transform;
        float z = start.position.z, roadZ = road.position.z;
        Game.Do("hold", "frames 20");
        Assert.True(start.position.z < z - 2);
        // Both pieces must move the same distance along z, to within 0.1.
        Assert.InRange(z - start.position.z - (roadZ - road.position.z), -0.1f, 0.1f);
        // The start road scrolls away under the player, who falls.
        Game.Do("release", "seconds 4");
        Assert.Equal(2, Engine.scene);
    }
}
