using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game-wide state kept across scenes, and the scene and menu-button actions.
/// </summary>
public class MyGameManager
{
    static MyGameManager instance;

    public int curLevel = 1;
    public bool isPC = false;
    public int targetIndex = 1;     // parking target being driven to, from 1
    public int targetCount;         // parking targets in the level (Arrow.targets)
    public List<Transform> arrowTargets = new List<Transform>();       // dust tiles still to sweep
    public List<GameObject> collectRubbishes = new List<GameObject>(); // dust tiles swept
    public int curLevelTotalNum;    // dust tiles in the level
    public bool isCanControll;
    public bool isWin;
    public bool isLose;
    public int curLevelGainStarNum;
    public bool SliderTouchIsActive = true;
    public bool IsComputeTime = true;
    public bool touchMove;          // the steering wheel is held

    public static MyGameManager GetInstance()
    {
        return instance ?? (instance = new MyGameManager());
    }

    // Back to the start of a level; curLevel and isPC are kept.
    public void ResetGameData()
    {
        arrowTargets.Clear();
        collectRubbishes.Clear();
        targetIndex = 1;
        targetCount = 0;
        curLevelTotalNum = 0;
        isCanControll = false;
        isWin = false;
        isLose = false;
        touchMove = false;
        curLevelGainStarNum = 0;
        SliderTouchIsActive = true;
        IsComputeTime = true;
        GameData.isStop = false;
    }

    public void GotoConverScene() { Application.LoadLevel("Conver"); }
    public void GotoLevelSelectScene() { Application.LoadLevel("LevelSelect"); }
    public void GotoLoadingScene() { Application.LoadLevel("Loading"); }
    public void GotoHelpScene() { Application.LoadLevel("Help"); }

    public void PressRemoveAdsBtn()
    {
        // Only a completed purchase removes the ads.
        SDKManager.Instance().PurchaseRemoveAds(delegate ()
        {
            PlayerPrefs.SetInt("removeAdsStr", 1);
        });
    }

    public void PressMoreGamesBtn() { SDKManager.Instance().ShowMoreGames(); }
    public void PressFbBtn() { Application.OpenURL("https://www.facebook.com/"); }
    public void PressTtBtn() { Application.OpenURL("https://twitter.com/"); }
}
