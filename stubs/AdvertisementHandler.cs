// Stand-in for the banner-ad plugin's AdvertisementHandler, an ad service: no ad is fetched or shown.
// It keeps the settings it is given and prints one line when the banner is enabled.
using System;

public static class AdvertisementHandler
{
	public enum AdvSize { BANNER, IAB_BANNER, IAB_RECT }

	public enum AdvOrientation { VERTICAL, HORIZONTAL }

	public enum Position { TOP, CENTER_HORIZONTAL }

	public enum AnimationInType { SLIDE_IN_LEFT }

	public enum AnimationOutType { FADE_OUT }

	public enum LevelOfDebug { NO_DEBUG, LOW, HIGH }

	static string settings;

	public static void Instantiate(string key, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal, bool testing, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		settings = string.Join(", ", key, size, orientation, vertical, horizontal, "testing " + testing, animationIn, animationOut, debug);
	}

	public static void EnableAds()
	{
		Console.WriteLine("banner ad shown: " + settings);
	}
}
