/*
 * Builds analytics events as lists of named string parameters and passes them to
 * CyteraAnalytics.LogEvent, either at once or through a static queue. Most senders first check
 * that the record manager has started. Payment, currency and game action senders also require that
 * a player_info or page_view event has already set isPlayerInfoLogEventSent. Game actions and core
 * events go through SendOrAccumulateLogEventForLater, which holds them while a run is in progress
 * and flushes the whole queue once no game is started or game-over has finished. All state is
 * static, so the queue and the sent flag are shared across the app.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsEvent : MonoBehaviour
{
    /// <summary>
    /// Set by the player_info and page_view senders; payment, currency and game action events are
    /// dropped while it is false.
    /// </summary>
    public static bool isPlayerInfoLogEventSent = false;
    /// <summary>
    /// Events waiting to be sent, filled by SendOrAccumulateLogEventForLater and emptied by
    /// ProcessToSendAccumulateLogEvent; the initial capacity matches MaxAccumulateLogEvent.
    /// </summary>
    private static List< AnalyticsEvent.AccumulateLogEvent > EventList = new List< AnalyticsEvent.AccumulateLogEvent >( 50 );
    /// <summary>
    /// Cap on queued events while a game is running; past it new events are discarded. When sending
    /// is allowed the cap is ignored, because the queue is flushed right after the add.
    /// </summary>
    public static int MaxAccumulateLogEvent = 50;

    /// <summary>
    /// True only before the first player_info or page_view send, and only while no game is running
    /// or after game-over has finished, which is the same window in which queued events are
    /// flushed.
    /// </summary>
    public static bool CanSendFirstPlayerInfoLogEvent()
    {
        return !isPlayerInfoLogEventSent && ( ( !GameController.SharedInstance.IsGameStarted ) || ( GameController.SharedInstance.IsGameOverFinished ) );
    }

    /// <summary>
    /// Returns the literal "NULL" when the controller has no ID, so the player_id parameter is
    /// never empty.
    /// </summary>
    public static string GetPlayerID()
    {
        string playerID = GameController.GetPlayerID();
        if ( !string.IsNullOrEmpty( playerID ) )
        {
            return playerID;
        }
        return "NULL";
    }

    /// <summary>
    /// Has no body, so every diagnostic message passed to it is discarded.
    /// </summary>
    public static void DebugLog( string s )
    {
    }

    /// <summary>
    /// Sends a snapshot of the active player and then sets the sent flag that unlocks the gated
    /// senders; if the record manager has not started, it returns without sending or setting the
    /// flag.
    /// </summary>
    public static void SendPlayerInfoLogEvent()
    {
        if ( !RecordManager.IsRecordManagerStarted() )
        {
            DebugLog( "AnalyticsEvent - SendPlayerInfoLogEvent - Error RecordManager not started again" );
            return;
        }
        
        List< DMOParams > params_list = new List< DMOParams >();

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID ) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "user_id", string.Empty ) );
        params_list.Add( new DMOParams( "user_id_domain", string.Empty ) );
        // The score multiplier is what gets reported under the level key here and in the other
        // senders.
        int level = RecordManager.Instance.GetScoreMulitplier( PlayerManager.Instance.GetActivePlayer() );
        params_list.Add( new DMOParams( "level", level.ToString() ) );
        // The coin count is prefixed with its currency name, e.g. 120 coins is sent as
        // "coins:120".
        params_list.Add( new DMOParams( "soft_currency", "coins:" + RecordManager.Instance.GetCoinCount( PlayerManager.Instance.GetActivePlayer() ) ) );
        params_list.Add( new DMOParams( "hard_currency", string.Empty ) );
        int bestScore = RecordManager.Instance.GetBestScore( PlayerManager.Instance.GetActivePlayer() );
        params_list.Add( new DMOParams( "score", bestScore.ToString() ) );
        
        CyteraAnalytics.LogEvent( "player_info", params_list );
        isPlayerInfoLogEventSent = true;
    }

    /// <summary>
    /// Sent immediately rather than queued, so it can fire in the middle of a run.
    /// </summary>
    public static void SendPaymentActionLogEvent( string currency, string price, string productId, int amount )
    {
        if ( !isPlayerInfoLogEventSent )
        {
            DebugLog( "AnalyticsEvent - SendPlayerInfoLogEvent - Not logged in yet)" );
            return;
        }
        
        if ( !RecordManager.IsRecordManagerStarted() )
        {
            DebugLog( "AnalyticsEvent - SendPlayerInfoLogEvent - Error RecordManager not started created again" );
            return;
        }

        List< DMOParams > params_list = new List< DMOParams >( 15 );

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID ) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "currency", currency ) );
        params_list.Add( new DMOParams( "locale", Localization.instance.GetLocaleCountry() ) );
        // The price is sent negated by prefixing a minus sign, e.g. "0.99" becomes "-0.99".
        params_list.Add( new DMOParams( "amount_paid", "-" + price ) );
        params_list.Add( new DMOParams( "item", productId ) );
        params_list.Add( new DMOParams( "type", "coins" ) );
        // The purchased coin amount goes into subtype, while type is fixed to coins.
        params_list.Add( new DMOParams( "subtype",amount.ToString()  ) );
        params_list.Add( new DMOParams( "context", "store" ) );
        int level = RecordManager.Instance.GetScoreMulitplier( PlayerManager.Instance.GetActivePlayer() );
        params_list.Add( new DMOParams( "level", level.ToString() ) );
        
        CyteraAnalytics.LogEvent( "payment_action", params_list );
    }

    /// <summary>
    /// Records a coin spend or gain together with the resulting balance; like payment events, it is
    /// sent immediately.
    /// </summary>
    public static void SendAppCurrenctyActionLogEvent( int coinsCost, string type, string itemName, string context, int newCoinsCount )
    {
        if ( !isPlayerInfoLogEventSent )
        {
            DebugLog( "AnalyticsEvent - SendAppCurrenctyActionLogEvent - Not logged in yet" );
            return;
        }

        if ( !RecordManager.IsRecordManagerStarted() )
        {
            DebugLog( "AnalyticsEvent - SendPlayerInfoLogEvent - Error RecordManager not started again" );
            return;
        }

        List< DMOParams > params_list = new List< DMOParams >( 15 );

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID ) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "currency", "coins" ) );
        params_list.Add( new DMOParams( "amount", coinsCost.ToString()) );
        params_list.Add( new DMOParams( "type", type ) );
        params_list.Add( new DMOParams( "item", itemName ) );
        params_list.Add( new DMOParams( "subtype",string.Empty ) );
        params_list.Add( new DMOParams( "context", context ) );
        params_list.Add( new DMOParams( "balance", newCoinsCount.ToString()  ) );
        int level = RecordManager.Instance.GetScoreMulitplier( PlayerManager.Instance.GetActivePlayer() );
        params_list.Add( new DMOParams( "level", level.ToString() ) );

        CyteraAnalytics.LogEvent( "in_app_currency_action", params_list );
    }

    /// <summary>
    /// Unlike the other gated senders, this one queues the event, so during a run it is delayed,
    /// and it is lost once the queue holds MaxAccumulateLogEvent entries.
    /// </summary>
    public static void SendGameActionLogEvent( string context, string action, string type, string message )
    {
        if ( !isPlayerInfoLogEventSent )
        {
            DebugLog( "AnalyticsEvent - SendGameActionLogEvent - Not logged in yet" );
            return;
        }
        
        if ( !RecordManager.IsRecordManagerStarted() )
        {
            DebugLog( "AnalyticsEvent - SendGameActionLogEvent - Error RecordManager not started again" );
            return;
        }
        
        List< DMOParams > params_list = new List< DMOParams >( 15 );

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID ) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "context", context ) );
        params_list.Add( new DMOParams( "action", action ) );
        params_list.Add( new DMOParams( "type", type ) );
        params_list.Add( new DMOParams( "message", message ) );
        int level = RecordManager.Instance.GetScoreMulitplier( PlayerManager.Instance.GetActivePlayer() );
        params_list.Add( new DMOParams( "level", level.ToString() ) );
        params_list.Add( new DMOParams( "number_players", string.Empty ) );
        DebugLog( string.Format( "AnalyticsEvent - SendOrAccumulateLogEventForLater - action :{0} type : {1} message : {2} context:{3}" , action,type,message,context ) );
        SendOrAccumulateLogEventForLater( "game_action" , params_list );
    }

    /// <summary>
    /// Sends every queued event in insertion order and then empties the queue; with an empty queue
    /// nothing is sent.
    /// </summary>
    public static void ProcessToSendAccumulateLogEvent()
    {
        DebugLog( "AnalyticsEvent - ProcessToSendAccumulateLogEvent count:" + EventList.Count );
        foreach ( AccumulateLogEvent logEvent in EventList )
        {
            CyteraAnalytics.LogEvent( logEvent.EventId , logEvent.DMOParamsList );
        }
        EventList.Clear();
    }

    /// <summary>
    /// Queues the event, then flushes the queue if sending is allowed. Example: mid-run with 50
    /// events queued, a new one is discarded; after game-over a 51st event is accepted and all 51
    /// are sent immediately.
    /// </summary>
    public static void SendOrAccumulateLogEventForLater( string eventId , List< DMOParams > dmoParamsList )
    {
        GameController gameController = GameController.SharedInstance;
        // Same condition as CanSendFirstPlayerInfoLogEvent, without the sent-flag check.
        bool isOkToSendEvent = ( ( !gameController.IsGameStarted ) || ( gameController.IsGameOverFinished ) );
        
        if ( EventList.Count < MaxAccumulateLogEvent || isOkToSendEvent )
        {
            EventList.Add( new AnalyticsEvent.AccumulateLogEvent( eventId , dmoParamsList ) );
        }
        else
        {
            DebugLog( "SendOrAccumulateLogEventForLater - Error" );
        }
        
        if ( isOkToSendEvent )
        {
            ProcessToSendAccumulateLogEvent();
        }
    }

    /// <summary>
    /// Also sets isPlayerInfoLogEventSent, so a page view unlocks the gated senders just as a
    /// player_info event does.
    /// </summary>
    public static void SendPageViewLogEvent( string location, string pageUrl )
    {
        if ( !RecordManager.IsRecordManagerStarted() )
        {
            DebugLog( "AnalyticsEvent - SendPageViewLogEvent - Error RecordManager not started again" );
            return;
        }

        List< DMOParams > params_list = new List< DMOParams >();

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID ) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "location", location ) );
        params_list.Add( new DMOParams( "page_url", pageUrl ) );

        CyteraAnalytics.LogEvent( "page_view", params_list );
        isPlayerInfoLogEventSent = true;
    }

    /// <summary>
    /// Sent without checking the record manager or the sent flag and without a device_id;
    /// to_location and target_url are left out when null or empty.
    /// </summary>
    public static void SendNavigationActionLogEvent( string aButtonPressed, string aFromLocation, string aToLocation, string aTargetUrl )
    {
        List< DMOParams > params_list = new List< DMOParams >();

        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        params_list.Add( new DMOParams( "button_pressed", aButtonPressed ) );
        params_list.Add( new DMOParams( "from_location", aFromLocation ) );
        if ( !string.IsNullOrEmpty( aToLocation ) )
        {
            params_list.Add( new DMOParams( "to_location", aToLocation ) );
        }
        if ( !string.IsNullOrEmpty( aTargetUrl ) )
        {
            params_list.Add( new DMOParams( "target_url", aTargetUrl ) );
        }

        CyteraAnalytics.LogEvent( "navigation_action", params_list );
    }

    /// <summary>
    /// Logs the page view before opening the web view through the Etcetera Android plugin.
    /// </summary>
    public static void showWebPage( string title, string url )
    {
        SendPageViewLogEvent( title , url );
        EtceteraAndroid.showWebView( title , url );
    }

    //  log core events
    #region core events
    public static void dcubeLogCoreEvents(string event_id)
    {
        // Core events carry only the device and player IDs and go through the queue, so they are
        // also held during a run. This sender reads RecordManager.Instance without first checking
        // that it has started.
        List<DMOParams> params_list = new List< DMOParams >();

        params_list.Add( new DMOParams( "device_id", RecordManager.Instance.CFUUID) );
        params_list.Add( new DMOParams( "player_id", GetPlayerID() ) );
        
        SendOrAccumulateLogEventForLater(event_id, params_list);
    }
    #endregion
    //  Inner classes

    public class AccumulateLogEvent
    {
        /// <summary>
        /// The list is kept by reference, so whatever the caller's list holds at flush time is what
        /// gets sent.
        /// </summary>
        private string mEventId;
        private List<DMOParams> mDMOParamsList;
        
        public AccumulateLogEvent( string eventId,List< DMOParams > dmoParamsList)
        {
            mEventId = eventId;
            mDMOParamsList = dmoParamsList;
        }
        
        public string EventId
        {
            get{return mEventId;}
        }
        
        public List< DMOParams > DMOParamsList
        {
            get{return mDMOParamsList;}
        }
    }
}
