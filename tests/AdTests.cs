/*
 * Checks the ad object and the promoter binding by their output: AndroidJavaClass logs each bridge
 * call as class.method(args), Log.Of captures it, and the tests match lines built from the
 * constants below, with native messages delivered by SendMessage.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdTests
{
	const string Bridge = "com.sellaria.disneyburstlybridge.BurstlyBridge.";
	const string PreGame = "TRB_ANDROID_PUBLISHER_ID, TRB_ANDROID_PREGAME_INTERSTITIAL_ZONE_ID";
	const string PostGame = "TRB_ANDROID_PUBLISHER_ID, TRB_ANDROID_POSTGAME_INTERSTITIAL_ZONE_ID";
	const string Banner = "TRO_ANDROID_PUBLISHER_ID, TRO_ANDROID_BANNER_ZONE_ID";

	[Fact]
	public void SharedInstanceCreatesOneObjectThatInitsTheBridge()
	{
		// Destroying the current object's GameObject leaves no live instance, so the two reads
		// below must create one object and init the bridge once.
		Object.Destroy( CyteraBurstly.SharedInstance.gameObject );
		CyteraBurstly first = null, second = null;
		string log = Log.Of( () => { first = CyteraBurstly.SharedInstance; second = CyteraBurstly.SharedInstance; } );
		Assert.Same( first, second );
		Assert.Same( first.gameObject, GameObject.Find( "CyteraBurstly" ) );
		// Exactly one captured line may be the Init call; a second Init would fail here.
		Assert.Single( log.Split( '\n' ), l => l.Trim() == Bridge + "Init(CyteraBurstly, TRB_ANDROID_PUBLISHER_ID)" );
	}

	[Fact]
	public void ShowAndHideCallTheBridgeForEachZonesAdType()
	{
		CyteraBurstly ads = CyteraBurstly.SharedInstance;
		string log = Log.Of( () =>
		{
			ads.ShowAd( CyteraBurstly.ZoneIdTypes.MenuBanner );
			ads.ShowAd( CyteraBurstly.ZoneIdTypes.PreGame );
			ads.ShowAd( CyteraBurstly.ZoneIdTypes.PostGame );
			ads.HideAd( CyteraBurstly.ZoneIdTypes.MenuBanner );
			ads.HideAd( CyteraBurstly.ZoneIdTypes.PostGame );
		} );
		// Banners use ShowAdBanner, both interstitial zones use ShowAdInterstitial, and the hides
		// take no arguments.
		Assert.Contains( Bridge + "ShowAdBanner(" + Banner + ")", log );
		Assert.Contains( Bridge + "ShowAdInterstitial(" + PreGame + ")", log );
		Assert.Contains( Bridge + "ShowAdInterstitial(" + PostGame + ")", log );
		Assert.Contains( Bridge + "HideAdBanner()", log );
		Assert.Contains( Bridge + "HideAdInterstitial()", log );
	}

	[Fact]
	public void BridgeCallbacksRaiseTheirEventsAfterHidingTheZonesAd()
	{
		CyteraBurstly ads = CyteraBurstly.SharedInstance;
		// Each handler logs its event and zone, so the last line of a case shows which event
		// fired.
		ads.OnAdPrecachedEvent += z => Debug.Log( "precached " + z );
		ads.OnAdPresentedEvent += z => Debug.Log( "presented " + z );
		ads.OnAdDismissedEvent += z => Debug.Log( "dismissed " + z );
		ads.OnAdLoadFailedEvent += z => Debug.Log( "loadfailed " + z );
		ads.OnFailedToDisplayAdEvent += z => Debug.Log( "failed " + z );
		// The native message, its zone id, the event raised last, and the bridge's hide call before it.
		string[,] cases = {
			{ "AdPrecachedMsg", "TRO_ANDROID_BANNER_ZONE_ID", "precached", null },
			{ "AdPresentedMsg", "TRO_ANDROID_BANNER_ZONE_ID", "presented", null },
			{ "AdDismissedMsg", "TRO_ANDROID_BANNER_ZONE_ID", "dismissed", "HideAdBanner()" },
			{ "AdLoadFailedMsg", "TRB_ANDROID_POSTGAME_INTERSTITIAL_ZONE_ID", "loadfailed", "HideAdInterstitial()" },
			{ "FailedToDisplayAdMsg", "unknown", "failed", "HideAdInterstitial()" },
		};
		for ( int i = 0; i < cases.GetLength( 0 ); ++i )
		{
			// Log.Of runs the lambda at once, so the captured i is still the current case.
			string log = Log.Of( () => ads.gameObject.SendMessage( cases[ i, 0 ], cases[ i, 1 ] ) );
			// EndsWith makes the event the last output, so an expected hide call must come before
			// it.
			Assert.EndsWith( cases[ i, 2 ] + " " + cases[ i, 1 ] + "\n", log );
			// For a null expected call the string is the bare prefix, so no bridge call at all may
			// be logged.
			Assert.Equal( cases[ i, 3 ] != null, log.Contains( Bridge + cases[ i, 3 ] ) );
		}
	}

	[Fact]
	public void DMOPromoterDisplayMessagesShowTheirAds()
	{
		GameObject promoter = new GameObject( "DMOPromoterBinding" );
		promoter.AddComponent< DMOPromoterBinding >();
		// Each display message must reach the same bridge call the ad object makes for that zone.
		Assert.Contains( Bridge + "ShowAdInterstitial(" + PreGame + ")", Log.Of( () => promoter.SendMessage( "DisplayPreGameAd" ) ) );
		Assert.Contains( Bridge + "ShowAdInterstitial(" + PostGame + ")", Log.Of( () => promoter.SendMessage( "DisplayPostGameAd" ) ) );
		Assert.Contains( Bridge + "ShowAdBanner(" + Banner + ")", Log.Of( () => promoter.SendMessage( "DisplaySponsor" ) ) );
	}

	[Fact]
	public void DMOPromoterPauseHoldsMusicUntilResume()
	{
		GameObject promoter = new GameObject( "DMOPromoterBinding" );
		promoter.AddComponent< DMOPromoterBinding >();
		AudioManager audio = new GameObject( "AudioManager" ).AddComponent< AudioManager >();
		audio.Music = audio.gameObject.AddComponent< AudioSource >();
		audio.GameMusic = new AudioClip { name = "game" };
		audio.MainMenuMusic = new AudioClip { name = "menu" };
		// Music already plays, so the first assert shows that the pause itself stops it.
		audio.Music.Play();

		promoter.SendMessage( "OnDMOPause", "" );
		Assert.False( audio.Music.isPlaying );
		// While waiting, this start is only held; the resume below must play the game clip.
		audio.StartGameMusic();
		Assert.False( audio.Music.isPlaying );
		promoter.SendMessage( "OnDMOResume", "" );
		Assert.True( audio.Music.isPlaying );
		Assert.Equal( "game", audio.Music.clip.name );

		// Not waiting, music plays at once, and a later resume does not replay what was held before.
		audio.StartMainMenuMusic();
		Assert.Equal( "menu", audio.Music.clip.name );
		// Both starts have played and cleared their holds, so this resume logs no Play.
		Assert.DoesNotContain( "Play", Log.Of( () => promoter.SendMessage( "OnDMOResume", "" ) ) );
	}
}
