/*
 * Holds the gear catalog in fixed arrays and the selected tier of gloves, armor and grenades as
 * indexes into them. The getters by id and the selected getters index the arrays directly, and the
 * list getters wrap them in a new ArrayList each call. EquipProp and IfEquipThisProp switch on the
 * item's kind and store or compare its id as that index, so they stay correct only while each id
 * equals its array position.
 */
using System.Collections;

/// <summary>
/// Gloves, armor and grenades come in three tiers, ids 0 to 2; the decoy and the medkit are one
/// item each.
/// </summary>
public class PropManagerR {
	/// <summary>
	/// Prices are in coins; the buy test takes the Kevlar Vest's 1500 from 10000, leaving 8500.
	/// </summary>
	PropR[] gloves = {
		new PropR(0, PropsClassify.Gloves, "Cloth Gloves", "Blocks a little melee damage", "gloves0", 500),
		new PropR(1, PropsClassify.Gloves, "Leather Gloves", "Blocks some melee damage", "gloves1", 1000),
		new PropR(2, PropsClassify.Gloves, "Tactical Gloves", "Blocks most melee damage", "gloves2", 2000)
	};
	PropR[] armors = {
		new PropR(0, PropsClassify.Armor, "Light Vest", "Stops a few bullets", "armor0", 800),
		new PropR(1, PropsClassify.Armor, "Kevlar Vest", "Stops more bullets", "armor1", 1500),
		new PropR(2, PropsClassify.Armor, "Heavy Armor", "Stops most bullets", "armor2", 3000)
	};
	PropR[] grenades = {
		new PropR(0, PropsClassify.Grenade, "Frag Grenade", "Small blast", "grenade0", 200),
		new PropR(1, PropsClassify.Grenade, "HE Grenade", "Wide blast", "grenade1", 400),
		new PropR(2, PropsClassify.Grenade, "Cluster Grenade", "Widest blast", "grenade2", 800)
	};
	PropR decoy = new PropR(0, PropsClassify.Decoy, "Decoy", "Draws enemy fire", "decoy", 200);
	PropR medical = new PropR(0, PropsClassify.Medical, "Medkit", "Restores blood", "medkit", 300);
	
	/// <summary>
	/// Every kind starts at tier 0, so the cheapest row shows as equipped.
	/// </summary>
	int curGlove = 0;
	int curArmor = 0;
	int curGrenade = 0;
	
	public PropR getGlove(int id){
		// An id outside 0 to 2 throws IndexOutOfRangeException.
		return gloves[id];
	}
	
	public PropR getArmor(int id){
		return armors[id];
	}
	
	public PropR getGrenade(int id){
		return grenades[id];
	}
	
	public ArrayList getGloves(){
		return new ArrayList(gloves);
	}
	
	public ArrayList getArmors(){
		return new ArrayList(armors);
	}
	
	public ArrayList getGrenades(){
		return new ArrayList(grenades);
	}
	
	public PropR getDecoy(){
		return decoy;
	}
	
	public PropR getMedical(){
		return medical;
	}
	
	public PropR getCurSelectedGloves(){
		return gloves[curGlove];
	}
	
	public PropR getCurSelectedArmor(){
		return armors[curArmor];
	}
	
	public PropR getCurSelectedGrenades(){
		return grenades[curGrenade];
	}
	
	/// <summary>
	/// No range check here; a bad id fails only at the next getCurSelected call.
	/// </summary>
	public void setCurSelectedGlove(int id){
		curGlove = id;
	}
	
	public void setCurSelectedArmor(int id){
		curArmor = id;
	}
	
	public void setCurSelectedGrenade(int id){
		curGrenade = id;
	}
	
	public void EquipProp(PropR prop){
		switch(prop.pc){
		case PropsClassify.Gloves:
			curGlove = prop.id;
			break;
		case PropsClassify.Armor:
			curArmor = prop.id;
			break;
		case PropsClassify.Grenade:
			curGrenade = prop.id;
			break;
		}
	}
	
	/// <summary>
	/// Marks a row as equipped; with curArmor 1, the Kevlar Vest (id 1) gives true and the Light
	/// Vest false.
	/// </summary>
	public bool IfEquipThisProp(PropR prop){
		switch(prop.pc){
		case PropsClassify.Gloves:
			return prop.id == curGlove;
		case PropsClassify.Armor:
			return prop.id == curArmor;
		case PropsClassify.Grenade:
			return prop.id == curGrenade;
		}
		// The decoy and the medkit are the only ones of their kinds.
		return true;
	}
}
