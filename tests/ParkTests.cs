using UnityEngine;
using Xunit;

// Level 1 played through the host: sweeping, parking, the win and lose menus, crash penalties.
public class ParkTests
{
    static MyGameManager Gm { get { return MyGameManager.GetInstance(); } }

    // Sweeps dust01..03 in order: the detection box sits 3 ahead of the car.
    static void SweepAll()
    {
        Play.Do("move car 0 0 7", "wait 0.1", "move car 0 0 17", "wait 0.1", "move car 0 0 27", "wait 0.1");
    }

    // Runs until the win menu is up (brushes stowed, cover opened and shut) and started; gives the
    // widest cover angle seen on the way.
    static float WaitForWin()
    {
        Transform cover = Play.Find("cover").transform;
        float opened = 0;
        for (int i = 0; i < 800 && Object.FindObjectsOfType<UI_Win>().Length == 0; i++)
        {
            Engine.Step();
            opened = System.Math.Max(opened, cover.localEulerAngles.x);
        }
        Engine.Step();
        return opened;
    }

    // ---------- sweeping ----------

    // The arrow moves on only from the tile it points at; a tile swept early is just removed.
    [Theory]
    [InlineData("123", "dust02 dust03 target")]
    [InlineData("132", "dust02 dust02 target")]
    public void Sweeping_MovesArrow_FillsBar_OpensParkingAfterLastTile(string order, string arrowAfter)
    {
        Play.City(1);
        Arrow arrow = Play.Get<Arrow>("Arrow");
        TrueParkingSpace park = Play.Get<TrueParkingSpace>("parking");
        tk2dClippedSprite bar = Play.Get<tk2dClippedSprite>("bar");
        string[] want = arrowAfter.Split(' ');
        Assert.Equal("dust01", arrow.target.name);
        float h = bar.ClipRect.height;
        for (int i = 0; i < 3; i++)
        {
            Assert.False(park.isActive); // closed until the last tile
            Assert.Equal(0f, park.transform.localScale.x);
            string tile = "dust0" + order[i];
            Play.Do("move car 0 0 " + ((order[i] - '0') * 10 - 3), "wait 0.5");
            Assert.Equal(i + 1, Gm.collectRubbishes.Count);
            Assert.DoesNotContain(Play.Find(tile).transform, Gm.arrowTargets);
            Assert.InRange(bar.ClipRect.height, h + 0.01f, (i + 1) / 3f); // toward swept / total
            h = bar.ClipRect.height;
            Assert.Equal(want[i], arrow.target.name);
        }
        Assert.True(park.isActive);
        Assert.Equal(Vector3.one, park.transform.localScale);
    }

    // ---------- parking and the win menu ----------

    [Fact]
    public void StraightParking_WinsThreeStars_MenuButtonsAfterStars_NextLoadsLevel2()
    {
        Play.City(1);
        SweepAll();
        Play.Do("move car 0 0 50");
        Assert.Equal(60f, WaitForWin(), 1); // the cover opened fully...
        Assert.Equal(0f, Play.Find("cover").transform.localEulerAngles.x); // ...and shut before the menu
        Assert.Single(Object.FindObjectsOfType<UI_Win>());
        Assert.True(Gm.isWin);
        Assert.Equal(3, Gm.curLevelGainStarNum);
        Assert.Equal(0f, Time.timeScale);
        Play.Do("wait 0.45"); // first star in, buttons still hidden
        Assert.Equal(1f, Play.Find("star1").transform.localScale.x);
        Assert.Equal(0f, Play.Find("next").transform.localScale.x);
        Play.Do("wait 1");
        Assert.Equal(1f, Play.Find("star3").transform.localScale.x);
        Assert.Equal(1f, Play.Find("next").transform.localScale.x);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelGainStar1"));

        Play.Do("tap next");
        Assert.Equal(2, Gm.curLevel);
        Assert.Equal("Loading", Application.loadedLevelName);
        Play.Do("wait 0.1");
        Assert.Equal("City", Application.loadedLevelName);
        Assert.Contains("analytics Level 2", Play.Log.ToString());
    }

    // ---------- crashes ----------

    // Each move is held 0.05 s: physics runs on 0.02 s fixed steps, not every frame.
    [Fact]
    public void WallHit_CostsOnce_OneSecondCooldown_GroundFree()
    {
        Play.City(1);
        GameTime gt = Play.Get<GameTime>("time");
        float t = gt.leftTime;
        Play.Do("move car 0 -0.6 0", "wait 0.05", "move car 0 0 0", "wait 0.05"); // into the ground
        Assert.InRange(t - gt.leftTime, 0f, 0.2f);

        t = gt.leftTime;
        Play.Do("move car 9 0 0", "wait 0.05"); // body box into the wall at x 10
        Assert.InRange(t - gt.leftTime, gt.decreaseSeconds, gt.decreaseSeconds + 0.1f);
        Assert.NotNull(Play.Find("minus(Clone)")); // the "-N" label

        t = gt.leftTime;
        Play.Do("move car 0 0 0", "wait 0.5", "move car 9 0 0", "wait 0.05"); // within 1 s: free
        Assert.InRange(t - gt.leftTime, 0f, 0.7f);

        t = gt.leftTime;
        Play.Do("move car 0 0 0", "wait 0.6", "move car 9 0 0", "wait 0.05"); // after 1 s: again
        Assert.InRange(t - gt.leftTime, gt.decreaseSeconds, gt.decreaseSeconds + 0.8f);
    }

    // ---------- time out ----------

    [Fact]
    public void TimeOut_LosesOnce_StopsControl_RestartGoesToLoading()
    {
        Play.City(1);
        Assert.True(Gm.isCanControll);
        Play.Get<GameTime>("time").leftTime = 1;
        Play.Do("wait 1.5");
        Assert.True(Gm.isLose);
        Assert.False(Gm.isCanControll);
        Assert.False(Gm.IsComputeTime);
        Assert.Equal(0f, Time.timeScale);
        Play.Do("wait 1");
        Assert.Single(Object.FindObjectsOfType<UI_Lose>());

        Play.Do("tap restart");
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    // ---------- parking rules ----------

    // Each row takes a different star branch (348/355 are the mended high side).
    [Theory]
    [InlineData(0, 3)]
    [InlineData(8, 2)]
    [InlineData(15, 1)]
    [InlineData(344, 1)]
    [InlineData(352, 2)]
    public void ParkingYaw_GivesStars(float yaw, int stars)
    {
        Play.City(1);
        SweepAll();
        Play.Do("move car 0 0 50 " + yaw);
        WaitForWin();
        Assert.True(Gm.isWin);
        Assert.Equal(stars, PlayerPrefs.GetInt("levelGainStar1"));
    }

    [Fact]
    public void ParkingOffCentreSideways_NeverWins()
    {
        Play.City(1);
        SweepAll();
        Play.Do("move car 0.45 0 50", "wait 12"); // a win would show within 10 s
        Assert.False(Gm.isWin);
        Assert.Empty(Object.FindObjectsOfType<UI_Win>());
    }

    // ---------- win menu prefs ----------

    [Fact]
    public void ReplayLowerLevel_WithFewerStars_KeepsStoredStarsAndLevel()
    {
        Play.City(1);
        PlayerPrefs.SetInt("level", 5);
        PlayerPrefs.SetInt("levelGainStar1", 3);
        SweepAll();
        Play.Do("move car 0 0 50 8"); // a 2-star park
        WaitForWin();
        Assert.Single(Object.FindObjectsOfType<UI_Win>());
        Assert.Equal(2, Gm.curLevelGainStarNum);
        Assert.Equal(3, PlayerPrefs.GetInt("levelGainStar1"));
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }

    // ---------- crash tags ----------

    [Fact]
    public void HittingRubbishTagged_CostsNothing()
    {
        Play.City(1);
        Play.Find("wall").tag = "Rubbish";
        GameTime gt = Play.Get<GameTime>("time");
        float t = gt.leftTime;
        Play.Do("move car 9 0 0", "wait 0.05");
        Assert.InRange(t - gt.leftTime, 0f, 0.2f);
        Assert.Null(Play.Find("minus(Clone)"));
    }
}
