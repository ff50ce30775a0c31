/// <summary>
/// One value a gun; the int value is the gun's id in WeaponManagerR.
/// </summary>
public enum GUNS {
	M249,
	AK47,
	AK47_GOLD,
	M4A1,
	M1014,
	AWP,
	GLOCK,
	DESERT_EAGLE
}
