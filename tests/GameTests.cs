// Each test is a fresh run of the example: the main menu loaded, then its input commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All game state is static (Engine, PlayerPrefs, Input, the GameManager flags), which is why the
/// assembly attribute above turns off parallel test runs.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one. Game.Start resets
    /// the engine and PlayerPrefs but not these static GameManager flags, so they are cleared here.
    /// </summary>
    public GameTests()
    {
        GameManager.win = GameManager.loose = GameManager.password = GameManager.EnterPass = false;
        Game.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines) Game.Run(line);
    }

    /// <summary>
    /// False both for an object that doesn't exist and for one that is hidden.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Throws if the object is hidden, so call it only on shown objects.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static bool Muted() => GameObject.Find("Camera").GetComponent<AudioSource>().mute;

    // From the menu, with the tutorial played, into an entry of the level list.
    static void Play(int entry)
    {
        // Without the demo key, start goes to the tutorial, as the tutorial test shows. Entry k
        // loads scene k + 1, so Play(0) plays level 1.
        PlayerPrefs.SetInt("demo", 1);
        Run("call Menu start", "call Levels start " + entry);
    }

    /// <summary>
    /// One call for each of the level's three enemies. The wait gives time for the delay before the
    /// keypad appears: two seconds of waiting are not enough, three are.
    /// </summary>
    static void KillAll() => Run("call GameManager enemKilled", "call GameManager enemKilled", "call GameManager enemKilled", "wait 3");

    [Fact]
    public void BackClosesTheExitPromptFirstThenEachPanelAndYesQuits()
    {
        // On the home screen, Back first opens the exit prompt, and a second Back closes it.
        Run("key Escape");
        Assert.True(Shown("Exit"));
        Assert.False(Shown("Home"));
        Run("key Escape");
        Assert.True(Shown("Home"));
        Assert.False(Shown("Exit"));
        Run("call Menu Help", "key Escape");
        Assert.True(Shown("Home"));
        Assert.False(Shown("Help"));
        PlayerPrefs.SetInt("demo", 1);
        Run("call Menu start", "key Escape");
        Assert.True(Shown("Home"));
        Assert.False(Shown("Levels"));
        Run("call Menu Exit", "call Menu no");
        Assert.True(Shown("Home"));
        Assert.False(Engine.quit);
        Run("call Menu Exit", "call Menu yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SoundButtonsMuteAndUnmuteTheMenuAndTheLevelCamera()
    {
        // The mute is carried into the level's own camera and back to the menu's camera.
        Run("call Menu SouindOn");
        Assert.True(Muted());
        Assert.True(Shown("SoundOff"));
        Play(0);
        Assert.True(Muted());
        Run("call GameManager home");
        Assert.True(Muted());
        Run("call Menu SouindOff");
        Assert.False(Muted());
        Play(0);
        Assert.False(Muted());
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        // The output is captured so the printed OpenURL line can be checked. Stdout is restored
        // before the assert, so a failure still prints normally.
        Console.SetOut(output);
        Run("call Menu Rate");
        Console.SetOut(stdout);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.sampleapp", output.ToString());
    }

    [Fact]
    public void FirstStartPlaysTheTutorialStepByStepThenReturnsToTheMenu()
    {
        // With no demo key set, start loads scene 11, the tutorial, after the load frame.
        Run("call Menu start", "wait 2");
        Assert.Equal(11, Application.loadedLevel);
        Assert.True(Shown("Move"));
        foreach (var thing in new[] { "Look", "Run", "Zoom", "Fire", "Weapon" })
        {
            // Each tap, followed by two seconds, shows the next hint in the order Scenes builds
            // them.
            Run("tap", "wait 2");
            Assert.True(Shown(thing));
        }
        // After the last tap the game returns to the menu. Start now opens the level list, so the
        // tutorial has set the demo key.
        Run("tap", "wait 7");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Shown("LevelDesignedObjects"));
        Run("call Menu start");
        Assert.True(Shown("Levels"));
    }

    [Fact]
    public void TapsDuringATutorialStepsDelayAreIgnored()
    {
        // Only one of the three taps on this line advances the tutorial: the hint stands at the
        // second step, and the next single tap moves it exactly one step further.
        Run("call Menu start", "tap", "wait 2", "tap", "tap", "wait 2");
        Assert.Equal("Swipe on screen to Look Around", TextOf("Hint"));
        Run("tap", "wait 2");
        Assert.Equal("Use this to Run", TextOf("Hint"));
    }

    [Fact]
    public void TheLevelListStartsUnlockedEntriesOnly()
    {
        // Leval 1 unlocks entries 0 and 1 (Lock1 and Lock2 hidden). Entry 2 stays locked, so
        // starting it leaves scene 0 loaded.
        PlayerPrefs.SetInt("leval", 1);
        PlayerPrefs.SetInt("demo", 1);
        Run("call Menu start", "call Levels start 2");
        Assert.False(Shown("Lock1"));
        Assert.False(Shown("Lock2"));
        Assert.True(Shown("Lock3"));
        Assert.Equal(0, Application.loadedLevel);
        // Entry 1 loads scene 2.
        Run("call Levels start 1");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ArrowsTurnTheHelpAndLevelPagesWithinTheirRange()
    {
        // With two help pages, a second right press stays on page 2 and hides the right arrow; on
        // page 1 the left arrow is hidden.
        Run("call Menu Help", "call Help rightbtn", "call Help rightbtn");
        Assert.True(Shown("HelpPage2"));
        Assert.False(Shown("HelpPage1"));
        Assert.False(Shown("HelpRight"));
        Run("call Help leftbtn");
        Assert.True(Shown("HelpPage1"));
        Assert.False(Shown("HelpLeft"));
        PlayerPrefs.SetInt("demo", 1);
        Run("call Menu helpback", "call Menu start");
        // Ten presses over ten pages stop at Page10 and go no further.
        for (int i = 0; i < 10; i++) Run("call Levels rightbtn");
        Assert.True(Shown("Page10"));
        Assert.False(Shown("Right"));
        Run("call Levels leftbtn");
        Assert.True(Shown("Page9"));
        Assert.False(Shown("Page10"));
        Assert.True(Shown("Right"));
    }

    [Fact]
    public void KillingEveryEnemyOpensTheKeypad()
    {
        Play(0);
        Assert.Equal("3", TextOf("Total"));
        Run("call GameManager enemKilled", "call GameManager enemKilled", "wait 3");
        Assert.Equal("2", TextOf("Killed"));
        Assert.False(Shown("Keypad"));
        Run("call GameManager enemKilled", "wait 3");
        Assert.True(Shown("Keypad"));
        Assert.False(Shown("Gameplay"));
    }

    [Fact]
    public void TheRightCodeFreesThePeopleWinsAndNextUnlocksTheNextLevel()
    {
        Play(0);
        // Closing the password hint is what shows the cage, which is found by name below.
        Run("set GameManager.password true", "wait 2", "call GameManager crossPassword");
        KillAll();
        // One digit per call; 1234 is level 1's code from Scenes.
        foreach (var digit in "1234") Run("call Keypad pressNumber " + digit);
        Assert.False(Shown("Keypad"));
        Assert.False(Shown("Player"));
        Assert.True(Shown("Thanks"));
        Assert.True(GameObject.Find("Cage").GetComponent<Animator>().enabled);
        // ReleasePeople is called directly. After six seconds the people play their run animation,
        // the win panel shows and time stops.
        Run("call Cage ReleasePeople", "wait 6");
        Assert.Equal("run", GameObject.Find("Person1").GetComponent<Animation>().clip);
        Assert.True(Shown("Win"));
        Assert.Equal(0, Time.timeScale);
        // The load still happens with timeScale at 0, because Frame loads before it counts time.
        Run("call GameManager next", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("Levels"));
        Assert.False(Shown("Lock2"));
    }

    [Fact]
    public void AWrongFourDigitCodeIsClearedWhileAShorterOneGrows()
    {
        Play(0);
        KillAll();
        foreach (var digit in "123") Run("call Keypad pressNumber " + digit);
        Assert.Equal("123", TextOf("Keypad"));
        // The fourth digit makes a wrong code of four digits, which clears the text; three digits
        // were only shown.
        Run("call Keypad pressNumber 5");
        Assert.Equal("", TextOf("Keypad"));
        Assert.False(Shown("Thanks"));
    }

    [Fact]
    public void NextUnlocksOnlyWhenThePlayedLevelIsTheNextOneUpToTheLast()
    {
        // Leval 9 unlocks entries 0 to 9. Entry 8 (level 9) is not the newest, so winning it
        // leaves leval at 9; winning entry 9 (level 10) raises it to 10.
        PlayerPrefs.SetInt("leval", 9);
        Play(8);
        Run("set GameManager.win true", "wait 2", "call GameManager next", "wait 0.1");
        Assert.Equal(9, PlayerPrefs.GetInt("leval"));
        // After next the menu opens on the level list, so Levels can be called directly.
        Run("call Levels start 9", "set GameManager.win true", "wait 2", "call GameManager next", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("leval"));
        Assert.False(Shown("Lock10"));
        Assert.False(Shown("Loading"));
    }

    [Fact]
    public void LosingShowsTheLosePanelAndReplayRestartsTheLevelOnce()
    {
        Play(0);
        // One kill, so the replay's Killed reading 0 shows the counter was reset.
        Run("call GameManager enemKilled", "set GameManager.loose true", "wait 2");
        Assert.True(Shown("Lose"));
        Assert.Equal(0, Time.timeScale);
        Run("call GameManager replay");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Shown("Lose"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("0", TextOf("Killed"));
        // A second copy would mean one was kept across the reload as well as rebuilt.
        Assert.Single(Engine.objects, o => o.name == "LevelDesignedObjects");
    }

    [Fact]
    public void BackPausesUntilResumeAndHomeLeavesTheLevel()
    {
        Play(0);
        // Back in a level pauses: the pause panel replaces the gameplay and time stops.
        Run("key Escape");
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Gameplay"));
        Assert.Equal(0, Time.timeScale);
        Run("call GameManager resume");
        Assert.False(Shown("Pause"));
        Assert.True(Shown("Map"));
        Assert.Equal(1, Time.timeScale);
        // Home loads the menu with time running again and the level's objects gone.
        Run("key Escape", "call GameManager home");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("LevelDesignedObjects"));
    }

    [Fact]
    public void ThePasswordHintShowsThePasswordAndItsCrossRevealsTheCage()
    {
        Play(0);
        Run("set GameManager.password true", "wait 2");
        Assert.True(Shown("PasswordHint"));
        Assert.False(Shown("Map"));
        Run("call GameManager showp");
        Assert.Equal("1234", TextOf("ShowPassword"));
        Run("call GameManager crossPassword");
        Assert.False(Shown("PasswordHint"));
        Assert.True(Shown("Map"));
        Assert.True(GameObject.Find("Cage").GetComponent<bl_MiniMapItem>().enabled);
    }

    [Fact]
    public void TheBarrelHintShowsWithin15UnitsUntilItsCross()
    {
        Play(0);
        // The barrel is at z 30. At z 14 the player is 16 away and the hint stays hidden; at z 15
        // it is exactly 15 away and the hint shows, so 15 counts. After crosB, even 10 away at z
        // 20 shows nothing.
        Run("move Player 0 0 14", "wait 0.1");
        Assert.False(Shown("ShootBarrels"));
        Run("move Player 0 0 15", "wait 0.1");
        Assert.True(Shown("ShootBarrels"));
        Run("call GameManager crosB", "move Player 0 0 20", "wait 0.1");
        Assert.False(Shown("ShootBarrels"));
    }

    [Fact]
    public void ARewardedVideoRestoresHealthOrBullets()
    {
        Play(0);
        // The panel pauses the game. The AdsManager stub's ShowRewardedAd sets reward to 1, and
        // the grants follow: 100 hit points become 200, and 30 bullets become 50.
        Run("call GameManager HealthAndBuullet health");
        Assert.True(Shown("Ads"));
        Assert.Equal(0, Time.timeScale);
        Run("call GameManager ShowAd");
        Assert.Equal(200, FPSPlayer.instance.hitPoints);
        Assert.False(Shown("VideoButton"));
        Run("call GameManager crossAd", "call GameManager HealthAndBuullet bullet", "call GameManager ShowAd", "call GameManager crossAd");
        Assert.Equal(50, WeaponBehavior.instance.bulletsLeft);
        Assert.False(Shown("Ads"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NoVideoOrARewardAfterTheCrossGrantsNothing()
    {
        Play(0);
        Run("call GameManager HealthAndBuullet bullet");
        // A reward of 2 stands for no video: the panel says so, hides the video button and grants
        // nothing.
        PlayerPrefs.SetInt("reward", 2); // the ad network has no video
        Run("wait 0.1");
        Assert.StartsWith("Sorry No Video", TextOf("Ads"));
        Assert.False(Shown("VideoButton"));
        Assert.Equal(30, WeaponBehavior.instance.bulletsLeft);
        Run("call GameManager HealthAndBuullet health", "call GameManager crossAd");
        // A reward that arrives after the cross grants nothing, so hit points stay at 100.
        PlayerPrefs.SetInt("reward", 1); // a video that ends after the panel is closed
        Run("wait 0.1");
        Assert.Equal(100, FPSPlayer.instance.hitPoints);
    }
}
