using UnityEngine;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class AdMobNativeAd : MonoBehaviour
{
		public static AdMobNativeAd _instanca;
		private GameObject ctaButton;
		private GameObject iconButton;
		private GameObject adchoicesButton;
		private GameObject adchoicesButton2;
		private UnifiedNativeAd nativeAd;
		private bool unifiedNativeAdLoaded = false;//da li je ucitan
		private bool unifiedNativeAdFullyLoaded = false;
		private List<Texture2D> textures;
		private Texture2D icon;
		#if UNITY_ANDROID
        private string appId = "ca-app-pub-xxxxxxxxxxxxxxxx~yyyyyyyyyy";
		private string adUnitId = "ca-app-pub-xxxxxxxxxxxxxxxx/yyyyyyyyyy";
        #elif UNITY_IPHONE
		private string appId = "ca-app-pub-xxxxxxxxxxxxxxxxx~yyyyyyyyyy";
		private string adUnitId = "ca-app-pub-xxxxxxxxxxxxxxxxx/yyyyyyyyyy";
		#else
		private string appId = "unexpected_platform";
		private string adUnitId = "unexpected_platform";
		#endif
		private AdLoader adLoader;

		public AdMobNativeAd()
		{
			_instanca=this;
		}
		void Start()
		{
			PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd Start 111： ");
			DontDestroyOnLoad(this.gameObject);
			InitAdMob();
		}
		private void InitAdMob ()
		{
			PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd InitAdMob 111： ");
			Debug.Log ("InitAdMobNativeAd: ");
			unifiedNativeAdLoaded = false;//da li je ucitan
			unifiedNativeAdFullyLoaded = false;
			MobileAds.Initialize (appId);
			RequestNativeAd ();
		}
		public void UcitajPonovoNativeAd()
		{
			PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd UcitajPonovoNativeAd 111： ");
			Invoke ("ZakasaniPaUcitajPonovo", 1.0f);
		}
		private void ZakasaniPaUcitajPonovo()
		{
			PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd ZakasaniPaUcitajPonovo 111： ");
			Debug.Log ("ZakasaniPaUcitajPonovo Nativead");
			unifiedNativeAdLoaded = false;//da li je ucitan
			unifiedNativeAdFullyLoaded = false;
			Komunikacija.imaNativeAdDreaming = false;
			RequestNativeAd ();
			
		}
		void RequestNativeAd()
		{	PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd RequestNativeAd 111： ");
			if (nativeAd != null) 
			{	
				nativeAd.Destroy ();
			}
			adLoader = new AdLoader.Builder (adUnitId).ForUnifiedNativeAd ().Build ();
			Debug.Log ("KOMUNIKACIJA AWAKE RequestNativeAd");
			adLoader.OnUnifiedNativeAdLoaded += this.HandleUnifiedNativeAdLoaded;
			adLoader.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
			adLoader.LoadAd (new AdRequest.Builder ().Build ());
		}

private void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd HandleOnAdFailedToLoad 111： ");
		Debug.Log ("Nativead HandleOnAdFailedToLoad: " + args.Message);
		unifiedNativeAdLoaded = false;
		unifiedNativeAdFullyLoaded = false;
		Komunikacija.imaNativeAdDreaming = false;
		CancelInvoke ("RequestNativeAd");
		Invoke ("RequestNativeAd", 3.0f);
	}
	private void HandleUnifiedNativeAdLoaded (object sender, UnifiedNativeAdEventArgs e)
	{	
		PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd HandleUnifiedNativeAdLoaded 111： ");
		Debug.Log ("Nativead HandleUnifiedNativeAdLoaded " +e.nativeAd.GetHeadlineText ());
		nativeAd = e.nativeAd;
		unifiedNativeAdLoaded = true;
		CancelInvoke ("RequestNativeAd");
	}
	public bool RegistrujObjekteZaKLik(GameObject cta, GameObject iconButton,GameObject adChoice)
	{
		PRISATORGameJUCall.GetInstance().logi("AdMobNativeAd RegistrujObjekteZaKLik 111： ");
		Debug.Log ("RegistrujObjekteZaKLik unity nativead: "+cta+" : "+iconButton+" : "+adChoice);
		UnRegistrujObjekte ();
		ctaButton = cta;
		this.iconButton = iconButton;
		adchoicesButton = adChoice;
		if (unifiedNativeAdFullyLoaded == false) 
		{
			return false;
		}
		if (ctaButton != null) 
		{
			bool success = nativeAd.RegisterCallToActionGameObject (ctaButton);
			if (!success) 
			{
				Debug.Log("Nije registrovao call to action nativead");
				return false;
			}
		}
		if (iconButton != null) 
		{
			bool success = nativeAd.RegisterIconImageGameObject (iconButton);
			if (!success) 
			{
				Debug.Log("Nije registrovao icon button nativead");
				return false;
			}
		}
		if (adchoicesButton != null) 
		{
			bool success = nativeAd.RegisterAdChoicesLogoGameObject (adchoicesButton);
			if (!success) 
			{
				Debug.Log("Nije registrovao ad choice button nativead");
				return false;
			}
		}
		return true;
	}
	public void UnRegistrujObjekte()
	{
		ctaButton=null;
		iconButton=null;
		adchoicesButton=null;
		adchoicesButton2=null;
	}
	public Texture2D ReturnBigImage()
	{
		if(textures!=null && textures.Count>0)
		{
			return textures[0];
		}
		return null;
	}
	 
	
	public Texture2D ReturnIconImage()
	{
		if(icon!=null)
		{
			return icon;
		}
		return null;
	}
	
	void Update()
	{
		if (unifiedNativeAdLoaded == true) 
		{
			Debug.Log ("UCITAN Native OGLAS UPDATE");
			unifiedNativeAdLoaded=false;
			try 
			{
				icon = nativeAd.GetIconTexture();
			}
			catch (Exception){icon=null;}
			try 
			{
				textures = nativeAd.GetImageTextures();
			}
			catch (Exception)
			{
				
				textures = null;
			} 
			Komunikacija.adtitleFaceDreaming = nativeAd.GetHeadlineText();
			Komunikacija.adCalltoActionFaceDreaming = nativeAd.GetCallToActionText();
			Komunikacija.adBodyDreaming = nativeAd.GetBodyText();
			unifiedNativeAdFullyLoaded = true;
			Komunikacija.imaNativeAdDreaming=unifiedNativeAdFullyLoaded;
		}
	}
}
