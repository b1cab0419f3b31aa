/*
 * Pause popup: on Awake it sets TimeManager.scale to 0 and moves itself into place, and on Start
 * it shows a house interstitial ad, slides the item panel in and starts an endless pulse and spin
 * on the star. All of its tweens use TimeScaleIndependentUpdate, so they still run while the game
 * is paused. Continuing restores the scale to 1 and destroys the popup. Hide slides the panel back
 * out and does the same from its completion callback, also turning slider touch back on.
 */
using UnityEngine;
using Holoville.HOTween;


public class UI_Pause : MonoBehaviour {
	public GameObject itemObj;
	public GameObject star;
	public BoxCollider  bg;
	// Use this for initialization
	void Awake () 
	{
		if(TimeManager.scale!=0)
		{
			TimeManager.scale=0;
		}
		transform.position=new Vector3(0,300,-6);
	}

	void Start()
	{
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
		Show();
		ShowStar();
	}
	// Update is called once per frame
	void Update () 
	{
				
	}

	void ShowStar()
	{
		// Scales the star to half size and back, 1.5 s each way, looping forever.
		HOTween.To(star.transform,1.5f,new TweenParms().
		           Prop("localScale",Vector3.one*0.5f).
		           UpdateType(UpdateType.TimeScaleIndependentUpdate).
		           Loops(-1,LoopType.YoyoInverse));
		
		// Adds 180 degrees every 2 s with linear easing for a steady, endless spin.
		HOTween.To(star.transform,2.0f,new TweenParms().
		           Prop("localRotation",new Vector3(0,0,180)).
		           Loops(-1,LoopType.Incremental).
		           UpdateType(UpdateType.TimeScaleIndependentUpdate).
		           Ease(EaseType.Linear));
	}
	private void PressFbBtn()
	{
		MyGameManager.GetInstance().PressFbBtn();
	}
	
	private void PressTtBtn()
	{
		MyGameManager.GetInstance().PressTtBtn();
	}

	private void PressMoreGamesBtn()
	{
		MyGameManager.GetInstance().PressMoreGamesBtn();
	}
	
	private void PressRemoveAdsBtn()
	{
		MyGameManager.GetInstance().PressRemoveAdsBtn();
	}
	
	private void PressReStartBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressReStartBtn");
		MyGameManager.GetInstance().GotoLoadingScene();
		bg.center=new Vector3(0,0,-2);
	}

	private void PressSelectLevelBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressSelectLevelBtn");
		MyGameManager.GetInstance().GotoLevelSelectScene();
		bg.center=new Vector3(0,0,-2);
	}

	private void PressMainmenuBtn(tk2dUIItem item)
	{
		item.enabled = false;
		MyGameManager.GetInstance().GotoConverScene();
		bg.center=new Vector3(0,0,-2);
	}

	private void PressContinueBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressContinueBtn");

		// The scale returns to 1 before the popup destroys itself, which undoes the pause set in
		// Awake.
		if(TimeManager.scale!=1)
		{
			TimeManager.scale=1;
		}

		Destroy(gameObject);
	}

	private void Show()
	{
		HOTween.To(itemObj.transform,0.5f,new TweenParms().
		           Prop("localPosition",new Vector3(-4.3f,0f,-0.5f)).
		           UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}
	private void Hide()
	{
		HOTween.To(itemObj.transform,0.5f,new TweenParms().
		           Prop("localPosition",new Vector3(-9.5f,0f,-0.5f)).
		           UpdateType(UpdateType.TimeScaleIndependentUpdate).
		           OnComplete(HideComplete));
	}

	private void HideComplete()
	{
		if(TimeManager.scale!=1)
		{
			TimeManager.scale=1;
		}
		// Within this popup, slider touch is turned back on only here, after the slide-out
		// finishes.
		MyGameManager.GetInstance().SliderTouchIsActive=true;
		Destroy(gameObject);
	}
}
