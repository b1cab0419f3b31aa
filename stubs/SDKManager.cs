// Stand-in for the ads and store SDK: logs requests, shows no ads, sells nothing.
using System;
using UnityEngine;

public class SDKManager
{
    public enum InterstitialAdsType { InterstitialHouseAd }

    static SDKManager instance;
    public bool isPaid; // set only by tests: a purchase then succeeds

    public static SDKManager Instance() { return instance ?? (instance = new SDKManager()); }

    public void ShowInterstitialAds(InterstitialAdsType type) { Debug.Log("ad " + type); }

    public void ShowMoreGames() { Debug.Log("more games"); }

    // Answers unpaid (never calls back) unless isPaid.
    public void PurchaseRemoveAds(Action onPurchased)
    {
        Debug.Log("purchase removeAds" + (isPaid ? " paid" : " unpaid"));
        if (isPaid && onPurchased != null) onPurchased();
    }
}
