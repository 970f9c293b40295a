// Does the engine's part for the game's scripts: lays out the scenes they expect, with blank
// objects where art would be, runs a player's typed commands and prints what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var g = new GameObject(name, components);
        g.transform.parent = parent == null ? null : parent.transform;
        g.SetActive(active);
        return g;
    }

    static Text MakeText(string name, GameObject parent = null) => Make(name, parent, true, typeof(Text)).GetComponent<Text>();

    static void Loading()
    {
        Make("AdsManager", null, true, typeof(AdsManager));
        // As a loading screen would, it goes on to the main menu.
        SceneManager.LoadScene("mainMenu");
    }

    static void MainMenu()
    {
        var menu = Make("menu", null, true, typeof(mainMenu)).GetComponent<mainMenu>();
        menu.levelPanel = new[] { "mainPanel", "garagePanel", "levelSelectionPanel", "loadingPanel", "notEnoughCashPanel" }
            .Select(n => Make(n, null, false)).ToArray();
        menu.Car = Enumerable.Range(1, 4).Select(i => Make("car_" + i, null, i == 1)).ToArray();
        menu.purchaseButton = Make("purchaseButton", menu.levelPanel[1], false);
        menu.lockImage = Make("lockImage", menu.levelPanel[1], false);
        menu.pricePanel = Make("pricePanel", menu.levelPanel[1], false);
        menu.rewardedPaenl = Make("rewardedPanel", null, false);
        menu.QuitPanel = Make("QuitPanel", null, false);
        menu.price = MakeText("price", menu.pricePanel);
        menu.waitTimeText = MakeText("waitTimeText", menu.rewardedPaenl);
        menu.videoMessage = MakeText("videoMessage", menu.rewardedPaenl);
        menu.playerCash = MakeText("playerCash");
        menu.Levels = Enumerable.Range(1, 20)
            .Select(i => Make("level " + i, menu.levelPanel[2], true, typeof(Button)).GetComponent<Button>()).ToArray();
        foreach (var button in menu.Levels)
            button.interactable = false;
    }

    static readonly string[] levelTags = { "CheckPoint", "CheckPoint_1", "CheckPoint_2", "CheckPoint_3", "levelComplete", "levelFail" };

    static void GamePlay()
    {
        var ui = Make("ui", null, true, typeof(playUI)).GetComponent<playUI>();
        ui.levels = Enumerable.Range(1, 20).Select(i =>
        {
            var level = Make("level_" + i, null, false);
            for (int t = 0; t < levelTags.Length; t++)
            {
                var spot = Make(levelTags[t], level, true, typeof(BoxCollider), typeof(MeshRenderer));
                spot.tag = levelTags[t];
                spot.transform.position = new Vector3(i, 0, 100 * t);
            }
            return level;
        }).ToArray();
        // Car templates, kept out of the scene as prefabs are, under an inactive holder.
        var prefabs = Make("prefabs", null, false);
        ui.Cars = Enumerable.Range(1, 4).Select(i => Make("car_" + i, prefabs, true, typeof(Rigidbody), typeof(gamePlay))).ToArray();
        ui.levelPause = Make("levelPause", null, false);
        ui.loadingPanel = Make("loadingPanel", null, false);
        ui.rewardedPanel = Make("rewardedPanel", null, false);
        ui.levelFailPanel = Make("levelFailPanel", null, false);
        ui.levelCompletePanel = Make("levelCompletePanel", null, false);
        ui.levelFailRespawnButon = Make("levelFailRespawnButon", null, false);
        ui.controllPanel = Make("controllPanel");
        ui.skyBox1 = new Material { name = "skyBox1" };
        ui.skyBox2 = new Material { name = "skyBox2" };
        ui.counterText = MakeText("counterText");
        Make("carCamera", null, true, typeof(RCC_Camera)).tag = "Camera";
        var levelCamera = Make("levelCamera", null, true, typeof(Camera));
        levelCamera.tag = "levelCamera";
        levelCamera.GetComponent<Camera>().enabled = false;
    }

    /// <summary>Gives the engine the scenes and loads the first one, which goes on to the main menu.</summary>
    public static void Boot()
    {
        SceneManager.layouts["loading"] = Loading;
        SceneManager.layouts["mainMenu"] = MainMenu;
        SceneManager.layouts["gamePlay"] = GamePlay;
        SceneManager.LoadScene("loading");
        Next();
    }

    // One frame for a scene load to complete, one more for the loading screen to go on.
    static void Next()
    {
        Time.Advance(0);
        Time.Advance(0);
    }

    /// <summary>Runs one typed command: a button's handler with its argument, "hit TAG" or "wait SECONDS".</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string arg = words.Length > 1 ? words[1] : null;
        if (words[0] == "wait")
            Time.Advance(float.Parse(arg));
        else if (words[0] == "hit")
        {
            var car = GameObject.FindWithTag("Player");
            var target = arg == null ? null : GameObject.FindWithTag(arg);
            var collider = target == null ? null : target.GetComponent<Collider>();
            if (car == null || collider == null || !collider.enabled)
                Debug.Log("Nothing to drive into: " + line);
            else
                car.SendMessage("OnTriggerEnter", collider);
        }
        else
        {
            var script = Object.FindObjectOfType(typeof(mainMenu)) ?? Object.FindObjectOfType(typeof(playUI));
            object value = arg == null ? null : int.TryParse(arg, out int number) ? number : (object)GameObject.Find(arg);
            ((Component)script).gameObject.SendMessage(words[0], value);
        }
        Next();
    }

    /// <summary>What the player sees: the scene, what is on show, the texts, the open levels, sky, time, sound and the car.</summary>
    public static string Show()
    {
        var car = GameObject.FindWithTag("Player");
        return "[" + SceneManager.GetActiveScene().name + "] "
            + string.Join(", ", Object.FindObjectsOfType(typeof(GameObject)).Select(g => g.name)) + "\n"
            + string.Join("  ", Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Select(t => t.gameObject.name + ": " + t.text)) + "\n"
            + "open levels: " + string.Join(" ", Object.FindObjectsOfType(typeof(Button)).Cast<Button>().Where(b => b.interactable).Select(b => b.gameObject.name.Substring(6)))
            + " | sky " + RenderSettings.skybox?.name + " | time x" + Time.timeScale + " | volume " + AudioListener.volume
            + " | car " + (car == null ? "none" : car.transform.position.ToString());
    }
}
