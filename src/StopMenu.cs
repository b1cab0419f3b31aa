/*
 * Pause overlay: Show plays an interstitial ad, sets GameData.isStop and tweens the scale up from
 * zero. Hide stops that tween, collapses the scale and clears the flag. Buttons lead to scene
 * loaders or a level reload.
 */
using UnityEngine;

public class StopMenu : MonoBehaviour {
	public tk2dUIItem continueButton,chooseButton,retryButton,backButton;
	public tk2dSprite textSprite;
	public tk2dUIToggleButton stopButton;
	void OnEnable()
	{
		// Subscribed on enable and removed on disable so repeated show and hide cycles do not
		// stack handlers.
		backButton.OnClick += GameData.LoadStartSurface;
		chooseButton.OnClick += GameData.LoadChooseLevel;
	}
	void OnDisable()
	{
		backButton.OnClick -= GameData.LoadStartSurface;
		chooseButton.OnClick -= GameData.LoadChooseLevel;
	}
	// Use this for initialization
	void Start () {
		continueButton.OnClick += ContinueGame;
		retryButton.OnClick += OnReset;
		// Starts collapsed and inactive until Show restores it.
		transform.localScale = new Vector3 (0, 0, 1);
		gameObject.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnReset()
	{
		GameData.Reset ();
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void Show()
	{
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
		gameObject.SetActive(true);
		transform.localScale = Vector3.one;
		GameData.isStop = true;
		iTween.ScaleTo(gameObject, iTween.Hash("name","stopmenu","time",0.3,"x",1,"y",1,"EaseType","easeOutBack"));
	}
	void ContinueGame()
	{
		stopButton.IsOn = true;
	}
	public void Hide()
	{
		// Stopping the named tween first keeps a running scale-in from overriding the zero scale
		// set next.
		iTween.StopByName("stopmenu");
		transform.localScale = new Vector3 (0, 0, 1);
		GameData.isStop = false;
		gameObject.SetActive(false);
	}
}
