/*
 * Win popup: Awake hides the winOverButton group, sets TimeManager.scale to 0, positions the popup
 * and shows a house interstitial ad. Start records the best star count and unlocks the next level
 * in PlayerPrefs, then starts a chain of star tweens. Each star step either animates its star and
 * continues from the tween's OnComplete, or skips straight to the next step when too few stars
 * were gained. The chain ends in ShowRatemeDialog, whose callback reveals the winOverButton group.
 */
using UnityEngine;
using Holoville.HOTween;


public class UI_Win : MonoBehaviour {
	public BoxCollider bg;
	public GameObject itemsObj;
	public GameObject[] stars;
	private int gainStarNum;
	public GameObject admobInterstitial;
	// Use this for initialization
	void Awake () 
	{
		UITween.SetTweenHide("winOverButton");
		
		if(TimeManager.scale!=0)
		{
			TimeManager.scale=0;
		}
		transform.position=new Vector3(0,300,-6);
		
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
	}
	void Start () 
	{
		// The stored per-level best is only overwritten by a higher count: with 2 stored, gaining
		// 3 saves 3, while gaining 1 keeps 2.
		int beatStarNum=PlayerPrefs.GetInt("levelGainStar"+MyGameManager.GetInstance().curLevel,0);
		if(MyGameManager.GetInstance().curLevelGainStarNum>beatStarNum)
			PlayerPrefs.SetInt("levelGainStar"+MyGameManager.GetInstance().curLevel,MyGameManager.GetInstance().curLevelGainStarNum);
	
		ShowFirstStar();
		
		// The unlock counter defaults to 0 and rises by one from its stored value when the current
		// level is at or past it: stored 5 with level 5 gives 6, and level 3 leaves it at 5.
		int unlockedLevel = PlayerPrefs.GetInt("level",0);
		if(MyGameManager.GetInstance().curLevel>=unlockedLevel)
		{
			PlayerPrefs.SetInt("level",unlockedLevel+1);
		}
		if(PlayerPrefs.HasKey("showAd")){
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
				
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

	private void PressNextLevelBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressNextLevelBtn");
		// Moving past the last level is handled by the loading screen, which caps the level at 24.
		MyGameManager.GetInstance().curLevel++;
		MyGameManager.GetInstance().GotoLoadingScene();
		bg.center=new Vector3(0,0,-2);
		
		if(PlayerPrefs.HasKey("showAd")){
		}
	}

	private void PressReStartBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressReStartBtn");
		MyGameManager.GetInstance().GotoLoadingScene();
		bg.center=new Vector3(0,0,-2);

		if(PlayerPrefs.HasKey("showAd")){
		}
	}

	private void PressSelectLevelBtn(tk2dUIItem item)
	{
		item.enabled = false;
		Debug.Log("PressSelectLevelBtn");
		MyGameManager.GetInstance().GotoLevelSelectScene();
		bg.center=new Vector3(0,0,-2);
		
		if(PlayerPrefs.HasKey("showAd")){
		}
	}

	private void PressMainmenuBtn(tk2dUIItem item)
	{
		item.enabled = false;
		MyGameManager.GetInstance().GotoConverScene();
		bg.center=new Vector3(0,0,-2);

		if(PlayerPrefs.HasKey("showAd")){
		}
	}

	private void ShowTween()
	{
	}

	private void ShowGainStar(int num)
	{
	}

	private void ShowFirstStar()
	{
		// The first star is animated whatever the gained count is; only the second and third steps
		// check curLevelGainStarNum.
		stars[0].transform.localScale = Vector3.zero;
		stars[1].transform.localScale = Vector3.zero;
		stars[2].transform.localScale = Vector3.zero;
		HOTween.To(stars[0].transform,0.3f,new TweenParms().
		           Prop("localScale",Vector3.one).
		           UpdateType(UpdateType.TimeScaleIndependentUpdate).
		           OnComplete(ShowSecendStar));
		AudioController.Play("showStar");
	}

	private void ShowSecendStar()
	{
		if(MyGameManager.GetInstance().curLevelGainStarNum>=2)
		{
			HOTween.To(stars[1].transform,0.3f,new TweenParms().
			           Prop("localScale",Vector3.one).
			           UpdateType(UpdateType.TimeScaleIndependentUpdate).
			           OnComplete(ShowThirdStar));
			AudioController.Play("showStar");
		}else
		{
			// With fewer than two stars the third check also fails, so a one-star win goes
			// straight to the rate dialog with one star shown.
			ShowThirdStar();
		}
	}

	private void ShowThirdStar()
	{
		if(MyGameManager.GetInstance().curLevelGainStarNum>=3)
		{
			HOTween.To(stars[2].transform,0.3f,new TweenParms().
			           Prop("localScale",Vector3.one).
			           UpdateType(UpdateType.TimeScaleIndependentUpdate).
			           OnComplete(ShowRatemeDialog));
			AudioController.Play("showStar");
				
		}else
		{
			ShowRatemeDialog();
		}
	}
	
	public void ShowRatemeDialog()
	{
		// The buttons appear only when the handler invokes this callback.
		RatemeLevelHandler.GetInstance().CompleteLevel(MyGameManager.GetInstance().curLevel.ToString(),
		                                  delegate()
		                                  {
			ShowWinMenuButtons();
		});
	}
	
	public void ShowWinMenuButtons()
	{
		UITween.ShowTween("winOverButton");
	}
}
