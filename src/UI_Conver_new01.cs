using UnityEngine;

/// <summary>
/// The button handlers are empty, so pressing sound, music or start does nothing here.
/// </summary>
public class UI_Conver_new01 : MonoBehaviour
{
    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    // 点击sound button
    void PressSoundBtn()
    {
    }

    // 点击music button
    void PressMusicBtn()
    {
    }


    // 当前场景切换前的声音设置
    void PressStartBtn()
    {
    }
}
