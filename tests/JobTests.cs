/*
 * Drives the two scenes that Program builds through the stub engine. The tests check menu and
 * level behaviour through active objects, GameController's static fields, PlayerPrefs and captured
 * console output. Each test begins with Load, which redirects the console, resets saved prefs and
 * loads a scene one frame in. Timing is checked with Engine.Run, which steps 60 frames per
 * requested second, so a delayed action is asserted just before and just after its delay. Engine,
 * prefs and GameController statics outlive a test, so tests put back what they change.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, through the scenes that the start builds, then the rules they rest on.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new JobTests for each test, so each test's output starts empty.
    /// </summary>
    readonly StringWriter output = new();

    // Each test starts from empty PlayerPrefs, a saved level and a freshly loaded scene, one frame in.
    T Load<T>(int scene, int level = 0)
    {
        // Redirected before Program.Start so that lines printed while the scene loads and runs its
        // first frame are captured.
        Console.SetOut(output);
        // DeleteAll also rewrites the stub's prefs file, so progress saved by an earlier test or
        // program run does not leak in.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("level", level);
        // havenext is static on GameController and survives scene loads, so it is cleared by hand.
        GameController.havenext = false;
        Program.Start(scene);
        // The cast through object lets T be either scene's script; a wrong T throws
        // InvalidCastException.
        return (T)(object)Program.Script;
    }

    /// <summary>
    /// Splitting on the marker gives one more piece than it has occurrences: "ab ab" split on "ab"
    /// yields three pieces, so the count is 2.
    /// </summary>
    int Count(string text) => output.ToString().Split(text).Length - 1;

    // Menu scene

    [Fact]
    public void MenuOpensWithLevelZeroUnlockedAndTheBanner()
    {
        var menu = Load<SingleLevel>(0);
        // With no levelN prefs, level 0 shows its number and no lock, while level 1 is the
        // reverse.
        Assert.False(menu.LockImages[0].activeSelf);
        Assert.True(menu.LevelText[0].activeSelf);
        Assert.True(menu.LockImages[1].activeSelf);
        Assert.False(menu.LevelText[1].activeSelf);
        Assert.True(menu.main.activeSelf);
        Assert.False(menu.levelspanel.activeSelf);
        Assert.Contains("Banner ad", output.ToString());
    }

    [Fact]
    public void PlayOpensTheLevelPicker()
    {
        var menu = Load<SingleLevel>(0);
        menu.Play();
        Assert.True(menu.levelspanel.activeSelf);
        Assert.False(menu.main.activeSelf);
        Assert.False(menu.oneTwo[0].activeSelf || menu.oneTwo[1].activeSelf);
    }

    [Fact]
    public void EscapeOnTheMainPanelOpensTheExitPanelThatCancelClosesAndExitQuits()
    {
        var menu = Load<SingleLevel>(0);
        // Press sets the key for one frame only; Engine clears it after Update.
        Engine.Press(KeyCode.Escape);
        Assert.True(menu.ExitPanel.activeSelf);
        Assert.False(menu.main.activeSelf);
        menu.Cancel();
        Assert.False(menu.ExitPanel.activeSelf);
        Assert.True(menu.main.activeSelf);
        menu.Exit();
        Assert.True(Engine.Quit);
        // Engine.Quit is static, so it is reset here; otherwise it would stay set for later tests.
        Engine.Quit = false;
    }

    [Fact]
    public void EscapeElsewhereReturnsToTheMainPanel()
    {
        var menu = Load<SingleLevel>(0);
        menu.Play();
        Engine.Frame();
        Assert.True(menu.levelspanel.activeSelf);
        Engine.Press(KeyCode.Escape);
        Assert.True(menu.main.activeSelf);
        Assert.False(menu.levelspanel.activeSelf || menu.ExitPanel.activeSelf);
        Assert.True(menu.oneTwo[0].activeSelf);
    }

    [Fact]
    public void SoundIsMutedInTheMenuAndTheLevelAndUnmuted()
    {
        var menu = Load<SingleLevel>(0);
        menu.YesSound();
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(menu.SoundOffBtn.activeSelf);
        Assert.False(menu.SoundOnbtn.activeSelf);
        // Volume is put back to 1 by hand, so the 0 after Program.Start(1) can only come from the
        // level scene's own start-up.
        AudioListener.volume = 1;
        Program.Start(1);
        Assert.Equal(0, AudioListener.volume);
        // Start(0) builds a fresh menu, so Program.Script is a new SingleLevel.
        Program.Start(0);
        ((SingleLevel)Program.Script).NoSound();
        Engine.Frame();
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void PickingAnUnlockedLevelLoadsItTwoSecondsLater()
    {
        var menu = Load<SingleLevel>(0);
        // Marks level 3 unlocked through its pref, as completing level 2 would.
        PlayerPrefs.SetInt("level3", 1);
        menu.OnLevelClick(3);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.False(menu.levelspanel.activeSelf);
        Assert.Contains("Interstitial ad", output.ToString());
        // 1.9 s of frames leaves the clock short of the 2 s delay. The further 0.2 s passes it,
        // and the load happens at the end of that frame.
        Engine.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ALockedLevelIgnoresTheClick()
    {
        var menu = Load<SingleLevel>(0);
        // After DeleteAll there is no level1 pref, so level 1 is locked.
        menu.OnLevelClick(1);
        Engine.Run(3);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.False(menu.LoadingPanel.activeSelf);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void RateAndMoreOpenTheStore()
    {
        var menu = Load<SingleLevel>(0);
        menu.Rate();
        menu.More();
        // The stub's OpenURL prints each URL, so 2 means both buttons opened the developer page.
        Assert.Equal(2, Count("Open https://play.google.com/store/apps/developer?id="));
    }

    // Level scene

    [Fact]
    public void StartingALevelResetsTheStateAndShowsItsFirstBaskets()
    {
        // Loads level 4, sets the statics, then loads again to check that a fresh GameController
        // clears them.
        Load<GameController>(1, 4);
        GameController.basketcount = 3;
        GameController.score = 7;
        GameController._Fail = GameController.stopscript = GameController.havenext = true;
        Program.Start(1);
        var level = (GameController)Program.Script;
        Assert.False(GameController.havenext || GameController._Fail || GameController.stopscript);
        Assert.Equal("0", level.ScoreText.text);
        Assert.True(level.SkipLevelBtn.activeSelf);
        // Level 4's first two baskets show; its later ones and other levels' stay hidden.
        Assert.True(level.AllBaskets[4]._Baskets[0].activeSelf && level.AllBaskets[4]._Baskets[1].activeSelf);
        Assert.False(level.AllBaskets[4]._Baskets[2].activeSelf || level.AllBaskets[0]._Baskets[0].activeSelf);
    }

    [Fact]
    public void OnlyTheCurrentAndNextBasketsShowAndTheScoreFollows()
    {
        var level = Load<GameController>(1);
        // With basketcount 2, baskets 2 and 3 are active and basket 1 is hidden.
        GameController.basketcount = 2;
        GameController.score = 2;
        Engine.Frame();
        var baskets = level.AllBaskets[0]._Baskets;
        Assert.False(baskets[1].activeSelf);
        Assert.True(baskets[2].activeSelf && baskets[3].activeSelf);
        Assert.Equal("2", level.ScoreText.text);
    }

    [Fact]
    public void TheSkipButtonHidesWhileNoUnityAdIsReady()
    {
        var level = Load<GameController>(1);
        // IsReady is false while isInitialized is false. The next Load's AdsManager Awake calls
        // Initialize, which sets it true again, so other tests are unaffected.
        Advertisement.isInitialized = false;
        Engine.Frame();
        Assert.False(level.SkipLevelBtn.activeSelf);
    }

    [Fact]
    public void AStopRequestSwitchesOffTheCurrentBasketOnLevelTwo()
    {
        var level = Load<GameController>(1, 2);
        // With basketcount 1, basket 1 of level 2 is switched off, and stopscript is cleared after
        // use.
        GameController.basketcount = 1;
        GameController.stopscript = true;
        Engine.Frame();
        Assert.False(level.AllBaskets[2]._Baskets[1].GetComponent<Platform>().enabled);
        Assert.True(level.AllBaskets[2]._Baskets[0].GetComponent<Platform>().enabled);
        Assert.False(GameController.stopscript);
    }

    [Fact]
    public void AStopRequestOnLevelThreeSwitchesNothingOff()
    {
        var level = Load<GameController>(1, 3);
        GameController.stopscript = true;
        Engine.Frame();
        Assert.All(level.AllBaskets.SelectMany(l => l._Baskets), b => Assert.True(b.GetComponent<Platform>().enabled));
    }

    [Fact]
    public void CompletingLevelThreeUnlocksLevelFourAfterTheEffect()
    {
        var level = Load<GameController>(1, 3);
        // The effect's y is then checked against this position's y of 2.
        level._player.transform.position = new Vector3(1, 2, 3);
        GameController._complete = true;
        Engine.Frame();
        Assert.True(level.completeEffect.isPlaying);
        Assert.Equal(2, level.completeEffect.transform.position.y);
        // 1.4 s then 0.2 s more brackets the panel's delay between about 1.4 and 1.6 s.
        Engine.Run(1.4f);
        Assert.False(level.completepanel.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("level4"));
        Assert.True(level.completepanel.activeSelf);
        Assert.False(level._player.activeSelf);
        // The stub interstitial prints once per load, and AdsManager loads it only in Awake, so
        // there is at most one print per scene load.
        Assert.Equal(1, Count("Interstitial ad"));
    }

    [Fact]
    public void FailingPlaysTheSoundOnceShowsThePanelThenRestartsWhenTheBarIsFull()
    {
        var level = Load<GameController>(1);
        GameController._Fail = true;
        Engine.Run(1.9f);
        Assert.False(level.failpanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(level.failpanel.activeSelf);
        Assert.False(level._player.activeSelf);
        Assert.Equal(1, Count("Interstitial ad"));
        // Seven more seconds let the bar fill and the level reload. A sound count of 1 shows the
        // sound did not repeat on later frames.
        Engine.Run(7);
        Assert.Equal(1, Count("Fail sound plays"));
        // "video" is the stub's default placement, used by the no-argument Show that Levelcomplete
        // calls.
        Assert.Contains("Unity ad played: video", output.ToString());
        var restarted = (GameController)Program.Script;
        Assert.NotSame(level, restarted);
        Assert.Equal(0, restarted.fillerimage.fillAmount);
        Assert.False(GameController._Fail);
    }

    [Fact]
    public void NextOpensTheMenuOnTheLevelPicker()
    {
        Load<GameController>(1).Next();
        // Run(0.1f) steps about six frames. The load asked for by Next happens at the end of one
        // of them, and the menu's Start runs in the next.
        Engine.Run(0.1f);
        var menu = (SingleLevel)Program.Script;
        Assert.True(menu.levelspanel.activeSelf);
        Assert.False(menu.main.activeSelf);
    }

    [Fact]
    public void SkippingLevelThreePlaysTheRewardedAdAndMovesToLevelFour()
    {
        var level = Load<GameController>(1, 3);
        level.SkipLevel();
        Engine.Frame();
        Assert.Contains("Unity ad played: rewardedVideo", output.ToString());
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("level4"));
        Assert.NotSame(level, Program.Script);
        Assert.Equal(1, Application.loadedLevel);
        // The last level has no next one: it is played again.
        Load<GameController>(1, 6).SkipLevel();
        Engine.Run(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void RetryReloadsTheLevelAndHomeLoadsTheMenu()
    {
        var level = Load<GameController>(1);
        level.Retry();
        Engine.Frame();
        Assert.NotSame(level, Program.Script);
        Assert.IsType<GameController>(Program.Script);
        ((GameController)Program.Script).Home();
        Engine.Frame();
        Assert.IsType<SingleLevel>(Program.Script);
    }

    [Fact]
    public void PauseHidesThePlayerAboutASecondLaterAndResumeShowsIt()
    {
        var level = Load<GameController>(1);
        level.Pause();
        // At this scale the stub clock moves about 0.0000167 s per frame. The second in this test
        // is the 60 frames Run steps per second, not clock time.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(level.pausepanel.activeSelf);
        Engine.Run(0.9f);
        Assert.True(level._player.activeSelf);
        Engine.Run(0.2f);
        Assert.False(level._player.activeSelf);
        level.Resume();
        Assert.True(level._player.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(level.pausepanel.activeSelf);
        // A resume within the second keeps the player shown.
        level.Pause();
        level.Resume();
        Engine.Run(1.2f);
        Assert.True(level._player.activeSelf);
    }

    [Fact]
    public void TheBallSquashesStretchesBackAndStops()
    {
        Player.havetra = Player.disableThis = true;
        var ball = Load<GameController>(1)._player.GetComponent<Streching>();
        Engine.Run(0.2f);
        Assert.InRange(ball.transform.localScale.y, 0.88f, 0.9032f);
        // havetra is set again before the stretch back toward a y scale of 1 is checked.
        Player.havetra = true;
        Engine.Run(0.2f);
        Assert.InRange(ball.transform.localScale.y, 1, 1.02f);
        Player.disableThis = true;
        Engine.Frame();
        Assert.False(ball.enabled);
    }
}
