using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;

public class CIKIS_TAM : MonoBehaviour, IEventSystemHandler
{
	public InterstitialAd interstitial;
	// Start is called before the first frame update
	void Start()
	{
		// The ad is requested at start so it may be loaded before the player leaves.
		RequestInterstitial();
	}

	// Update is called once per frame
	void Update()
	{
		// Escape quits straight away without the ad.
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	public void onBackPressed()
	{
		// Shows the ad only if it is ready and quits once it is closed; without one it quits at once.
		if (interstitial.IsLoaded())
		{
			interstitial.OnAdClosed += (sender, args) => Application.Quit();
			interstitial.Show();
		}
		else
			Application.Quit();
	}
	private void RequestInterstitial()
	{
		string reklamID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		interstitial = new InterstitialAd(reklamID);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

}
