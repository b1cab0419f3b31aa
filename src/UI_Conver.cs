/*
 * Runs the main menu. Awake and Start seed the showAd and level PlayerPrefs keys with 1 when they
 * are missing, reset TimeManager.scale to 1 and start the menu music. The button handlers hand
 * their work to MyGameManager.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class UI_Conver : MonoBehaviour {
	public GameObject uiSet;
	public BoxCollider bg;
	private bool isShowSet;

	void Awake () {
		if (PlayerPrefs.HasKey ("showAd") == false) {
			PlayerPrefs.SetInt ("showAd", 1);
		}
		if (TimeManager.scale != 1) {
			TimeManager.scale = 1;
		}
		// bg stays off until Start or Help is pressed, which turns it on along with the scene
		// request.
		bg.enabled = false;
	}
	
	void Start () {
		if (PlayerPrefs.HasKey ("level") == false) {
			PlayerPrefs.SetInt ("level", 1);
		}
		MySoundManager.GetInstance ().PlayBgm (MySoundManager.BgmType.MainmenuBgm);
		// An x scale of 0 collapses the settings panel; ShowSet tweens it between this and full
		// scale.
		uiSet.transform.localScale = new Vector3 (0, 1, 1);
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			GameData.CheckExitGame ();
		}
	}

	private void PressRemoveAdsBtn () {
		MyGameManager.GetInstance ().PressRemoveAdsBtn ();
	}

	private void PressMoreGamesBtn () {
		MyGameManager.GetInstance ().PressMoreGamesBtn ();
	}

	private void PressFbBtn () {
		MyGameManager.GetInstance ().PressFbBtn ();
	}
	
	private void PressTtBtn () {
		MyGameManager.GetInstance ().PressTtBtn ();
	}

	private void PressStartBtn (tk2dUIItem item) {
		item.enabled=false;
		MyGameManager.GetInstance ().GotoLevelSelectScene ();
		bg.enabled = true;
	}

	private void PressSetBtn () {
		// Each press flips isShowSet, so presses alternate between opening and closing the panel.
		isShowSet = !isShowSet;
		ShowSet ();
	}
	
	private void PressHelpBtn (tk2dUIItem item) {
		item.enabled = false;
		MyGameManager.GetInstance ().GotoHelpScene ();
		bg.enabled = true;
	}

	private void ShowSet () {
		if (isShowSet == true) {
			// Killing any running tween on the transform first keeps an unfinished open or close
			// from competing with the new 0.3 second tween.
			HOTween.Kill (uiSet.transform);
			HOTween.To (uiSet.transform, 0.3f, new TweenParms ().Prop ("localScale", Vector3.one));
		} else {
			HOTween.Kill (uiSet.transform);
			HOTween.To (uiSet.transform, 0.3f, new TweenParms ().Prop ("localScale", new Vector3 (0, 1, 1)));
		}
	}
}
