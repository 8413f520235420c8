// The console host: it does Unity's part for the game's scripts. It builds each scene (0 menu,
// 1 run, 2 game over, 3 shop) out of plain GameObjects with the real components wired as the
// scene wires them, and blank placeholder prefabs (no art), then runs frames and reads typed
// commands. The start argument chooses the player's controller.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    static readonly string[] Controllers = { "CharacterController", "PCmovimento", "RESUMEpcMOVE", "STOPpcMOVE" };
    static string controller;
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    public static void Main(string[] args)
    {
        string choice = args.Length > 0 ? args[0] : "CharacterController";
        if (!Controllers.Contains(choice))
        {
            Console.Error.WriteLine("controller is one of " + string.Join(", ", Controllers));
            Environment.Exit(2);
        }
        Start(choice);
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = Command(line);
            if (answer == null) break;
            Console.WriteLine(answer);
        }
        PlayerPrefs.Save();
    }

    public static void Start(string controllerName)
    {
        controller = controllerName;
        Engine.Reset();
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Run);
        Engine.RegisterScene(2, GameOver);
        Engine.RegisterScene(3, Shop);
        Engine.Load(0);
    }

    /// <summary>Carries out one typed command; null means quit.</summary>
    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "frames": Engine.Frames(int.Parse(arg)); break;
                case "seconds": Engine.Seconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "hold": Input.Press(); Engine.Frame(); break;
                case "release": Input.Release(); Engine.Frame(); break;
                case "tap": Input.Press(); Engine.Frame(); Input.Release(); Engine.Frame(); break;
                case "key": Input.PressKey(arg); Engine.Frame(); break;
                case "swipe": Swipe(arg); break;
                case "click": return Click(arg);
                case "put": return Put(arg);
                case "show": return Show();
                case "quit": return null;
                default: return "unknown command: " + words[0];
            }
        }
        catch (FormatException) { return "not a number: " + arg; }
        return Status();
    }

    static string Status() => string.Format(CultureInfo.InvariantCulture, "scene {0} time {1:0.##} timeScale {2}", Engine.scene, Time.time, Time.timeScale);

    static void Swipe(string direction)
    {
        var ends = new Dictionary<string, Vector2>
        {
            ["up"] = new Vector2(500, 900), ["down"] = new Vector2(500, 100),
            ["left"] = new Vector2(100, 500), ["right"] = new Vector2(900, 500),
        };
        if (!ends.ContainsKey(direction)) throw new FormatException();
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(500, 500) });
        Engine.Frame();
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = ends[direction] });
        Engine.Frame();
    }

    /// <summary>Calls a public method of a component in the scene, as a UI button would.</summary>
    static string Click(string target)
    {
        var parts = target.Split('.');
        var component = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == parts[0]);
        var method = component?.GetType().GetMethod(parts.Length > 1 ? parts[1] : "", Type.EmptyTypes);
        if (method == null) return "no such button: " + target;
        // A button acts inside a frame, after its Start calls; an exception is logged and the game goes on.
        Engine.RunStarts();
        object result = null;
        try { result = method.Invoke(component, null); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        Engine.Frame();
        return (result == null ? "" : result + " ") + Status();
    }

    /// <summary>Places a prefab at the player, offset by the prefab's own position.</summary>
    static string Put(string name)
    {
        var player = GameObject.FindWithTag("Player");
        if (!prefabs.TryGetValue(name, out var prefab) || player == null)
            return "can't put " + name + " here; prefabs: " + string.Join(", ", prefabs.Keys);
        var placed = Object.Instantiate(prefab, player.transform.position + prefab.transform.localPosition, Quaternion.identity);
        return "put " + name + " at " + placed.transform.position;
    }

    static string Show()
    {
        var text = new StringBuilder(Status()).AppendLine();
        foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            text.Append("  ").Append(go.name).Append(go.tag == "Untagged" ? "" : " [" + go.tag + "]").Append(' ').Append(go.transform.position);
            var label = go.GetComponent<Text>();
            var bar = go.GetComponent<Scrollbar>();
            var image = go.GetComponent<Image>();
            text.Append(bar == null ? "" : string.Format(CultureInfo.InvariantCulture, " size {0:0.##}", bar.size));
            text.Append(image == null ? "" : " " + image.color);
            text.AppendLine(label == null ? "" : " \"" + label.text + "\"");
        }
        return text.Append("prefs ").AppendJoin(' ', PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)).ToString();
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static GameObject At(this GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Sized(this GameObject go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
        return go;
    }

    static GameObject Box(this GameObject go, bool trigger)
    {
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static GameObject Hidden(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Label(string name, string text = "", GameObject parent = null)
    {
        var go = Obj(name, parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static GameObject Prefab(string key, GameObject root) => prefabs[key] = Engine.Prefab(root);

    static void Menu()
    {
        Obj("OnceCloudServices").AddComponent<OnceCloudServices>();
        Obj("Main Camera", Obj("CameraPivot")).AddComponent<CameraIntro>();
        var canvas = Obj("Canvas");
        canvas.AddComponent<LoadMMO>();
        canvas.AddComponent<LoadMArket>();
    }

    static void Run()
    {
        prefabs.Clear();
        bool stop = controller == "STOPpcMOVE";
        // Sounds: 0 fall, 1 lose, 2 resume, 3 countdown, 4 jetpack.
        var resources = Obj("StaticResources");
        for (int i = 0; i < 5; i++) resources.AddComponent<AudioSource>();
        Obj("ResumeFx", resources).Hidden();
        var statics = resources.AddComponent<StaticResources>();
        statics.CDText = Label("CountDownText").Hidden();
        statics.TTl_Text = Label("TutorialText", "Hold to fly").Hidden();
        var jetpack = Obj("JetPack");
        Obj("Thrust", jetpack).AddComponent<ParticleSystem>();
        statics.JetPackModel = Prefab("jetpack", jetpack);
        var audio = Obj("AudioHandler");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioHandler>();
        var bar = Obj("JumpBar");
        bar.AddComponent<Scrollbar>();
        bar.AddComponent<JumpBarHandler>();
        Obj("Handle", Obj("SlidingArea", bar)).AddComponent<Image>();

        var score = Label("Score").AddComponent<punteggio>();
        score.GOText = Label("GameOverText", "Game Over").Hidden();
        score.GOText.AddComponent<AudioSource>();
        var death = Obj("DeathFX");
        death.AddComponent<ParticleSystem>();
        death.AddComponent<UnscaledDelta>();
        score.DeathFX_local = Prefab("deathfx", death);
        if (stop)
        {
            Label("Money").AddComponent<MoneycounterStop>();
            Label("Multipler").AddComponent<MultiplerTextStop>();
        }
        else
        {
            Label("Money").AddComponent<Moneycounter>();
            Label("Multipler").AddComponent<MultiplerText>();
        }
        Obj("PauseMenu").AddComponent<PauseMenu>().stopMOVE = Obj("StopMenu").Hidden();
        Label("TapHint", "Tap to play").AddComponent<PauseDestroy>();

        var coinFx = Obj("CoinFX");
        coinFx.AddComponent<ParticleSystem>();
        var coin = Obj("Coin", null, "Money").Sized(1, 1, 0.3f).Box(true);
        coin.AddComponent<DistruggiMOney>().VFX_coin = Prefab("coinfx", coinFx);
        coin.AddComponent<AttiraMonete>();
        coin.AddComponent<RoadLite>();
        Prefab("coin", coin);
        var magnet = Obj("Magnet", null, "Magnet").Sized(6, 6, 6).Box(true);
        magnet.AddComponent<Rigidbody>().isKinematic = true;
        magnet.AddComponent<Magnet>();
        Prefab("magnet", magnet);
        Prefab("checkpoint", Obj("Checkpoint", null, "Points").Sized(3, 3, 0.5f).Box(true));
        Prefab("lose", Obj("Lose", null, "Lose").Sized(2, 2, 2).Box(true));
        Prefab("nojump", Obj("NoJump", null, "NoJump").Sized(2, 2, 2).Box(true));
        var block = Obj("Block").Sized(2, 2, 2).Box(false);
        block.AddComponent<Distruggi>();
        Prefab("block", block);

        var startRoad = Obj("StartRoad", null, "Road").At(0, -0.5f, 20).Sized(3, 1, 60).Box(false);
        if (stop) startRoad.AddComponent<Road>();
        var spawner = Obj("Instatiate_JAY").AddComponent<Instatiate_JAY>();
        spawner.SpawnPoint = Obj("SpawnPoint").At(0, 0.05f, 0).transform;
        spawner.JAY1 = Player("JAY1");
        spawner.JAY2 = Player("JAY2");
        spawner.JAY3 = Player("JAY3");
        spawner.JAY4 = Player("JAY4");
        spawner.JAY5 = Player("JAY5");
        spawner.JAY6 = Player("JAY6");

        var loop = Obj("loopCorsa").AddComponent<loopCorsa>();
        loop.road = Road("road", "Road", 16);
        loop.road2 = Road("road2", "Road2", 60);
        loop.obstacle = Scenery("obstacle");
        loop.obstacle2 = Scenery("obstacle2");
        loop.obstacle3 = Scenery("obstacle3");
        loop.obstacle4 = Scenery("obstacle4");
        Obj("Main Camera").AddComponent<CameraPersonalScript>();
    }

    /// <summary>A character: its controller with the parts that the controller reads.</summary>
    static GameObject Player(string name)
    {
        // The pivot is at the feet: the box stands on it, so a ray cast from the pivot leaves it.
        var player = Obj(name, null, "Player").Box(false);
        player.GetComponent<Collider>().center = new Vector3(0, 0.45f, 0);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        var audioM = player.AddComponent<AudioSource>();
        var audioW = player.AddComponent<AudioSource>();
        Obj("Body", player);
        Obj("JetPackMount", player);
        var type = typeof(OnceCloudServices).Assembly.GetType(controller);
        var move = player.AddComponent(type);
        type.GetField("audioM").SetValue(move, audioM);
        type.GetField("audioW").SetValue(move, audioW);
        if (controller == "STOPpcMOVE")
        {
            player.AddComponent<stop_MONEY_ADD_MULTIPLER>();
            player.AddComponent<AnotherScriptStop>();
        }
        else player.AddComponent<MONEY_ADD_MULTIPLER>();
        var swipe = player.AddComponent<movimento>();
        swipe.minSwipeDistX = swipe.minSwipeDistY = 50;
        return Prefab(name, player);
    }

    /// <summary>A floating road with a checkpoint, a coin spot and a plant.</summary>
    static GameObject Road(string key, string tag, float length)
    {
        var road = Obj(key, null, tag).At(0, -0.7f, 0).Sized(3, 1, length).Box(false);
        if (controller == "STOPpcMOVE" && tag == "Road") road.AddComponent<Road>();
        Obj("Checkpoint", road, "Points").At(0, 2, 0).Sized(3, 3, 0.5f).Box(true);
        var spot = Obj("CoinSpot", road).AddComponent<moneyTransform>();
        spot.Money = prefabs["coin"];
        spot.Magnet = prefabs["magnet"];
        var plant = Obj("Plant", road).At(-5, 0, 0);
        plant.AddComponent<ScalePlantform>();
        plant.AddComponent<UpAndDown>();
        plant.AddComponent<PLANT_ON>();
        return Prefab(key, road);
    }

    static GameObject Scenery(string key)
    {
        var piece = Obj(key);
        piece.AddComponent<RoadLite>();
        piece.AddComponent<ScaleSfondo>();
        return Prefab(key, piece);
    }

    static void GameOver()
    {
        var menu = Obj("MenuSconfitta").AddComponent<MenuSconfitta>();
        menu.Money = Obj("MoneyButton");
        menu.Arrow = Obj("Arrow");
        menu.Arrow.AddComponent<Animator>();
        menu.AdsButton = Obj("AdsButton");
        menu.AdsButtonReplacement = Obj("AdsButtonReplacement").Hidden();
        menu.ResumeButton = Obj("ResumeButton");
        menu.ResumeButtonReplacement = Obj("ResumeButtonReplacement").Hidden();
        Label("Score").AddComponent<punteggio>().isGameOver = true;
        Label("HighScore").AddComponent<highscore>();
        Label("Coins").AddComponent<MoneyCollection>();
    }

    static void Shop()
    {
        var shop = Obj("Shop");
        var buttons = shop.AddComponent<RIGHT_LEFT_BUTTON>();
        shop.AddComponent<BUY_CHARACTERS>();
        buttons.Money1 = Label("Price600", "600").At(125, -400, 0);
        buttons.Money2 = Label("Price900", "900").At(125, -400, 0);
        buttons.Money3 = Label("Price1200", "1200").At(125, -400, 0);
        buttons.Selected = Obj("Selected").At(125, -400, 0);
        buttons.Locked = Obj("Locked").At(125, -500, 0);
        shop.AddComponent<Select_Button>().selected = buttons.Selected;
        buttons.BUY_Player = Obj("Jay1");
        buttons.BUY_Player.AddComponent<Jay_Position>();
        buttons.BUY_Player2 = Piece<Jay2_Position>("Jay2", 25, buttons.Locked, buttons.Money1);
        buttons.BUY_Player3 = Piece<Jay3_Position>("Jay3", 50, buttons.Locked, buttons.Money1);
        buttons.BUY_Player4 = Piece<Jay4_Position>("Jay4", 75, buttons.Locked, buttons.Money2);
        buttons.BUY_Player5 = Piece<Jay5_Position>("Jay5", 100, buttons.Locked, buttons.Money2);
        buttons.BUY_Player6 = Piece<Jay6_Position>("Jay6", 125, buttons.Locked, buttons.Money3);
        Label("Coins").AddComponent<SECmoneycollection>();
    }

    static GameObject Piece<T>(string name, float x, GameObject locked, GameObject price) where T : MonoBehaviour, new()
    {
        var piece = Obj(name).At(x, 0, 0);
        var slot = piece.AddComponent<T>();
        typeof(T).GetField("locked").SetValue(slot, locked);
        typeof(T).GetField("Moneylocked").SetValue(slot, price);
        return piece;
    }
}
