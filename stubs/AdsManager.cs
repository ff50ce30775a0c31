// Stand-in for the ad service: it prints the request; no ad plays and no coins are given.
using System;

public class AdsManager
{
	public static void ShowFullAds(Action callback)
	{
		Console.WriteLine("ads: full-screen ad requested");
	}

	public static void GetFreeCoins()
	{
		Console.WriteLine("ads: free coins ad requested");
	}
}
