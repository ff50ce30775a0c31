// Stand-in for the store, share and leaderboard services: it prints the request.
using System;

public class GameManager
{
	public static void RateGame()
	{
		Console.WriteLine("store: rate requested");
	}

	public static void ShareOther()
	{
		Console.WriteLine("share: share requested");
	}

	public static void ShowLeaderboardsRequested()
	{
		Console.WriteLine("leaderboard: requested");
	}
}
