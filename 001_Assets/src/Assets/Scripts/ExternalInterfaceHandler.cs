/*
 * Routes ad, purchase, score and rating requests to DeviceServices.Request and reports the result
 * to an optional callback as the string "true" or "false". The handler is built lazily on the
 * first use of Instance, with an AdsHandler on the same object, and it survives scene loads. When
 * the app comes back to the foreground with ExternalBackGroundAds set to Activate, it requests a
 * full-screen ad.
 */
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	Show_Score,
	Send_Score,
	RateApplication
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

public delegate void ExternalRequestCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

public class ExternalInterfaceHandler : MonoBehaviour
{
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	private AdsHandler mAdsHandler;
	
	private static ExternalInterfaceHandler instance = null;
	
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			// instance is set only here, so the first access builds the object and every later
			// access reuses it.
			if (instance == null)
			{
				GameObject go = new GameObject();
				instance = go.AddComponent<ExternalInterfaceHandler>();
				instance.mAdsHandler = go.AddComponent<AdsHandler>();
				go.name = "ExternalInterfaceHandler";
				
				DontDestroyOnLoad(go);
			}
			return instance;
		}
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE pRequestType, string pId, ExternalRequestCallBack pCallBack)
	{
		if(pRequestType == eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads || pRequestType == eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads)
		{
			// Ad requests are dropped without any callback when the RemoveAds pref is 1 or
			// AdsHandler refuses that type; other request types always reach DeviceServices.
			if(PlayerPrefs.GetInt("RemoveAds") == 1 || !mAdsHandler.IsAdsDisplayAllowed(pRequestType))
				return;
		}
		
		string lStatus = DeviceServices.Request(pRequestType.ToString(), pId) ? "true" : "false";
		if(pCallBack != null)
		{
			pCallBack(pRequestType, pId, lStatus);
		}
	}
	
	void OnApplicationPause(bool pbPaused)
	{
		if(!pbPaused && ExternalBackGroundAds == eEXTERNAL_BackGround_FullAds.Activate)
		{
			SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}
	}
}
