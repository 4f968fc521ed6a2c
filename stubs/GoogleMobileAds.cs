// A plain stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), which can't be had here: no
// network; it prints what the SDK would show.
using System;

namespace GoogleMobileAds.Api {

	public enum AdPosition {
		Top
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);
		int width;
		int height;

		public AdSize(int width, int height){
			this.width = width;
			this.height = height;
		}

		public override string ToString(){
			return width + "x" + height;
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		string adUnitId;
		AdSize adSize;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position){
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request){
			Console.WriteLine("Banner " + adUnitId + " (" + adSize + ") shows at the " + position);
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request){
			loaded = true;
		}

		public bool IsLoaded(){
			return loaded;
		}

		// The viewer closes the ad at once.
		public void Show(){
			Console.WriteLine("Interstitial " + adUnitId + " shown");
			if (OnAdClosed != null){
				OnAdClosed(this, EventArgs.Empty);
			}
		}

		public void Destroy(){
			loaded = false;
		}
	}
}
