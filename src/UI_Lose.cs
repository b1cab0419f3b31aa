/*
 * Lose popup that sets TimeManager.scale to 0 on Awake, moves itself to a fixed position, shows a
 * house interstitial ad and routes its buttons to MyGameManager.
 */
using UnityEngine;
using Holoville.HOTween;


public class UI_Lose : MonoBehaviour {
	public BoxCollider bg;
	public GameObject admobInterstitial;
	// Use this for initialization
	void Awake () 
	{
		if(TimeManager.scale!=0)
		{
			TimeManager.scale=0;
		}
		transform.position=new Vector3(0,300,-6);
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
	}
	void Start () 
	{
		if(PlayerPrefs.HasKey("showAd")){
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
				
	}

	/// <summary>
	/// The share, more-games and remove-ads handlers only forward to MyGameManager, with no local
	/// state change.
	/// </summary>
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
	
	/// <summary>
	/// Each navigation handler disables the pressed tk2dUIItem, asks MyGameManager for the target
	/// scene, and then moves the background collider's center to z -2.
	/// </summary>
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

	/// <summary>
	/// Unlike the other two navigation handlers, this one writes no log line.
	/// </summary>
	private void PressMainmenuBtn(tk2dUIItem item)
	{
		item.enabled = false;
		MyGameManager.GetInstance().GotoConverScene();
		bg.center=new Vector3(0,0,-2);
	}
}
