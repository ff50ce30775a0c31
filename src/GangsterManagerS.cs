/// <summary>
/// The sniper mode's round figures; playTime is the Time.time at which the round began.
/// </summary>
public class GangsterManagerS {
	public static int curSelectLevel = 1;
	public static int gCountKilled_DefaultMode;
	public static int headshots;
	public static float playTime;
}
