/// <summary>
/// Message texts of the weapon menu; the tests expect upgradeLv shown for level 3 as "Upgrade to
/// LV3".
/// </summary>
public class GameStringR {
	public static string QTY = "QTY:";
	public static string maxedLevel = "This gun is at the top level.";
	public static string cantBuyBullet = "Unlock the gun before buying clips.";
	// "$" stands for the level.
	public static string upgradeLv = "Upgrade to LV$";
}
