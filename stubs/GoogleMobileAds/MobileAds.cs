// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): a plain ad service that loads one plain ad (blank images, texts that say it is a stand-in) and logs impressions and clicks: a tap on an object registered with the ad is its click.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { Debug.Log("Mobile Ads: initialized for " + appId); }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class UnifiedNativeAdEventArgs : EventArgs
	{
		public UnifiedNativeAd nativeAd { get; set; }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdLoader
	{
		readonly string adUnitId;
		public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		AdLoader(string adUnitId) { this.adUnitId = adUnitId; }

		public class Builder
		{
			readonly string adUnitId;
			public Builder(string adUnitId) { this.adUnitId = adUnitId; }
			public Builder ForUnifiedNativeAd() { return this; }
			public AdLoader Build() { return new AdLoader(adUnitId); }
		}

		/// <summary>Loads the one stand-in ad at once; the game only flags it here and reads it in its Update.</summary>
		public void LoadAd(AdRequest request)
		{
			Debug.Log("Mobile Ads: loaded a stand-in native ad for " + adUnitId);
			OnUnifiedNativeAdLoaded?.Invoke(this, new UnifiedNativeAdEventArgs { nativeAd = new UnifiedNativeAd() });
		}
	}

	public class UnifiedNativeAd
	{
		Texture2D icon;
		List<Texture2D> images;
		bool impression;

		public string GetHeadlineText() { return "Stand-in ad"; }
		public string GetBodyText() { return "A plain ad from the stand-in ad service."; }
		public string GetCallToActionText() { return "Open"; }
		public Texture2D GetIconTexture() { return icon ?? (icon = new Texture2D(64, 64)); }
		public List<Texture2D> GetImageTextures() { return images ?? (images = new List<Texture2D> { new Texture2D(300, 157) }); }

		public bool RegisterCallToActionGameObject(GameObject go) { return Register("call to action", go); }
		public bool RegisterIconImageGameObject(GameObject go) { return Register("icon", go); }
		public bool RegisterAdChoicesLogoGameObject(GameObject go) { return Register("AdChoices logo", go); }

		bool Register(string what, GameObject go)
		{
			if (go == null) return false;
			if (!impression) Debug.Log("Mobile Ads: impression of the stand-in native ad");
			impression = true;
			Debug.Log("Mobile Ads: " + what + " registered on " + go.name);
			(go.GetComponent<NativeAdClick>() ?? go.AddComponent<NativeAdClick>()).what = what;
			return true;
		}

		public void Destroy() { Debug.Log("Mobile Ads: native ad destroyed"); }
	}

	/// <summary>What the ad service watches on a registered object: a tap released over it is the ad's click.</summary>
	class NativeAdClick : MonoBehaviour
	{
		internal string what;
		void Update() { if (Input.GetMouseButtonUp(0) && Input.TargetAt(Input.mousePosition) == gameObject) Debug.Log("Mobile Ads: click on the stand-in native ad's " + what); }
	}
}
