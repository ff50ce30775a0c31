/// <summary>
/// The gun table, in GUNS order so that a gun's id is its index. Main guns are all but the
/// handguns, which are the sub guns.
/// </summary>
public class WeaponManagerR {
	public static int[] wpHeavyMachineGunIndex = { (int)GUNS.M249 };
	public static int[] wpRifleIndex = { (int)GUNS.AK47, (int)GUNS.AK47_GOLD, (int)GUNS.M4A1 };
	public static int[] wpShotgunIndex = { (int)GUNS.M1014 };
	public static int[] wpSniperIndex = { (int)GUNS.AWP };
	public static int[] wpHandgunIndex = { (int)GUNS.GLOCK, (int)GUNS.DESERT_EAGLE };
	public static int[] wpAll = { 0, 1, 2, 3, 4, 5, 6, 7 };
	public static int[] mainGunIndex = { 0, 1, 2, 3, 4, 5 };
	public static int[] subGunIndex = wpHandgunIndex;
	
	WeaponR[] weapons = {
		new WeaponR(GUNS.M249, "M249", "m249", 9000, 40, 0.08f, 4f, 100, 3, false),
		new WeaponR(GUNS.AK47, "AK47", "ak47", 3000, 35, 0.1f, 2.5f, 30, 5, true),
		new WeaponR(GUNS.AK47_GOLD, "AK47 Gold", "ak47_gold", 12000, 45, 0.1f, 2.5f, 30, 5, false),
		new WeaponR(GUNS.M4A1, "M4A1", "m4a1", 6000, 33, 0.09f, 2.2f, 30, 5, false),
		new WeaponR(GUNS.M1014, "M1014", "m1014", 5000, 80, 0.5f, 3f, 7, 5, false),
		new WeaponR(GUNS.AWP, "AWP", "awp", 8000, 100, 1.5f, 3.5f, 10, 3, false),
		new WeaponR(GUNS.GLOCK, "Glock", "glock", 1000, 20, 0.2f, 1.5f, 17, 5, true),
		new WeaponR(GUNS.DESERT_EAGLE, "Desert Eagle", "deagle", 4000, 45, 0.4f, 2f, 7, 5, false)
	};
	
	int curMainGun = (int)GUNS.AK47;
	int curSubGun = (int)GUNS.GLOCK;
	
	public WeaponR GetWeapon(int id){
		return weapons[id];
	}
	
	public void EquipeGun(int id){
		if(System.Array.IndexOf(subGunIndex, id) >= 0){
			curSubGun = id;
		}
		else{
			curMainGun = id;
		}
	}
	
	public bool CheckCurGunEquiped(int id){
		return id == curMainGun || id == curSubGun;
	}
	
	public int getCurSelectedMainGun(){
		return curMainGun;
	}
	
	public int getCurSelectedSubGun(){
		return curSubGun;
	}
	
	/// <summary>
	/// The pay item that sells the gun, or null for a gun sold for gold.
	/// </summary>
	public string getPayItemName(GUNS gun){
		if(gun == GUNS.AK47_GOLD){
			return "item_ak47_gold";
		}
		return null;
	}
}
