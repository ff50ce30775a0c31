/// <summary>
/// Game modes, numbered 0 for CompetitiveMode up to 7 for BreakBomb; ModeManagerR builds its keys
/// from their names.
/// </summary>
public enum GameMode {
	CompetitiveMode,
	KnifeMode,
	ZombieMode,
	EliteMode,
	SniperMode,
	MixedMode,
	HostageRescue,
	BreakBomb
}
