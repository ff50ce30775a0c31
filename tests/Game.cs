using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	// A new game on the menu scene, then the commands; returns what they printed.
	public static string Start(params string[] commands)
	{
		GameR.propManager = new PropManagerR();
		GameR.weaponManager = new WeaponManagerR();
		GameR.modeManager = new ModeManagerR();
		GameR.gameState = GameState.PLAY;
		GameR.sensitivityValue = GameR.smoothSpeed = 1;
		PlayerRManager.player = new PlayerR();
		Time.timeScale = 1;
		GangsterManagerS.curSelectLevel = ZombieQModeManager.curSelectLevel = HostageRescueModeManager.curSelectLevel = BreakBombModeManager.curSelectLevel = 1;
		Program.Boot();
		return Run(commands);
	}

	public static string Run(params string[] commands)
	{
		return Said(() => {
			foreach(string command in commands)
				Program.Run(command);
		});
	}

	public static string Said(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Sets the round's start to now, so that its time is what passes from here.
	public static string StartRound(string figures)
	{
		return Run("set " + figures + ".playTime " + Time.time.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public static string Show()
	{
		return Run("show");
	}

	public static PlayerR Player { get { return PlayerRManager.player; } }
}
