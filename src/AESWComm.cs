/*
 * Switches from the gear panel to the weapon panel on one gun category, through a static set in
 * Awake.
 */
using UnityEngine;

public class AESWComm : MonoBehaviour {
	public static AESWComm aeswComm;
	
	void Awake () {
		aeswComm = this;
	}
	
	public void ShowWeapon(QWPType qType){
		EquipUI.equipUIScript.ShowEquip(false);
		WeaponUI.weaponUIScript.ShowWeapon(qType);
	}
	
	void OnDestroy(){
		aeswComm = null;
	}
}
