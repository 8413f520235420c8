using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the console host as a player would.</summary>
static class Game
{
    public static void Start(string controller = "CharacterController")
    {
        Environment.SetEnvironmentVariable("GAME_PREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.Reload();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Host.Start(controller);
    }

    public static string Do(params string[] commands)
    {
        string answer = null;
        foreach (var command in commands) answer = Host.Command(command);
        return answer;
    }

    /// <summary>Opens the run from the menu and waits out the countdown.</summary>
    public static void Run() => Do("click LoadMMO.open_GAME", "seconds 3.4");

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static GameObject Player => GameObject.FindWithTag("Player");
    public static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>Keeps the player where it is, so a test is not cut short by a fall.</summary>
    public static void Pin() => Player.GetComponent<Rigidbody>().isKinematic = true;

    public static void Lose()
    {
        Do("put lose", "seconds 1.6");
        Assert.Equal(2, Engine.scene);
    }
}
