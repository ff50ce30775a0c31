/*
 * Drives the Play scene through scripted commands and checks the pause panel, the results panel
 * and what their buttons do. Game.Start runs its commands in order from a fresh game, Game.Run
 * continues the same game, and both return the text said along the way. Game.Show renders the
 * active interface as text, so a test checks what is on screen with Contains and DoesNotContain.
 * Static state such as GameR.gameState, Time and Application.loadedLevel is read directly after
 * the commands.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void PausingStopsTimeAndShowsTheSettings()
	{
		// smoothSpeed is set to 2 so the value label can be told apart from the slider position,
		// which the test expects at 0.9.
		Game.Start("load Play", "set GameR.smoothSpeed 2");
		string said = Game.Run("pause");
		Assert.Contains("android: com.vivoad.ShadowManager.Banner", said);
		Assert.Contains("android: com.vivoad.ShadowManager.NativeAd", said);
		// Pausing shows ads but pays nothing, so coins stay at the starting 11000.
		Assert.Equal(11000, Game.Player.coins);
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		float now = Time.time;
		Game.Run("wait 1");
		// Time.time being unchanged after a one-second wait shows that time is stopped while
		// paused.
		Assert.Equal(now, Time.time);
		string shown = Game.Show();
		Assert.Contains("PausePanel/Sensitivity: 0.4", shown);
		Assert.Contains("PausePanel/SmoothSpeed: 0.9", shown);
		Assert.Contains("PausePanel/SmoothSpeedValue: \"2\"", shown);
		Assert.DoesNotContain("PausePanel/Progress", shown);
	}

	[Fact]
	public void SlidingChangesSensitivityAndSmoothing()
	{
		// A slider at 0.5 gives a sensitivity of 1.2, and one at 0.15 gives a smoothSpeed of 0.5.
		// Both labels show two decimals.
		Game.Start("load Play", "pause", "slide Sensitivity 0.5", "slide SmoothSpeed 0.15");
		Assert.Equal(1.2f, GameR.sensitivityValue, 3);
		Assert.Equal(0.5f, GameR.smoothSpeed, 3);
		string shown = Game.Show();
		Assert.Contains("SensitivityValue: \"1.20\"", shown);
		Assert.Contains("SmoothSpeedValue: \"0.50\"", shown);
	}

	[Fact]
	public void ResumingRunsTimeAndShowsTheHud()
	{
		Game.Start("load Play", "pause", "slide Sensitivity 0.5");
		// The HUD is hidden first so that its presence afterwards proves Resume turns it back on.
		PlayUI.playUIScript.playObj.SetActive(false);
		Game.Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		// The sensitivity chosen on the panel survives resuming.
		Assert.Equal(1.2f, GameR.sensitivityValue, 3);
		string shown = Game.Show();
		Assert.Contains("PlayUI/HUD", shown);
		Assert.DoesNotContain("PausePanel", shown);
	}

	[Fact]
	public void ExitShowsTheProgressBarThenLoadsTheMenu()
	{
		Game.Start("load Play", "pause", "click Exit");
		Assert.Equal(1, Time.timeScale);
		// Exit lets time run again and starts the loading bar at 0.3.
		Assert.Contains("PausePanel/Progress: 0.3", Game.Show());
		// Loading: the buttons are ignored.
		Game.Run("click Resume");
		Assert.Contains("PausePanel/Progress", Game.Show());
		// Level 1 is still loaded, because the click was ignored.
		Assert.Equal(1, Application.loadedLevel);

		Game.Run("wait 1");
		Assert.Equal(0, Application.loadedLevel);
		// After a second level 0 is loaded, and its equip interface exists.
		Assert.NotNull(EquipUI.equipUIScript);
	}

	[Fact]
	public void MoreRequestsAFullScreenAdAndFreeCoinsStaysHidden()
	{
		Game.Start("load Play", "pause");
		Assert.Contains("ads: full-screen ad requested", Game.Run("click More"));
		// FreeCoins is not active on the pause panel, so the click finds nothing and coins stay at
		// 11000.
		Assert.Contains("error: nothing active matches FreeCoins", Game.Run("click FreeCoins"));
		Assert.Equal(11000, Game.Player.coins);
	}

	[Fact]
	public void ResultsShowTheRoundAndTheStarsOneASecond()
	{
		// The round has 7 kills, 3 headshots, a 500 reward and 6 hits from 10 shots.
		Game.Start("load Play", "set GangsterQModeManager.killedCount 7", "set GangsterQModeManager.headshots 3",
			"set GangsterManagerS.gCountKilled_DefaultMode 7", "set GameManagerR.rewardCoins 500",
			"set PlayerRManager.player.shoothited 6", "set PlayerRManager.player.shootCount 10");
		Game.StartRound("GangsterQModeManager");
		// Two seconds pass before the win, so the shown time is "2".
		string said = Game.Run("wait 2", "over win");
		Assert.Contains("sound: winClip", said);
		string shown = Game.Show();
		Assert.Contains("OverPanel/Result: \"你赢了!\"", shown);
		Assert.Contains("OverPanel/Kills: \"7\"", shown);
		Assert.Contains("OverPanel/HeadShots: \"3\"", shown);
		Assert.Contains("OverPanel/Time: \"2\"", shown);
		Assert.Contains("OverPanel/Reward: \"500\"", shown);
		// No star is shown at the moment of the win.
		Assert.DoesNotContain("StarBg/Star", shown);
		Assert.DoesNotContain("LevelObj", shown);
		Assert.DoesNotContain("PlayUI/HUD", shown);
		// 11000 + 500 reward = 11500.
		Assert.Equal(11500, Game.Player.coins);
		Assert.Equal(7, Game.Player.killCount);
		// Together with the loss case in RuleTests, these are rounds, wins, kills and headshots:
		// one round, one win, 7 kills, 3 headshots.
		Assert.Equal(new[] { 1, 1, 7, 3 }, Game.Player.ctj);

		Game.Run("wait 1");
		shown = Game.Show();
		Assert.Contains("StarBg/Star1", shown);
		Assert.DoesNotContain("StarBg/Star2", shown);
		// 6 hits from 10 shots earns two stars, so no third star appears however long the test
		// waits.
		Game.Run("wait 3");
		shown = Game.Show();
		Assert.Contains("StarBg/Star2", shown);
		Assert.DoesNotContain("StarBg/Star3", shown);
	}

	[Theory]
	[InlineData(GameMode.ZombieMode)]
	[InlineData(GameMode.SniperMode)]
	[InlineData(GameMode.HostageRescue)]
	[InlineData(GameMode.BreakBomb)]
	public void RestartAfterAWinReplaysTheSameLevel(GameMode mode)
	{
		// Winning at level 1 advances the level to 2, and blood is lowered to see whether restart
		// restores it.
		Game.Start("load Play", "set GameR.modeManager.curMode " + mode, "set PlayerRManager.player.blood 40", "over win");
		Assert.Equal(2, Level(mode));
		Game.Run("click RestartBtn");
		// Restart goes back to the level just won and refills blood to 100 without loading another
		// scene.
		Assert.Equal(1, Level(mode));
		Assert.Equal(100f, Game.Player.blood);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.DoesNotContain("OverPanel", Game.Show());
	}

	[Fact]
	public void NextLevelPlaysTheFollowingLevelAfterAWin()
	{
		Game.Start("load Play", "set GameR.modeManager.curMode HostageRescue", "over win", "click NextLevelBtn");
		Assert.Equal(2, HostageRescueModeManager.curSelectLevel);
		Assert.Equal(GameState.PLAY, GameR.gameState);

		// After a loss the next-level button is not active.
		Assert.Contains("error: nothing active matches NextLevelBtn", Game.Run("over lose", "click NextLevelBtn"));
	}

	[Fact]
	public void MenuShowsTheProgressBarThenLoadsTheMenu()
	{
		Game.Start("load Play", "over lose", "click MenuBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.Contains("OverPanel/Progress: 0.3", Game.Show());
		// Loading: the buttons are ignored.
		Game.Run("click RestartBtn");
		// While loading, the restart click does not reload level 1.
		Assert.Equal(1, Application.loadedLevel);

		Game.Run("wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Game.Run("load Play");
		// Loading Play again returns the state from PROGRESS to PLAY.
		Assert.Equal(GameState.PLAY, GameR.gameState);
	}

	[Fact]
	public void ResultButtonsRequestTheServices()
	{
		string said = Game.Start("load Play", "over lose", "click RateBtn", "click ShareBtn", "click RankBtn", "click MoreBtn");
		Assert.Contains("store: rate requested", said);
		Assert.Contains("share: share requested", said);
		Assert.Contains("leaderboard: requested", said);
		Assert.Contains("ads: full-screen ad requested", said);

		// FreeCoins is hidden every frame by PauseUI, so its handler is called as NGUI would.
		BtnClick.btnname = "FreeCoins";
		// The name is set by hand because no real click occurs. Game.Said returns what the handler
		// said. Requesting the ad does not change the coins.
		Assert.Contains("ads: free coins ad requested", Game.Said(OverUI.overUIScript.ResponseQOverBtn));
		Assert.Equal(11000, Game.Player.coins);
	}

	/// <summary>
	/// Gives the current level from each mode's own static field. Any mode other than the three
	/// listed reads the BreakBomb level.
	/// </summary>
	public static int Level(GameMode mode)
	{
		switch(mode)
		{
		case GameMode.ZombieMode:
			return ZombieQModeManager.curSelectLevel;
		case GameMode.SniperMode:
			return GangsterManagerS.curSelectLevel;
		case GameMode.HostageRescue:
			return HostageRescueModeManager.curSelectLevel;
		}
		return BreakBombModeManager.curSelectLevel;
	}
}
