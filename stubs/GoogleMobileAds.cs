// Stand-in for the AdMob SDK, which is not rebuilt: there is no ad network here, so asking for an
// ad loads nothing and no ad is loaded unless a test sets it so; Show of a loaded ad counts it.
namespace GoogleMobileAds.Api {

	public class InterstitialAd {

		public bool loaded;
		public int shown;

		public void LoadAd () {
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (loaded)
				shown++;
		}
	}

	public class RewardBasedVideoAd : InterstitialAd {
	}
}
