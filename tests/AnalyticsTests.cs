/*
 * Checks AnalyticsEvent by the LogEvent lines AndroidJavaClass writes, an event id followed by
 * names and values as bracketed lists; whether an event is sent, held or dropped depends on
 * GameController's run flags, the player-info flag and a live RecordManager.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
	const string SDK = "com.cytera.analytics.AnalyticsBridge.LogEvent(";
	GameController m_Game;
	RecordManager m_Records;

	// The game's state as the scene sets it: the active player 2 with a stored record.
	public AnalyticsTests()
	{
		m_Game = new GameObject( "GameController" ).AddComponent< GameController >();
		m_Records = new GameObject( "RecordManager" ).AddComponent< RecordManager >();
		// Player 2's record supplies the level 3, coins:40 and score 900 in the expected lines.
		m_Records.Records[ 2 ] = new RecordManager.PlayerRecord { ScoreMultiplier = 3, CoinCount = 40, BestScore = 900 };
		new GameObject( "PlayerManager" ).AddComponent< PlayerManager >().ActivePlayer = 2;
		// These statics outlive each test, so they are reset here.
		GameController.PlayerID = null;
		AnalyticsEvent.isPlayerInfoLogEventSent = false;
	}

	[Fact]
	public void PlayerInfoIsSentOnceOutsideARun()
	{
		m_Game.IsGameStarted = true;
		// Started but not finished counts as mid-run, where player info may not go out.
		Assert.False( AnalyticsEvent.CanSendFirstPlayerInfoLogEvent() );
		m_Game.IsGameOverFinished = true;
		Assert.True( AnalyticsEvent.CanSendFirstPlayerInfoLogEvent() );
		// The null player id is written as NULL and empty values as nothing between commas.
		Assert.Contains( SDK + "player_info, [device_id, player_id, user_id, user_id_domain, level, soft_currency, hard_currency, score], ["
			+ m_Records.CFUUID + ", NULL, , , 3, coins:40, , 900])", Log.Of( AnalyticsEvent.SendPlayerInfoLogEvent ) );
		Assert.False( AnalyticsEvent.CanSendFirstPlayerInfoLogEvent() );
	}

	[Fact]
	public void PaymentAndCurrencyWaitForPlayerInfoAndTheRecordManager()
	{
		GameController.PlayerID = "p7";
		string Send() => Log.Of( () =>
		{
			AnalyticsEvent.SendPaymentActionLogEvent( "USD", "0.99", "coin_pack", 500 );
			AnalyticsEvent.SendAppCurrenctyActionLogEvent( 100, "spend", "bow", "store", 20 );
		} );
		// Player info has not been sent, so neither event is logged.
		Assert.Equal( "", Send() );

		// With no live RecordManager, player info logs nothing and leaves the flag unset; forcing
		// the flag on then shows the events also wait for a RecordManager.
		Object.Destroy( m_Records.gameObject );
		Assert.Equal( "", Log.Of( AnalyticsEvent.SendPlayerInfoLogEvent ) );
		Assert.False( AnalyticsEvent.isPlayerInfoLogEventSent );
		AnalyticsEvent.isPlayerInfoLogEventSent = true;
		Assert.Equal( "", Send() );

		RecordManager records = new GameObject( "RecordManager" ).AddComponent< RecordManager >();
		string log = Send();
		Assert.Contains( SDK + "payment_action, [device_id, player_id, currency, locale, amount_paid, item, type, subtype, context, level], ["
			+ records.CFUUID + ", p7, USD, " + Localization.instance.GetLocaleCountry() + ", -0.99, coin_pack, coins, 500, store, 0])", log );
		Assert.Contains( SDK + "in_app_currency_action, [device_id, player_id, currency, amount, type, item, subtype, context, balance, level], ["
			+ records.CFUUID + ", p7, coins, 100, spend, bow, , store, 20, 0])", log );
	}

	[Fact]
	public void GameActionsAndCoreEventsWaitForTheRunsEndFiftyAtMost()
	{
		AnalyticsEvent.isPlayerInfoLogEventSent = true;
		m_Game.IsGameStarted = true;
		Assert.Equal( "", Log.Of( () =>
		{
			AnalyticsEvent.SendGameActionLogEvent( "run", "jump", "move", "m" );
			// Mid-run, the game action and the core events are held, not logged.
			for ( int i = 1; i <= 50; ++i ) { AnalyticsEvent.dcubeLogCoreEvents( "core_" + i ); }
		} ) );

		m_Game.IsGameOverFinished = true;
		string[] sent = Log.Of( () => AnalyticsEvent.dcubeLogCoreEvents( "after" ) ).Trim().Split( '\n' );
		Assert.Equal( 51, sent.Length );
		Assert.Equal( SDK + "game_action, [device_id, player_id, context, action, type, message, level, number_players], ["
			+ m_Records.CFUUID + ", NULL, run, jump, move, m, 3, ])", sent[ 0 ] );
		Assert.StartsWith( SDK + "core_49, [device_id, player_id], [", sent[ 49 ] );
		Assert.StartsWith( SDK + "after, ", sent[ 50 ] );

		m_Game.IsGameStarted = m_Game.IsGameOverFinished = false;
		Assert.Contains( SDK + "now, ", Log.Of( () => AnalyticsEvent.dcubeLogCoreEvents( "now" ) ) );
	}

	[Fact]
	public void WebPageLogsItsViewOpensTheWebViewAndLetsGatedEventsThrough()
	{
		Assert.Equal( SDK + "page_view, [device_id, player_id, location, page_url], [" + m_Records.CFUUID + ", NULL, Help, help.html])\n"
			+ "EtceteraAndroid.showWebView(Help, help.html)\n", Log.Of( () => AnalyticsEvent.showWebPage( "Help", "help.html" ) ) );
		// The constructor left the player-info flag false, yet showing the page has let this gated
		// event through.
		Assert.Contains( SDK + "in_app_currency_action", Log.Of( () => AnalyticsEvent.SendAppCurrenctyActionLogEvent( 1, "spend", "hat", "store", 2 ) ) );
	}

	[Fact]
	public void NavigationLeavesOutEmptyDestinations()
	{
		// The empty to_location and the null target_url are left out of both arrays.
		Assert.Contains( SDK + "navigation_action, [player_id, button_pressed, from_location], [NULL, back, shop])",
			Log.Of( () => AnalyticsEvent.SendNavigationActionLogEvent( "back", "shop", "", null ) ) );
		Assert.Contains( SDK + "navigation_action, [player_id, button_pressed, from_location, to_location, target_url], [NULL, more, menu, web, help.html])",
			Log.Of( () => AnalyticsEvent.SendNavigationActionLogEvent( "more", "menu", "web", "help.html" ) ) );
	}
}
