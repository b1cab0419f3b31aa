/*
 * Level select screen: Start resets TimeManager.scale to 1, disables bg and plays the main menu
 * music, and Escape hands exit handling to GameData. The button handlers forward to MyGameManager.
 */
using UnityEngine;

public class UI_LevelSelect_new01 : MonoBehaviour
{
    public BoxCollider bg;

    void Start()
    {
        if (TimeManager.scale != 1)
        {
            TimeManager.scale = 1;
        }
        bg.enabled = false;

        MySoundManager.GetInstance().PlayBgm(MySoundManager.BgmType.MainmenuBgm);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameData.CheckExitGame();
        }

    }

    /// <summary>
    /// Disables the pressed item before changing scene, then enables bg's collider, so the button
    /// cannot fire a second time.
    /// </summary>
    void PressBackBtn(tk2dUIItem item)
    {
        item.enabled = false;
        MyGameManager.GetInstance().GotoConverScene();
        bg.enabled = true;
    }

    void PressMoreGamesBtn()
    {
        MyGameManager.GetInstance().PressMoreGamesBtn();
    }

    void PressRemoveAdsBtn()
    {

    }

    void PressFbBtn()
    {
        MyGameManager.GetInstance().PressFbBtn();
    }

    void PressTtBtn()
    {
        MyGameManager.GetInstance().PressTtBtn();
    }

    void PressHelpBtn(tk2dUIItem item)
    {
        item.enabled = false;
        MyGameManager.GetInstance().GotoHelpScene();
        bg.enabled = true;
    }

    void PressSetBtn()
    {

    }
}
