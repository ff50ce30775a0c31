/*
 * Handles the bundle shop. A button named "buy" plus a number spends a fixed price through
 * Shop.Buy, and on success adds fixed quantities of grenades, gloves, armor, decoys and medical
 * kits. Bundles 1 to 3 also switch the selected grenade, glove and armor to tier 2, 1 or 0.
 * ShowShop only toggles the panel.
 */
using UnityEngine;

public class ShopUI : MonoBehaviour {
	/// <summary>
	/// Single instance, set in Awake and cleared in OnDestroy.
	/// </summary>
	public static ShopUI shopUIScript;
	
	public GameObject shopObj;
	
	// Use this for initialization
	void Awake () {
		shopUIScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShopBtnResponse(){
		string btnName = BtnClick.btnname;
		
		if(btnName.StartsWith("buy")){
			// Strips "buy" from the button name. For example, "buy3" gives id 3. A suffix that
			// isn't a number makes int.Parse throw, and ids outside 1 to 4 do nothing.
			int id = int.Parse(btnName.Replace("buy", string.Empty));
			// Price and contents per bundle: 1 costs 20000 and gives tier 2; 2 costs 15000 and
			// gives tier 1; 3 costs 10000 and gives tier 0. Each of these adds 10 grenades, 5
			// gloves, 5 armor, 5 decoys and 10 medical kits.
			switch(id){
			case 1:
				int uid = Shop.Buy(1, 20000);
				if(uid > 0){
					PropR prop = GameR.propManager.getGrenade(2);
					prop.setCount(prop.count + 10, false);
					GameR.propManager.setCurSelectedGrenade(2);
					
					prop = GameR.propManager.getGlove(2);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedGlove(2);
					
					prop = GameR.propManager.getArmor(2);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedArmor(2);
					
					prop = GameR.propManager.getDecoy();
					prop.setCount(prop.count + 5, false);
					
					prop = GameR.propManager.getMedical();
					prop.setCount(prop.count + 10, false);
				}
				break;
			case 2:
				uid = Shop.Buy(1, 15000);
				if(uid > 0){
					PropR prop = GameR.propManager.getGrenade(1);
					prop.setCount(prop.count + 10, false);
					GameR.propManager.setCurSelectedGrenade(1);
					
					prop = GameR.propManager.getGlove(1);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedGlove(1);
					
					prop = GameR.propManager.getArmor(1);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedArmor(1);
					
					prop = GameR.propManager.getDecoy();
					prop.setCount(prop.count + 5, false);
					
					prop = GameR.propManager.getMedical();
					prop.setCount(prop.count + 10, false);
				}
				break;
			case 3:
				uid = Shop.Buy(1, 10000);
				if(uid > 0){
					PropR prop = GameR.propManager.getGrenade(0);
					prop.setCount(prop.count + 10, false);
					GameR.propManager.setCurSelectedGrenade(0);
					
					prop = GameR.propManager.getGlove(0);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedGlove(0);
					
					prop = GameR.propManager.getArmor(0);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedArmor(0);
					
					prop = GameR.propManager.getDecoy();
					prop.setCount(prop.count + 5, false);
					
					prop = GameR.propManager.getMedical();
					prop.setCount(prop.count + 10, false);
				}
				break;
			case 4:
				// The cheapest bundle also uses tier 0 but gives smaller amounts: 5 grenades, 2
				// gloves, 2 armor, 2 decoys and 5 medical kits.
				uid = Shop.Buy(1, 5000);
				if(uid > 0){
					PropR prop = GameR.propManager.getGrenade(0);
					prop.setCount(prop.count + 5, false);
					GameR.propManager.setCurSelectedGrenade(0);
					
					prop = GameR.propManager.getGlove(0);
					prop.setCount(prop.count + 2, false);
					GameR.propManager.setCurSelectedGlove(0);
					
					prop = GameR.propManager.getArmor(0);
					prop.setCount(prop.count + 2, false);
					GameR.propManager.setCurSelectedArmor(0);
					
					prop = GameR.propManager.getDecoy();
					prop.setCount(prop.count + 2, false);
					
					prop = GameR.propManager.getMedical();
					prop.setCount(prop.count + 5, false);
				}
				break;
			}
		}
	}
	
	public void ShowShop(bool bShow){
		if(bShow){
			shopObj.SetActive(true);
		}
		else{
			shopObj.SetActive(false);
		}
	}
	
	void OnDestroy(){
		// Clears the static reference so that callers don't reach a destroyed component.
		shopUIScript = null;
		
		print("Weapon UI Destroy");
	}
}
