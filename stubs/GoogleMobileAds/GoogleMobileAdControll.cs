// Stand-in for the game's ad controller on the Google Mobile Ads plugin. AdmobControll is never
// null; a request for an interstitial is counted and no ad is shown.
public class GoogleMobileAdControll
{
	public static GoogleMobileAdControll AdmobControll = new GoogleMobileAdControll();

	public static int interstitialRequests = 0;

	public void ShowInterstitial()
	{
		interstitialRequests++;
	}
}
