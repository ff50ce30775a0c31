/// <summary>
/// Gun categories in the order of WeaponUI's category buttons; the int value indexes wpTypeSprites.
/// </summary>
public enum QWPType {
	ALLWP,
	HeavyMachineGun,
	RIFLEWP,
	SHOTGUN,
	SNIPERWP,
	HANDGUN,
	MAINGUN,
	SUBGUN
}
