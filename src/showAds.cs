/*
 * Each Start increments a shared counter in GV. On every fourth one, e.g. counts 4, 8 and 12, it
 * makes sure the ad controller is initialised with this unit ID, re-initialising if a different
 * one is set, and then starts an interstitial.
 */
using UnityEngine;

public class showAds : MonoBehaviour 
{
	void Start()
	{
		Singleton<GV>.Instance.adsOpeningCount++;
		if(Singleton<GV>.Instance.adsOpeningCount%4==0)
		{
			if(SA_Singleton<AndroidAdMobController>.instance.IsInited)
			{
				if(!SA_Singleton<AndroidAdMobController>.instance.InterstisialUnitId.Equals("ca-app-pub-0000000000000000/0000000000"))
				{
					SA_Singleton<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
				}
			}
			else
			{
				SA_Singleton<AndroidAdMobController>.instance.Init("ca-app-pub-0000000000000000/0000000000");
			}
	
			SA_Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
		}
	}
}
