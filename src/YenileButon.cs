/*
 * On a pointer press, calls Yenile on the ArabaYenile component of the assigned object, shows the
 * interstitial ad if one has loaded, and then creates and loads a fresh ad. Start loads the first
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;

public class YenileButon : MonoBehaviour, IPointerDownHandler
{
    public GameObject YenilemeNoktaları;
    public InterstitialAd interstitial;
    public void OnPointerDown(PointerEventData data)
    {
        YenilemeNoktaları.GetComponent<ArabaYenile>().Yenile();
        if (this.interstitial.IsLoaded()) {
            this.interstitial.Show();
        }
        // Every press replaces the interstitial with a new object, whether or not the old one was
        // shown.
        this.RequestInterstitial();
    }
    void Start()
    {
        this.RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
    }
}
