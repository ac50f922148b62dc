// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): it logs each call and shows no ad.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public static class MobileAds {
		public static void Initialize(string appId) { Engine.Log("ads: initialize " + appId); }
	}

	public enum AdPosition { Top }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		readonly string sUnit;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { sUnit = adUnitId; }
		public void LoadAd(AdRequest request) { Engine.Log("ads: banner load " + sUnit); }
		public void Show() { Engine.Log("ads: banner shown"); }
		public void Hide() { Engine.Log("ads: banner hidden"); }
	}
}
