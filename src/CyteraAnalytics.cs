/*
 * Hands each analytics event to a Java class's static LogEvent as an event id plus two parallel
 * string arrays of parameter names and values, and sends three ad displays to
 * CyteraBurstly.SharedInstance, each with its own zone.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands analytics events to the analytics SDK's Java side, and shows the DMO promoter's ads through
/// CyteraBurstly.
/// </summary>
public class CyteraAnalytics
{
	private static AndroidJavaClass m_SDKClass = new AndroidJavaClass( "com.cytera.analytics.AnalyticsBridge" );

	public static void LogEvent( string aEventId, List< DMOParams > aParams )
	{
		// Name i pairs with value i; an empty list sends two empty arrays.
		string[] names = new string[ aParams.Count ];
		string[] values = new string[ aParams.Count ];
		for ( int i = 0; i < aParams.Count; ++i )
		{
			names[ i ] = aParams[ i ].Name;
			values[ i ] = aParams[ i ].Value;
		}
		m_SDKClass.CallStatic( "LogEvent", aEventId, names, values );
	}

	public static void DisplaySponsor()
	{
		CyteraBurstly.SharedInstance.ShowAd( CyteraBurstly.ZoneIdTypes.MenuBanner );
	}

	public static void DisplayPreGameAd()
	{
		CyteraBurstly.SharedInstance.ShowAd( CyteraBurstly.ZoneIdTypes.PreGame );
	}

	public static void DisplayPostGameAd()
	{
		CyteraBurstly.SharedInstance.ShowAd( CyteraBurstly.ZoneIdTypes.PostGame );
	}
}
