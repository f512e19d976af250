using UnityEngine;
using System;

/// <summary>
/// MonoBehaviour that forwards ad calls to an Android Java bridge and re-raises its callbacks as C#
/// events; one instance is kept alive across scene loads.
/// </summary>
public class CyteraBurstly : MonoBehaviour 
{
	private AndroidJavaClass m_BridgeClass = null;//For Android
	
	public delegate void AdPrecachedEvent( string aZoneId );
	public delegate void AdPresentedEvent( string aZoneId );
	public delegate void AdDismissedEvent( string aZoneId );
	public delegate void AdLoadFailedEvent( string aZoneId );
	public delegate void FailedToDisplayAdEvent( string aZoneId );
	
	//Events for the Ads
	public event AdPrecachedEvent OnAdPrecachedEvent = null; // ad pre-caching event.
	public event AdPresentedEvent OnAdPresentedEvent = null; // ad starting to be displayed.
	public event AdDismissedEvent OnAdDismissedEvent = null; // ad dismissed.
	public event AdLoadFailedEvent OnAdLoadFailedEvent = null; // ad not loaded event.
	public event FailedToDisplayAdEvent OnFailedToDisplayAdEvent = null; // ad did not load.
	
	//Ad types
	public enum AdType
	{
		Banner = 0,
		Interstitial
	};
	
	//SAMPLE APP
	
		/* PUBLISHER IDS */
	public string SAMPLE_iOS_PublisherId = "SAMPLE_IOS_PUBLISHER_ID";
	public string SAMPLE_iOS_BannerZoneId = "SAMPLE_IOS_BANNER_ZONE_ID";
	public string SAMPLE_iOS_InterstitialZoneId = "SAMPLE_IOS_INTERSTITIAL_ZONE_ID";
	
	public string SAMPLE_Android_PublisherId = "SAMPLE_ANDROID_PUBLISHER_ID";
	public string SAMPLE_Android_BannerZoneId = "SAMPLE_ANDROID_ZONE_ID";
	public string SAMPLE_Android_InterstitialZoneId = "SAMPLE_ANDROID_ZONE_ID";
	
	
	//TEMPLE RUN OZ
	
		/* PUBLISHER IDS */
	public string TRO_iOS_PublisherId = "IOS_PUBLISHER_ID";			//TEMPLE RUN OZ
		/* ZONE IDS */
	public string TRO_iOS_Phone_Banner_ZoneId = "TRO_IOS_PHONE_BANNER_ZONE_ID"; 
	public string TRO_iOS_Tablet_Banner_ZoneId = "TRO_IOS_TABLET_BANNER_ZONE_ID"; 
		/* ZONE IDS */
	public string TRO_Android_PublisherId = "TRO_ANDROID_PUBLISHER_ID";			//TEMPLE RUN OZ
	public string TRO_Android_Banner_ZoneId = "TRO_ANDROID_BANNER_ZONE_ID"; 
	
	//TEMPLE RUN BRAVE
	
		/* PUBLISHER IDS */
	public string TRB_iOS_PublisherId = "IOS_PUBLISHER_ID";			//TEMPLE RUN BRAVE
		/* ZONE IDS */
	public string TRB_iOS_PreGame_Interstitial_ZoneId = "TRB_IOS_PREGAME_INTERSTITIAL_ZONE_ID";
	public string TRB_iOS_PostGame_Interstitial_ZoneId = "TRB_IOS_POSTGAME_INTERSTITIAL_ZONE_ID";
	
	/* PUBLISHER IDS */
	public string TRB_Android_PublisherId = "TRB_ANDROID_PUBLISHER_ID";		//TEMPLE RUN BRAVE
		/* ZONE IDS */
	public string TRB_Android_PreGame_Interstitial_ZoneId = "TRB_ANDROID_PREGAME_INTERSTITIAL_ZONE_ID";
	public string TRB_Android_PostGame_Interstitial_ZoneId = "TRB_ANDROID_POSTGAME_INTERSTITIAL_ZONE_ID";
	
	// Use the instance variable to call the methods required.
	private static CyteraBurstly _sharedInstance = null;
	
	public static CyteraBurstly SharedInstance
	{
		get
		{
			// Uses Unity's overloaded bool test, so a destroyed instance also counts as missing
			// and a fresh one is built.
			if(! _sharedInstance)
			{
				GameObject lGO = new GameObject ("CyteraBurstly");
				Debug.Log("Creating burstly....");
				
				lGO.AddComponent<CyteraBurstly>();		
				// The new component's Awake runs inside AddComponent and already sets
				// _sharedInstance; this assignment then stores the same object.
				_sharedInstance = lGO.GetComponent<CyteraBurstly>();
				
			}
			
			return _sharedInstance;
		}
	}
	
	// Publisher ID for the game, as per the Burstly dashboard.
	//TEMPLE RUN BRAVE - should be configured per game
	public string TempleRunBravePublisherId
	{
		get
		{
			return TRB_Android_PublisherId;
		}
	}
	// Publisher ID for the game, as per the Burstly dashboard.
	//TEMPLE RUN OZ	- should be configured per game
	public string TempleRunOzPublisherId
	{
		get
		{
			return TRO_Android_PublisherId;
		}
	}
	
	public string PreGameInterstitialZoneId
	{
		get
		{
			return TRB_Android_PreGame_Interstitial_ZoneId;
		}
	}
	public string PostGameInterstitialZoneId
	{
		get
		{
			return TRB_Android_PostGame_Interstitial_ZoneId;
		}
	}	
	public string BannerZoneId
	{
		get
		{
			return TRO_Android_Banner_ZoneId;
		}
	}
	
	//Add more zone ids here specific to the game - and these zone ids should be generated in the Burstly Dashboard.
	
	public enum ZoneIdTypes
	{
		PreGame = 0,
		PostGame = 1,
		MenuBanner
	}
	/// <summary>
	/// Sized from the enum, so a new ZoneIdTypes member gets a slot but stays null until Awake
	/// assigns it.
	/// </summary>
	private string[] ZoneIds = new string[ Enum.GetNames( typeof( ZoneIdTypes ) ).Length ];
	
	private string[] PublisherIds = new string[ Enum.GetNames( typeof( ZoneIdTypes ) ).Length ];
	
	//Sets the type of ad based on the zone Id.
	public static AdType GetAdType( ZoneIdTypes p_ZoneId )
	{
		switch( p_ZoneId )
		{ 
			case ZoneIdTypes.PreGame:
			case ZoneIdTypes.PostGame:		return AdType.Interstitial;
			
			case ZoneIdTypes.MenuBanner:
			// Any ZoneIdTypes value not listed above is treated as a banner.
			default:						return AdType.Banner;
		}
	}
	
	public ZoneIdTypes GetZoneIdType( string p_StrZoneId )
	{
		// Walks enum positions as array indices, which holds only while ZoneIdTypes values run 0,
		// 1, 2 without gaps.
		for( int i = 0, length = Enum.GetValues( typeof( ZoneIdTypes ) ).Length; i < length; ++i )
		{
			if ( p_StrZoneId == ZoneIds[ i ] )
			{
				return (ZoneIdTypes)i;
			}
		}
		
		// An unknown or null zone id falls back to PreGame, so HideAd then hides the interstitial.
		return ZoneIdTypes.PreGame;
	}
	
	void Awake()
	{
		//Configure the ZoneIds based on the ad zone types
		ZoneIds[ (int)ZoneIdTypes.PreGame ] 	= PreGameInterstitialZoneId;
		ZoneIds[ (int)ZoneIdTypes.PostGame ]	= PostGameInterstitialZoneId;
		ZoneIds[ (int)ZoneIdTypes.MenuBanner ]	= BannerZoneId;
		
		PublisherIds[ (int)ZoneIdTypes.PreGame ] 	= TempleRunBravePublisherId;
		PublisherIds[ (int)ZoneIdTypes.PostGame ]	= TempleRunBravePublisherId;
		// The banner's zone id comes from the Oz fields, so it goes with the Oz publisher id.
		PublisherIds[ (int)ZoneIdTypes.MenuBanner ]	= TempleRunOzPublisherId;
		
		DontDestroyOnLoad(this.gameObject);
		
		_sharedInstance = this;
		Debug.Log("Burstly - Start - Publisher ID : " + TempleRunBravePublisherId);
		
		// Awake must fill ZoneIds and PublisherIds before ShowAd or HideAd run, since both index
		// these arrays by ZoneIdTypes.
		m_BridgeClass = new AndroidJavaClass("com.sellaria.disneyburstlybridge.BurstlyBridge");
		// The first argument must match this GameObject's name, "CyteraBurstly", so callbacks
		// sent back by name reach the *Msg methods below.
		m_BridgeClass.CallStatic("Init", "CyteraBurstly", TempleRunBravePublisherId);
	}
	
	// Precaching is over
	public void AdPrecachedMsg( string aStr )
	{
		Debug.Log( "AdPrecachedMsg : " + aStr );
		
		if(OnAdPrecachedEvent != null) 
		{
			OnAdPrecachedEvent( aStr );
		}
	}
	// This is called right after showing the ad.
	public void AdPresentedMsg( string aStr )
	{	
		Debug.Log( "AdPresentedMsg : " + aStr );
		
		if(OnAdPresentedEvent != null) 
		{
			OnAdPresentedEvent( aStr );
		}
	}
	// Ad is dismissed. We need to handle the state of the Banner here. 
	public void AdDismissedMsg( string aStr )
	{
		Debug.Log( "AdDismissedMsg : " + aStr );
		// Hides the ad type for this zone before notifying listeners, so handlers see it already
		// hidden.
		HideAd(GetZoneIdType(aStr));
		
		if(OnAdDismissedEvent != null) 
		{
			OnAdDismissedEvent( aStr );
		}
	}
	// Called when loading an ad fails.
	public void AdLoadFailedMsg( string aStr )
	{
		Debug.Log( "AdLoadFailedMsg : " + aStr );
		HideAd(GetZoneIdType(aStr));
		
		if(OnAdLoadFailedEvent != null) 
		{
			OnAdLoadFailedEvent( aStr );
		}
	}
	//  This is currently not called for interstials. Retained from the demo app.
	public void FailedToDisplayAdMsg( string aStr )
	{
		Debug.Log( "FailedToDisplayAdMsg : " + aStr );
		HideAd(GetZoneIdType(aStr));
		
		if(OnFailedToDisplayAdEvent != null) 
		{
			OnFailedToDisplayAdEvent( aStr );
		}
	}
	
	
	// Call Showview. We need the specific Publisher and Zone IDs for the ad we need to see. 
	public void ShowAd( ZoneIdTypes aZoneId )
	{
		// Reading SharedInstance creates the object when none exists, so this check does not
		// return in practice.
		if ( SharedInstance == null )
		{ return; }
		
		Debug.Log( string.Format( "CyteraBurstly.ShowAd({0})", aZoneId ) );
		
		if( GetAdType( aZoneId ) == AdType.Banner )
		{
			// Publisher and zone ids are looked up by the enum's integer value; an out-of-range
			// value throws IndexOutOfRangeException.
			m_BridgeClass.CallStatic( "ShowAdBanner", PublisherIds[ (int)aZoneId ], ZoneIds[ (int)aZoneId ]);
		}
		else
		{ 
			m_BridgeClass.CallStatic( "ShowAdInterstitial", PublisherIds[ (int)aZoneId ], ZoneIds[ (int)aZoneId ]);
		}
		
	}
	
	//We need this to hide specific banners and ads
	public void HideAd( ZoneIdTypes aZoneId )
	{
		if( SharedInstance == null )
		{ return; }
		
		Debug.Log( string.Format( "CyteraBurstly.HideAd({0})", aZoneId ) );
		
		if( GetAdType( aZoneId ) == AdType.Banner )
		{
			// Takes no zone id, so hiding works on the banner or interstitial as a whole rather
			// than per zone.
			m_BridgeClass.CallStatic( "HideAdBanner" );
		}
		else
		{ 
			m_BridgeClass.CallStatic( "HideAdInterstitial" );
		}
	}
	
	
	//To set the Session time
	public void SetSessionLife(float aDuration)
	{
	}
	
	
}
