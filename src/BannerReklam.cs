using GoogleMobileAds.Api;
using UnityEngine;

public class BannerReklam : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	
	{
		// The smart banner sits at the bottom and is loaded and shown on start.
		string ReklamID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		BannerView bannerView= new BannerView(ReklamID, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

}
