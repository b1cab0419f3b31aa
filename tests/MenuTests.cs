/*
 * Drives the menu scenes as a player would and checks what each step leaves behind. Each test
 * first calls Play.Start, or Play.City to go on into a level, which clears PlayerPrefs and resets
 * the shared game manager, time scale and captured log. It then feeds typed commands through
 * Play.Do. Assertions read the loaded scene name, transform scales and positions, PlayerPrefs,
 * manager fields and lines of the captured console output. Prefs must be written before the
 * command that enters a scene, because the scene reads them on load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Menu scenes: main menu, level select, loading, pause and stop menus.
public class MenuTests
{
    /// <summary>
    /// The scene name is read straight after a command, so any scene switch a command causes must
    /// have happened by the time Play.Do returns.
    /// </summary>
    static string Scene => Application.loadedLevelName;
    /// <summary>
    /// A name that is not found makes the transform access throw, which fails the test rather than
    /// passing silently.
    /// </summary>
    static Transform T(string name) => Play.Find(name).transform;
    /// <summary>
    /// Compared as text, so expected values must match the host's Vector3 formatting exactly, as in
    /// "(4, -4, 0)".
    /// </summary>
    static string Pos(string name) => T(name).localPosition.ToString();
    /// <summary>
    /// Matches whole lines only, trimming a trailing carriage return: "quit" matches a "quit\r"
    /// line but not "quit now".
    /// </summary>
    static bool Logged(string line) => Play.Log.ToString().Split('\n').Any(l => l.TrimEnd('\r') == line);

    // ---------- main menu ----------

    [Fact]
    public void MainMenu_FirstLaunchPrefs_SettingsPanel_Scenes_EscapeQuits()
    {
        Play.Start();
        // Play.Start deleted all prefs, so both values of 1 are first-launch defaults written by
        // the main menu.
        Assert.Equal(1, PlayerPrefs.GetInt("showAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));

        // Settings panel opens over 0.3 s, a second tap closes it.
        Assert.Equal(0f, T("uiSet").localScale.x);
        Play.Do("tap set");
        // Partway through the 0.3 s open, the scale is strictly between closed and open.
        Assert.InRange(T("uiSet").localScale.x, 0.01f, 0.99f);
        Play.Do("wait 0.3");
        // The trailing 3 compares to three decimal places, so a tween ending near 1 still passes.
        Assert.Equal(1f, T("uiSet").localScale.x, 3);
        Play.Do("tap set", "wait 0.3");
        Assert.Equal(0f, T("uiSet").localScale.x, 3);

        Play.Do("tap start");
        Assert.Equal("LevelSelect", Scene);
        Play.Do("tap back", "tap help");
        Assert.Equal("Help", Scene);
        Play.Do("tap back");
        // "Conver" is the main menu scene that Play.Start loads.
        Assert.Equal("Conver", Scene);

        // The quit needs the full key press, down and then up.
        Play.Do("key Escape down", "key Escape up");
        Assert.True(Engine.HasQuit);
        Assert.True(Logged("quit"));
    }

    [Fact]
    public void RemoveAds_UnpaidKeepsLayout_PaidMovesButtons_LinksOpen()
    {
        Play.Start();
        // While unpaid, the tap still writes removeAdsStr as 0, and the three buttons keep their
        // first positions.
        Play.Do("tap removeAds", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("removeAdsStr"));
        Assert.Equal("(4, -4, 0)", Pos("fb"));
        Assert.Equal("(6, -4, 0)", Pos("tt"));
        Assert.Equal("(2, -4, 0)", Pos("moreGames"));

        // The paid flag is set directly, so the second tap takes the paid branch and moves the
        // buttons.
        SDKManager.Instance().isPaid = true;
        Play.Do("tap removeAds");
        Assert.Equal(1, PlayerPrefs.GetInt("removeAdsStr"));
        Assert.Equal("(2, -4, 0)", Pos("fb"));
        Assert.Equal("(4, -4, 0)", Pos("tt"));
        Assert.Equal("(-4, -4, 0)", Pos("moreGames"));

        Play.Do("tap moreGames", "tap fb", "tap tt");
        Assert.True(Logged("more games"));
        Assert.True(Logged("open https://www.facebook.com/"));
        Assert.True(Logged("open https://twitter.com/"));
    }

    // ---------- level select ----------

    [Fact]
    public void LevelSelect_StoredProgress_LockedIgnored_PickLoadsLevel()
    {
        Play.Start();
        // Set after Start but before entering level select, so the buttons are built from level 3
        // with 2 stars on button 3.
        PlayerPrefs.SetInt("level", 3);
        PlayerPrefs.SetInt("levelGainStar3", 2);
        Play.Do("tap start", "wait 0.1");
        Assert.Equal(Vector3.zero, T("lock03").localScale);
        Assert.Equal(Vector3.one, T("lock04").localScale);
        Assert.Equal(Vector3.one, T("star03_2").localScale);
        Assert.Equal(Vector3.zero, T("star03_3").localScale);

        // Level 4 is above the stored level, so the tap is ignored and the touch blocker stays
        // hidden.
        Play.Do("tap level04");
        Assert.Equal("LevelSelect", Scene);
        Assert.Equal(Vector3.zero, T("notTouch").localScale);

        // References are taken now because the next tap leaves this scene.
        Transform car = T("SelectCars"), block = T("notTouch");
        float z = car.position.z;
        Play.Do("tap level03");
        Assert.Equal("Loading", Scene);
        Assert.Equal(3, MyGameManager.GetInstance().curLevel);
        // Picking an open level drives the car forward in z and shows the blocker before Loading
        // takes over.
        Assert.True(car.position.z > z);
        Assert.Equal(Vector3.one, block.localScale);
        Play.Do("wait 0.1");
        Assert.Equal("City", Scene);
    }

    // Lock, number and stars of one button for the stored level and stars.
    [Theory]
    [InlineData(0, 1, 0, false)] // level 1 is open whatever is stored; 0 stars
    [InlineData(4, 5, 1, true)]  // stored below the number: locked; 1 star
    [InlineData(5, 5, 2, false)] // stored at the number: open; 2 stars
    [InlineData(1, 5, 3, true)]  // 3 stars: all show
    public void LevelButton_ShowsLockAndStars(int level, int button, int stars, bool locked)
    {
        Play.Start();
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetInt("levelGainStar" + button, stars);
        Play.Do("scene LevelSelect");
        // Two-digit names: button 5 gives "lock05".
        string n = button.ToString("00");
        // Row (4, 5, 1, true): stored level 4 is below button 5, so the lock shows, the number
        // hides and one star shows.
        Assert.Equal(locked ? Vector3.one : Vector3.zero, T("lock" + n).localScale);
        Assert.Equal(locked ? Vector3.zero : Vector3.one, T("index" + n).localScale);
        Assert.Equal(button.ToString(), Play.Get<tk2dTextMesh>("index" + n).text);
        for (int i = 1; i <= 3; i++)
            Assert.Equal(i <= stars ? Vector3.one : Vector3.zero, T("star" + n + "_" + i).localScale);
    }

    // ---------- loading ----------

    [Fact]
    public void Loading_ResetsLevelState_CapsLevel_LoadsCity()
    {
        Play.Start();
        MyGameManager gm = MyGameManager.GetInstance();
        // Level 30 is above the cap, and every flag is set opposite to its reset value so that
        // each reset can be seen.
        gm.curLevel = 30;
        gm.isWin = gm.isLose = gm.isCanControll = gm.touchMove = true;
        gm.IsComputeTime = gm.SliderTouchIsActive = false;
        gm.targetIndex = 3; gm.curLevelGainStarNum = 2; gm.curLevelTotalNum = 5;
        gm.collectRubbishes.Add(new GameObject("swept"));
        Play.Do("scene Loading");
        Assert.Equal("City", Scene);
        // Loading caps the level at 24, and the analytics line reports that capped value.
        Assert.Equal(24, gm.curLevel);
        Assert.True(Logged("analytics Level 24 -- 0"));
        Assert.False(gm.isWin || gm.isLose || gm.isCanControll || gm.touchMove);
        Assert.True(gm.IsComputeTime && gm.SliderTouchIsActive);
        Assert.Equal(1, gm.targetIndex);
        Assert.Equal(0, gm.curLevelGainStarNum);
        Assert.Empty(gm.collectRubbishes);
    }

    // ---------- pause and stop menus ----------

    [Fact]
    public void PauseMenu_StopsTime_SlidesIn_ContinueAndLeave()
    {
        Play.City();
        Play.Do("tap pause");
        // Pausing stops game time, yet the wait below still slides the item panel to -4.3.
        Assert.Equal(0f, Time.timeScale);
        Play.Do("wait 0.5");
        Assert.Equal(-4.3f, T("itemObj").localPosition.x, 3);
        Play.Do("tap continue");
        Assert.Equal(1f, Time.timeScale);
        // Continue restores time and destroys the pause clone.
        Assert.Null(Play.Find("pause(Clone)"));

        Play.Do("tap pause", "tap restart");
        Assert.Equal("Loading", Scene);
        // The wait lets Loading hand over to City, so the pause button exists again.
        Play.Do("wait 0.1", "tap pause", "tap select");
        Assert.Equal("LevelSelect", Scene);
        // Level select has no pause button, so a fresh level is entered.
        Play.City();
        Play.Do("tap pause", "tap mainmenu");
        Assert.Equal("Conver", Scene);
    }

    [Fact]
    public void StopSwitch_OpensMenu_ContinueClosesEveryTime_AndLeave()
    {
        Play.City();
        GameObject menu = Play.Find("stopMenu");
        Assert.False(menu.activeSelf);
        // Run twice to show the menu reopens after Continue has closed it.
        for (int i = 0; i < 2; i++)
        {
            Play.Do("tap stopButton", "wait 0.3");
            Assert.True(menu.activeSelf && GameData.isStop);
            Assert.Equal(Vector3.one, menu.transform.localScale);

            Play.Do("tap stopContinue");
            Assert.False(menu.activeSelf || GameData.isStop);
            // Closed means inactive with x and y scale at 0.
            Assert.Equal(new Vector3(0, 0, 1), menu.transform.localScale);
        }
        Play.Do("tap stopButton", "tap stopButton"); // the switch itself closes it too
        Assert.False(menu.activeSelf || GameData.isStop);

        Play.Do("tap stopButton", "tap stopChoose");
        Assert.Equal("LevelSelect", Scene);
        // The wait lets control return after the brushes come down.
        Play.Do("tap level01", "wait 2.5"); // the next level is no longer stopped
        Assert.False(GameData.isStop);
        Play.Do("tap stopButton", "tap stopBack");
        Assert.Equal("Conver", Scene);
        Play.Do("tap start", "tap level01", "wait 2.5");
        Assert.False(GameData.isStop);
        // Retry reloads City, so the old menu object compares equal to null and a new stopMenu
        // exists.
        menu = Play.Find("stopMenu");
        Play.Do("tap stopButton", "tap stopRetry");
        Assert.Equal("City", Scene);
        Assert.True(menu == null && Play.Find("stopMenu") != null && !GameData.isStop);
    }
}
