/*
 * Checks the game's rules after a round ends: stars from the share of shots hit, saved ratings and
 * unlocked levels, armor wear, per-mode statistics and the text shown for a loss. Each test starts
 * the Play scene, sets state by command or through GameR's managers, ends a round with "over", and
 * then reads the saved values back.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Theory]
	[InlineData(GameMode.ZombieMode, 8, 10, 3)]
	[InlineData(GameMode.ZombieMode, 6, 10, 2)]
	[InlineData(GameMode.ZombieMode, 5, 10, 1)]
	[InlineData(GameMode.HostageRescue, 0, 4, 3)]
	[InlineData(GameMode.BreakBomb, 0, 4, 3)]
	public void AWinsStarsFollowTheShareOfShotsHit(GameMode mode, int hits, int shots, int stars)
	{
		// In ZombieMode, 8 of 10 hits gives 3 stars, 6 gives 2 and 5 gives 1. HostageRescue and
		// BreakBomb give 3 stars even with no hits. The four-second wait lets every star appear.
		Game.Start("load Play", "set GameR.modeManager.curMode " + mode, "set PlayerRManager.player.shoothited " + hits,
			"set PlayerRManager.player.shootCount " + shots, "over win", "wait 4");
		Assert.Equal(stars, GameR.modeManager.getStars(mode, 0, 1));
		// Splitting on the star name yields one more piece than there are stars.
		Assert.Equal(stars, Game.Show().Split("StarBg/Star").Length - 1);
	}

	[Fact]
	public void ASavedRatingIsOnlyRaised()
	{
		// The second win, with 1 hit in 10, would rate lower, but the saved 3 stars stay.
		Game.Start("load Play", "set GameR.modeManager.curMode ZombieMode", "set PlayerRManager.player.shoothited 8",
			"set PlayerRManager.player.shootCount 10", "over win", "click RestartBtn", "set PlayerRManager.player.shoothited 1", "over win");
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.ZombieMode, 0, 1));
	}

	[Theory]
	[InlineData(GameMode.ZombieMode)]
	[InlineData(GameMode.SniperMode)]
	[InlineData(GameMode.HostageRescue)]
	[InlineData(GameMode.BreakBomb)]
	public void ALevelIsUnlockedOnlyFromTheHighestReached(GameMode mode)
	{
		Game.Start("load Play", "set GameR.modeManager.curMode " + mode);
		ModeManagerR modes = GameR.modeManager;
		modes.SetZombieModeLevel(3);
		modes.setSniperModeLevel(0, 3);
		modes.setHostageRescueModeLevel(0, 3);
		modes.setBombBreakModeLevel(0, 3);
		// Winning at level 1 leaves the unlocked level at 3.
		Game.Run("over win", "click RestartBtn");
		Assert.Equal(3, Unlocked(mode));

		Game.Run("set ZombieQModeManager.curSelectLevel 3", "set GangsterManagerS.curSelectLevel 3",
			"set HostageRescueModeManager.curSelectLevel 3", "set BreakBombModeManager.curSelectLevel 3", "over win");
		// A win at level 3, the highest reached, unlocks 4 and moves play to it.
		Assert.Equal(4, Unlocked(mode));
		Assert.Equal(4, PlayTests.Level(mode));
	}

	[Fact]
	public void ARoundWearsTheSelectedArmorAndGloves()
	{
		Game.Start("load Play");
		PropR armor = GameR.propManager.getCurSelectedArmor();
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		// Armor starts with 2 items at durability 2. The gloves' count is left as it was.
		armor.setCount(2, false);
		armor.setDamage(2, false);
		gloves.setDamage(3, false);
		Game.Run("over lose");
		// One round takes one durability point from the armor: 2 becomes 1.
		Assert.Equal(1, armor.getDamage());
		Assert.Equal(2, armor.getCount());
		// Gloves with none left are not worn.
		Assert.Equal(3, gloves.getDamage());

		// Worn out: one item is used up and the next starts at full durability.
		Game.Run("over time");
		// The armor's last point goes in this round, so an item is used up and the count drops
		// from 2 to 1.
		Assert.Equal(1, armor.getCount());
		Assert.Equal(PropR.fullDamage, armor.getDamage());
	}

	[Theory]
	[InlineData(GameMode.CompetitiveMode, "GangsterQModeManager")]
	[InlineData(GameMode.KnifeMode, "GangsterQModeManager")]
	[InlineData(GameMode.EliteMode, "EliteQModeManager")]
	public void ARoundCountsInItsModesStatistics(GameMode mode, string figures)
	{
		// CompetitiveMode and KnifeMode both read kills from GangsterQModeManager but keep
		// separate statistics.
		Game.Start("load Play", "set GameR.modeManager.curMode " + mode, "set " + figures + ".killedCount 5",
			"set " + figures + ".headshots 2", "over lose");
		PlayerR player = Game.Player;
		int[] tj = mode == GameMode.CompetitiveMode ? player.ctj : mode == GameMode.KnifeMode ? player.ktj : player.etj;
		// A loss counts one round, no win, 5 kills and 2 headshots.
		Assert.Equal(new[] { 1, 0, 5, 2 }, tj);
		Assert.Contains("OverPanel/Kills: \"5\"", Game.Show());
	}

	[Theory]
	[InlineData("lose", "你输了", 0.5f)]
	[InlineData("time", "时间到", 0f)]
	public void ALostRoundSaysWhy(string reason, string text, float green)
	{
		Game.Start("load Play", "over " + reason);
		Assert.Equal(text, OverUI.overUIScript.result.text);
		// Each reason sets its own green level on the result text: 0.5 for a loss, 0 when time
		// runs out.
		Assert.Equal(green, OverUI.overUIScript.result.color.g);
	}

	/// <summary>
	/// Returns the highest unlocked level for a mode. Modes other than the three listed read the
	/// BreakBomb value.
	/// </summary>
	static int Unlocked(GameMode mode)
	{
		ModeManagerR modes = GameR.modeManager;
		switch(mode)
		{
		case GameMode.ZombieMode:
			return modes.zombieModeLevel;
		case GameMode.SniperMode:
			return modes.getSniperModeLevel(0);
		case GameMode.HostageRescue:
			return modes.getHostageRescueModeLevel(0);
		}
		return modes.getBombBreakModeLevel(0);
	}
}
