// Stand-in for NGUI, which can't be had here: a UISprite holds its color, and Localization answers
// the machine's region.
using System.Globalization;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color;
}

public class Localization
{
	public static Localization instance = new Localization();

	// The two-letter region of the machine's current culture.
	public string GetLocaleCountry() { return RegionInfo.CurrentRegion.TwoLetterISORegionName; }
}
