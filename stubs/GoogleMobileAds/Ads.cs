// Stand-in for the Google Mobile Ads SDK: no network and no real ads. Every request fills, unless a test
// clears InterstitialAd.fill; Show writes that the ad shows, and a shown interstitial is then closed as a
// player closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public enum PurchaseResolutionType
	{
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		bool loaded;
		public static bool fill = true;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			if (!fill)
			{
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
				return;
			}
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			Debug.Log("interstitial ad shows");
			loaded = false;
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			AdLoaded?.Invoke(this, EventArgs.Empty);
			Show();
		}

		public void Show() => Debug.Log("banner ad shows");

		public void Hide() => Debug.Log("banner ad hidden");
	}
}
