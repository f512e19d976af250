// Stand-in for Prime31's EtceteraAndroid plug-in: there is no device here, so showWebView logs the page
// that the device would open.
using UnityEngine;

public class EtceteraAndroid
{
	public static void showWebView( string aTitle, string aUrl ) { Debug.Log( "EtceteraAndroid.showWebView(" + aTitle + ", " + aUrl + ")" ); }
}
