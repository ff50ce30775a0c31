/// <summary>
/// One gun's stats and ownership: id is the GUNS value as an int, LV starts at 1, and active marks
/// an unlocked gun, as the unlock test checks. getClipPrice charges ten coins a bullet, so a
/// 30-bullet clip costs 300.
/// </summary>
public class WeaponR {
	public int id;
	public string name;
	public string spriteName;
	public int price;
	public int attackPower;
	public float FRATES;
	public float RELOAD;
	public int bulletsPerClip;
	public int clips;
	public int LV = 1;
	public bool active;
	
	public WeaponR(GUNS gun, string name, string spriteName, int price, int attackPower, float fRates, float reload, int bulletsPerClip, int clips, bool active){
		id = (int)gun;
		this.name = name;
		this.spriteName = spriteName;
		this.price = price;
		this.attackPower = attackPower;
		FRATES = fRates;
		RELOAD = reload;
		this.bulletsPerClip = bulletsPerClip;
		this.clips = clips;
		this.active = active;
	}
	
	public void setLV(int lv, bool bSave){
		LV = lv;
	}
	
	public void setClips(int clips, bool bSave){
		this.clips = clips;
	}
	
	public void setActive(bool active, bool bSave){
		this.active = active;
	}
	
	public int getClipPrice(){
		return bulletsPerClip * 10;
	}
}
