using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of the game, played through the host example's scenes and commands.</summary>
public class GameTests
{
    /// <summary>
    /// Prefs are cleared before Boot so the menu's start-up finds none and stores its defaults.
    /// Time scale and volume are reset because pause, fail and complete leave them changed, and
    /// those statics outlive a test.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Host.Boot();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
            Host.Run(line);
    }

    static bool Shown(string name) => GameObject.Find(name) != null;

    static string Scene => SceneManager.GetActiveScene().name;

    static mainMenu Menu => (mainMenu)Object.FindObjectOfType(typeof(mainMenu));

    static playUI Ui => (playUI)Object.FindObjectOfType(typeof(playUI));

    static GameObject Car => GameObject.FindWithTag("Player");

    static void Load(string scene)
    {
        // LoadScene only queues the scene; "wait 0" advances one frame, which loads it, and Run
        // then advances two more.
        SceneManager.LoadScene(scene);
        Play("wait 0");
    }

    // As the main menu's loadScene does once a level is chosen.
    static void EnterLevel(int level, int car = 0)
    {
        PlayerPrefs.SetInt("level", level);
        // car is a zero-based index into the four cars, so car 2 puts a clone of car_3 into the
        // level.
        PlayerPrefs.SetInt("carSelect", car);
        Load("gamePlay");
    }

    [Fact]
    public void OpeningTheMenuStoresTheDefaultsOnceAndOpensTheMainPanel()
    {
        // With no prefs, the defaults make levelNum 1, so only the first of the twenty level
        // buttons is open.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { "levelNum", "controllMode", "trafic" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal("500 $", Menu.playerCash.text);
        Assert.Equal(new[] { true, false }, Menu.Levels.Take(2).Select(b => b.interactable));
        Assert.True(Shown("mainPanel"));

        // These values survive the reload, which shows the defaults are stored only when missing:
        // cash 700 reads "700 $" and levelNum 3 opens three buttons.
        PlayerPrefs.SetFloat("playerCash", 700);
        PlayerPrefs.SetInt("levelNum", 3);
        Load("mainMenu");
        Assert.Equal("700 $", Menu.playerCash.text);
        Assert.Equal(3, Menu.Levels.Count(b => b.interactable));
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        Play("onPlayClick");
        Assert.True(Shown("garagePanel") && !Shown("mainPanel"));
        Play("carSelect");
        Assert.True(Shown("levelSelectionPanel") && !Shown("garagePanel"));
        Play("levelBackClick");
        Assert.True(Shown("garagePanel") && !Shown("levelSelectionPanel"));
        Play("onGarageBackClick");
        Assert.True(Shown("mainPanel") && !Shown("garagePanel"));
        // setFalse takes an object; Host turns a non-numeric argument into the active object with
        // that name.
        Play("setFalse mainPanel");
        Assert.False(Shown("mainPanel"));
    }

    [Fact]
    public void QuitAsksFirst()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Play("onExitClick");
        Assert.True(Shown("QuitPanel") && !Shown("mainPanel"));
        Play("onClickNo");
        Assert.True(Shown("mainPanel") && !Shown("QuitPanel"));
        Assert.False(quit);
        Play("onClickYes");
        // Removed at once because the event is static and would otherwise stay subscribed in later
        // tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void BrowsingCarsWrapsAndShowsPricesOfCarsNotBought()
    {
        // Index 1 is the second car, priced 5000, and a car not yet bought shows the purchase
        // button.
        Play("onPlayClick", "onNextCarSelect");
        Assert.True(Shown("car_2") && !Shown("car_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("carSelect"));
        Assert.Equal("5000 $", Menu.price.text);
        Assert.True(Shown("purchaseButton"));

        // Two steps back from index 1 wrap past 0 to index 3, the fourth car at 30000; one step on
        // from 3 wraps to 0, the first car, which shows no price.
        Play("onPreviousCarSelect", "onPreviousCarSelect");
        Assert.True(Shown("car_4"));
        Assert.Equal(3, PlayerPrefs.GetInt("carSelect"));
        Assert.Equal("30000 $", Menu.price.text);

        Play("onNextCarSelect");
        Assert.True(Shown("car_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("carSelect"));
        Assert.False(Shown("purchaseButton") || Shown("pricePanel"));
    }

    [Fact]
    public void BuyingACarTakesItsPrice()
    {
        PlayerPrefs.SetFloat("playerCash", 6000);
        Play("onPlayClick", "onNextCarSelect", "onCarPurchaseClick");
        // 6000 less the second car's 5000 leaves 1000, which is saved as a float and shown as
        // "1000 $".
        Assert.Equal(1000f, PlayerPrefs.GetFloat("playerCash"));
        Assert.Equal("purchase", PlayerPrefs.GetString("car_2"));
        Assert.Equal("1000 $", Menu.playerCash.text);
        Assert.False(Shown("purchaseButton") || Shown("pricePanel"));

        // Browsing away and back checks that the purchase is remembered.
        Play("onPreviousCarSelect", "onNextCarSelect");
        Assert.True(Shown("car_2") && !Shown("purchaseButton"));
    }

    [Fact]
    public void WithoutEnoughCashNothingIsBought()
    {
        // The default 500 cash does not cover the third car.
        Play("onPlayClick", "onNextCarSelect", "onNextCarSelect", "onCarPurchaseClick");
        Assert.True(Shown("notEnoughCashPanel"));
        Assert.Equal(500f, PlayerPrefs.GetFloat("playerCash"));
        // An unset string pref reads as the empty default, so no purchase was recorded.
        Assert.Equal("", PlayerPrefs.GetString("car_3"));
        Assert.True(Shown("purchaseButton"));
    }

    [Fact]
    public void RewardedVideoWaitCountsDownAndCloses()
    {
        Play("onPlayClick", "onNextCarSelect", "onNextCarSelect", "onCarPurchaseClick", "adCash");
        Assert.True(Shown("rewardedPanel") && !Shown("notEnoughCashPanel"));
        // After 3 seconds the countdown reads 7, so it started at 10. At 10 seconds it stops at 0
        // and closes the panel, and further waiting leaves it at 0.
        Play("wait 3");
        Assert.Equal("7", Menu.waitTimeText.text);
        Play("wait 7");
        Assert.Equal("0", Menu.waitTimeText.text);
        Assert.False(Shown("rewardedPanel"));
        Play("wait 2");
        Assert.Equal("0", Menu.waitTimeText.text);
    }

    [Fact]
    public void SelectingAnOpenLevelLoadsItAfterThreeSeconds()
    {
        // Levels are numbered from 0 in the level pref. The load comes three seconds of game time
        // after the choice, so at 2 seconds the menu is still up.
        Play("onPlayClick", "carSelect", "selectLevel 0");
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.True(Shown("loadingPanel"));
        Play("wait 2");
        Assert.Equal("mainMenu", Scene);
        Play("wait 1");
        Assert.Equal("gamePlay", Scene);
    }

    [Fact]
    public void ALockedLevelStaysShut()
    {
        // Level 1 is the second level and stays shut while levelNum is 1; the level pref keeps its
        // planted 5, which shows nothing was written.
        PlayerPrefs.SetInt("level", 5);
        Play("onPlayClick", "carSelect", "selectLevel 1", "wait 4");
        Assert.Equal("mainMenu", Scene);
        Assert.False(Shown("loadingPanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStorePages()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Play("more", "rateus");
        Console.SetOut(console);
        Assert.Contains("play.google.com/store/apps/developer?id=", output.ToString());
        Assert.Contains("play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void PlayingALevelPutsTheChosenCarAtItsStartUnderItsSky()
    {
        // Level 3 with car 2: only level_4 (index 3) is active, and the clone of car_3 stands on
        // that level's CheckPoint, followed by the car camera.
        EnterLevel(3, 2);
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 20).Where(i => Ui.levels[i].activeSelf));
        Assert.Equal("skyBox1", RenderSettings.skybox.name);
        Assert.Equal("car_3(Clone)", Car.name);
        Assert.Equal(GameObject.FindWithTag("CheckPoint").transform.position, Car.transform.position);
        Assert.Same(Car.transform, GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar);
        Assert.Equal((2, -1), (playUI.respawnCouter, playUI.saveNumber));

        // Index 19, the last level, gets the second sky, where index 3 got the first.
        EnterLevel(19);
        Assert.True(Ui.levels[19].activeSelf);
        Assert.Equal("skyBox2", RenderSettings.skybox.name);
    }

    [Fact]
    public void PauseMutesAndSlowsTimeUntilResumed()
    {
        EnterLevel(0);
        Play("onLevelPauseClick");
        Assert.True(Shown("levelPause"));
        Assert.Equal((0f, 0.001f), (AudioListener.volume, Time.timeScale));
        Play("onLevelResumeClick");
        Assert.False(Shown("levelPause"));
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
    }

    [Fact]
    public void LeavingALevelRestartsGoesHomeOrToTheGarage()
    {
        EnterLevel(0);
        var before = Ui;
        // Restart reloads gamePlay, so a new playUI exists and the pause's time scale is back to
        // 1.
        Play("onLevelPauseClick", "onRestartClick");
        Assert.Equal("gamePlay", Scene);
        Assert.NotSame(before, Ui);
        Assert.Equal(1f, Time.timeScale);

        // Home loads the loading scene, which moves on to the menu within the frames Run advances;
        // its second AdsManager removes itself, leaving one.
        Play("onHomeClick");
        Assert.Equal("mainMenu", Scene);
        Assert.True(Shown("mainPanel"));
        Assert.Single(Object.FindObjectsOfType(typeof(AdsManager)));

        EnterLevel(0);
        // Next level returns to the menu with the garage open rather than the main panel.
        Play("onNextLevelClick");
        Assert.Equal("mainMenu", Scene);
        Assert.True(Shown("garagePanel") && !Shown("mainPanel"));
        Assert.False(mainMenu.isNext);
    }

    [Fact]
    public void CheckpointsCountOnceEach()
    {
        EnterLevel(0);
        // After the first hit the checkpoint's collider is off, so a second hit finds a disabled
        // collider and Host only logs it.
        Play("hit CheckPoint");
        Assert.Equal(0, playUI.saveNumber);
        var checkPoint = GameObject.FindWithTag("CheckPoint");
        Assert.False(checkPoint.GetComponent<BoxCollider>().enabled || checkPoint.GetComponent<MeshRenderer>().enabled);
        // The repeated hit changes nothing, and the other three raise saveNumber to 3, the
        // position of CheckPoint_3 among the level's checkpoints.
        Play("hit CheckPoint", "hit CheckPoint_1", "hit CheckPoint_2", "hit CheckPoint_3");
        Assert.Equal(3, playUI.saveNumber);
    }

    [Fact]
    public void CompletingALevelOpensTheNextAndPaysAfterASecond()
    {
        EnterLevel(0);
        // The camera switch, the muting and levelNum going from 1 to 2 happen at once; the panel
        // and the pay wait a second.
        Play("hit levelComplete");
        Assert.True(GameObject.FindWithTag("levelCamera").GetComponent<Camera>().enabled);
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Shown("controllPanel") || Shown("levelCompletePanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelNum"));
        Play("wait 1");
        Assert.True(Shown("levelCompletePanel"));
        Assert.InRange(PlayerPrefs.GetFloat("playerCash"), 2000f, 2499f);
    }

    [Fact]
    public void OnlyTheNewestLevelOpensAnotherAndNeverPastTwenty()
    {
        // Finishing index 0 while levelNum is 3 leaves it at 3, and at 20, finishing index 19 does
        // not take it to 21.
        PlayerPrefs.SetInt("levelNum", 3);
        EnterLevel(0);
        Play("hit levelComplete");
        Assert.Equal(3, PlayerPrefs.GetInt("levelNum"));

        PlayerPrefs.SetInt("levelNum", 20);
        EnterLevel(19);
        Play("hit levelComplete");
        Assert.Equal(20, PlayerPrefs.GetInt("levelNum"));
    }

    [Fact]
    public void FailingALevelStopsTheCarAndOffersARespawn()
    {
        EnterLevel(0);
        Play("hit levelFail");
        Assert.True(Shown("levelFailPanel") && Shown("levelFailRespawnButon"));
        Assert.False(Shown("controllPanel") || Shown("rewardedPanel"));
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, Car.GetComponent<Rigidbody>().constraints);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void RespawningPutsANewCarAtTheLastCheckpoint()
    {
        EnterLevel(0, 1);
        // Car 1 with checkpoints hit up to CheckPoint_1: the respawned car is a new clone of car_2
        // at CheckPoint_1, and the counter drops from 2 to 1.
        Play("hit CheckPoint", "hit CheckPoint_1", "hit levelFail");
        var old = Car;
        Play("levelFailRespawn");
        // The old car was destroyed, so its conversion to bool is false.
        Assert.False(old);
        Assert.Equal(GameObject.FindWithTag("CheckPoint_1").transform.position, Car.transform.position);
        Assert.Equal("car_2(Clone)", Car.name);
        Assert.Equal(RigidbodyConstraints.None, Car.GetComponent<Rigidbody>().constraints);
        Assert.Same(Car.transform, GameObject.FindWithTag("Camera").GetComponent<RCC_Camera>().playerCar);
        Assert.Equal("1", Ui.counterText.text);
        Assert.False(Shown("levelFailPanel") || Shown("levelFailRespawnButon"));
        Assert.True(Shown("controllPanel"));
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
    }

    [Fact]
    public void WithNoRespawnsLeftTheRewardedPanelOpens()
    {
        EnterLevel(0);
        // Three fails with two respawns in between use up both respawns, taking the counter from 2
        // to 1 to 0, after which the respawn button stays hidden.
        Play("hit CheckPoint", "hit levelFail", "levelFailRespawn", "hit levelFail", "levelFailRespawn", "hit levelFail");
        Assert.Equal("0", Ui.counterText.text);
        Assert.False(Shown("levelFailRespawnButon"));
        var car = Car;
        // With none left, respawning opens the rewarded panel and keeps the same car.
        Play("levelFailRespawn");
        Assert.True(Shown("rewardedPanel"));
        Assert.Same(car, Car);
    }

    [Fact]
    public void TheScriptsAdCallsReachTheAdClients()
    {
        var ads = AdsManager.Instance;
        // The menu shows the large native ad on opening; onPlayClick destroys it and shows the
        // banner at the top.
        Assert.True(((AdViewClient)ads.nativeLarge).shown);
        Play("onPlayClick");
        Assert.Null(ads.nativeLarge);
        Assert.True(((AdViewClient)ads.banner).shown);
        Assert.Equal("Top", ((AdViewClient)ads.banner).place);
        Play("carSelect");
        Assert.True(((AdViewClient)ads.nativeMedium).shown);
        Assert.False(((AdViewClient)ads.banner).shown);
        Play("levelBackClick");
        Assert.Null(ads.nativeMedium);

        var interstitial = (AdViewClient)ads.interstitial;
        // The ad manager and its clients outlive each Boot, so an earlier show may have left this
        // flag set; it is cleared before checking that pausing shows the interstitial.
        interstitial.shown = false;
        EnterLevel(0);
        Play("onLevelPauseClick");
        // IsLoaded is true after the show because showInterstitial requests the next ad right
        // away.
        Assert.True(interstitial.shown && interstitial.IsLoaded());
    }
}
