/*
 * Shows a rewarded video ad on a pointer press and adds 2000 to the saved "Puan" score when the ad
 * grants its reward. Start takes the shared ad instance, subscribes the reward handler and
 * requests the first ad. OnDestroy removes that subscription. Each press shows an ad if one has
 * loaded, then requests the next one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class VideoReklamGoster : MonoBehaviour, IPointerDownHandler
{
    private RewardBasedVideoAd OdulTabanliVideo;
    public Text PuanMetni;
    private int YeniPuan;

    private void Start()
    {
        try
        {
            this.OdulTabanliVideo = RewardBasedVideoAd.Instance;

            // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
            this.OdulTabanliVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

            // Initiate the ad request by invoking the RequestRewardedVideo function.
            this.RequestRewardedVideo();
        }
        catch (System.Exception e)
        {
            GUI.TextField(new Rect(0,0,100,100), e.ToString());
        }
    }

    private void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (this.OdulTabanliVideo.IsLoaded())
        {
            this.OdulTabanliVideo.Show();
        }
        this.RequestRewardedVideo();
    }

    private void RequestRewardedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        
        AdRequest request = new AdRequest.Builder().Build();
        this.OdulTabanliVideo.LoadAd(request, adUnitId);
    }

	/// <summary>
	/// Reads the score from PlayerPrefs rather than from a field, so it adds to whatever was last
	/// saved by any script: a stored 5000 becomes 7000.
	/// </summary>
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
        YeniPuan = PlayerPrefs.GetInt("Puan") + 2000;
        PlayerPrefs.SetInt("Puan", YeniPuan);
    }
}
