using UnityEngine;

/// <summary>
/// Static game state and handlers for the pause menu and the help scene.
/// </summary>
public static class GameData
{
    public static bool isStop;
    public static float soundValue = 1f;

    public static bool isWin { get { return MyGameManager.GetInstance().isWin; } }
    public static bool isGameOver { get { return MyGameManager.GetInstance().isLose; } }

    public static void Reset()
    {
        MyGameManager.GetInstance().ResetGameData();
    }

    public static void LoadStartSurface() { MyGameManager.GetInstance().GotoConverScene(); }

    public static void LoadChooseLevel() { MyGameManager.GetInstance().GotoLevelSelectScene(); }

    public static void CheckExitGame() { Application.Quit(); }
}
