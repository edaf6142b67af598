// Stand-in for the ad SDK: it shows no ad and prints what it was asked.
using System;

public static class AdController
{
	public const string TYPE_DISPLAY = "display";

	public static void initAdWithSectionId(string sectionId, string type)
	{
		Console.WriteLine("ad: init " + sectionId + " (" + type + ")");
	}

	public static void loadAd()
	{
		Console.WriteLine("ad: load (no ad shown)");
	}
}
