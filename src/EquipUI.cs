/*
 * Drives the equipment screen, where the player buys and equips gloves, armor, medical kits,
 * grenades and decoys. The button handler reads the clicked button's name, stores the chosen
 * category in pc, then redraws two areas: the item list and the row of equipped slots. The list is
 * rebuilt by cloning the hidden propItemTran template once per prop. Each clone is named "Frame"
 * plus its index so that a later Buy or Equip click can read that index back from the clone's
 * name. All prop data and equip state live in GameR.propManager. Purchases go through Shop.Buy,
 * and a positive return counts as success.
 */
using UnityEngine;
using System.Collections;

public class EquipUI : MonoBehaviour {
	/// <summary>
	/// Single instance, set in Awake and cleared in OnDestroy, so other code should check it for
	/// null before using it.
	/// </summary>
	public static EquipUI equipUIScript;
	
	public GameObject equipObj;
	public Transform propItemTran;
	/// <summary>
	/// Slots in a fixed order: 0 gloves, 1 armor, 2 medical, 3 grenades, 4 decoy, 5 main gun, 6 sub
	/// gun, as used by ShowEquiped.
	/// </summary>
	public Transform[] equipProps;
	
	/// <summary>
	/// Holds the item clones now on screen, so that each redraw can destroy the old ones before
	/// building new ones.
	/// </summary>
	public ArrayList propItemsArray = new ArrayList();
	
	/// <summary>
	/// The category now shown. The list redraw reads it, and so do the Buy and Equip branches, to
	/// decide which prop the clicked frame's index refers to.
	/// </summary>
	private PropsClassify pc = PropsClassify.Gloves;
	
	// Use this for initialization
	void Awake () {
		equipUIScript = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void EuipeBtnResponse(){
		// Dispatches on the clicked button's name. The category buttons only change pc and redraw,
		// while Buy and Equip act on the row whose button was pressed.
		string btnName = BtnClick.btnname;
		
		//the equipment props
		if(btnName.Equals("0Glove")){
			pc = PropsClassify.Gloves;
			ShowEquipItemOrList();
		}
		else if(btnName.Equals("1Bulletproof")){
			pc = PropsClassify.Armor;
			ShowEquipItemOrList();
		}
		else if(btnName.Equals("2Item1")){
			pc = PropsClassify.Medical;
			ShowEquipItemOrList();
		}
		else if(btnName.Equals("3Item2")){
			pc = PropsClassify.Grenade;
			ShowEquipItemOrList();
		}
		else if(btnName.Equals("4Item3")){
			pc = PropsClassify.Decoy;
			ShowEquipItemOrList();
		}
		else if(btnName.Equals("ButtonBuy")){
			// The pressed button's parent is a list clone named "FrameN". For example, "Frame2"
			// becomes "2", which gives id 2. int.Parse throws if the parent has any other name.
			int id = int.Parse(UIButton.current.transform.parent.name.Replace("Frame", string.Empty));
			PropR prop = null;
			// Each case buys one unit at the prop's price and raises its count by 1 on success.
			// Armor, gloves and grenades are also equipped at once. Decoy and medical are single
			// props, so the id is not used for them.
			switch(pc){
			case PropsClassify.Armor:
				prop = GameR.propManager.getArmor(id);
				if(Shop.Buy(1, prop.price) > 0){
					prop.setCount(prop.count + 1, false);
					GameR.propManager.EquipProp(prop);
					ShowEquipItemOrList();
					ShowEquiped();
				}
				break;
			case PropsClassify.Decoy:
				prop = GameR.propManager.getDecoy();
				if(Shop.Buy(1, prop.price) > 0){
					prop.setCount(prop.count + 1, false);
					ShowEquipItemOrList();
					ShowEquiped();
				}
				break;
			case PropsClassify.Gloves:
				prop = GameR.propManager.getGlove(id);
				if(Shop.Buy(1, prop.price) > 0){
					prop.setCount(prop.count + 1, false);
					GameR.propManager.EquipProp(prop);
					ShowEquipItemOrList();
					ShowEquiped();
				}
				break;
			case PropsClassify.Grenade:
				prop = GameR.propManager.getGrenade(id);
				if(Shop.Buy(1, prop.price) > 0){
					prop.setCount(prop.count + 1, false);
					GameR.propManager.EquipProp(prop);
					ShowEquipItemOrList();
					ShowEquiped();
				}
				break;
			case PropsClassify.Medical:
				prop = GameR.propManager.getMedical();
				if(Shop.Buy(1, prop.price) > 0){
					prop.setCount(prop.count + 1, false);
					ShowEquipItemOrList();
					ShowEquiped();
				}
				break;
			}
		}
		else if(btnName.Equals("ButtonEquip")){
			int id = int.Parse(UIButton.current.transform.parent.name.Replace("Frame", string.Empty));
			PropR prop = null;
			// Only armor, gloves and grenades are handled here. For any other category the click
			// does nothing.
			switch(pc){
			case PropsClassify.Armor:
				prop = GameR.propManager.getArmor(id);
				GameR.propManager.EquipProp(prop);
				ShowEquipItemOrList();
				ShowEquiped();
				break;
			case PropsClassify.Gloves:
				prop = GameR.propManager.getGlove(id);
				GameR.propManager.EquipProp(prop);
				ShowEquipItemOrList();
				ShowEquiped();
				break;
			case PropsClassify.Grenade:
				prop = GameR.propManager.getGrenade(id);
				GameR.propManager.EquipProp(prop);
				ShowEquipItemOrList();
				ShowEquiped();
				break;
			}
		}
		else if(btnName.Equals("5MainWeapon")){
			// The weapon slot buttons open the weapon screen, filtered to main guns or sub guns,
			// through AESWComm.
			AESWComm.aeswComm.ShowWeapon(QWPType.MAINGUN);
		}
		else if(btnName.Equals("6SubWeapon")){
			AESWComm.aeswComm.ShowWeapon(QWPType.SUBGUN);
		}
	}
	
	/// <summary>
	/// Keeps the last pc, so reopening the screen shows the category that was open before.
	/// </summary>
	public void ShowEquip(bool bShow){
		if(bShow){
			equipObj.SetActive(true);
			ShowEquipItemOrList();
			ShowEquiped();
		}
		else{
			equipObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Opens the screen straight on a given category, overriding pc before the redraw.
	/// </summary>
	public void ShowEquip(PropsClassify pc){
		this.pc = pc;
		equipObj.SetActive(true);
		ShowEquipItemOrList();
		ShowEquiped();
	}
	
	public void ShowEquipItemOrList(){
		switch(pc){
		case PropsClassify.Armor:
			ShowEquipItemList(GameR.propManager.getArmors());
			break;
		case PropsClassify.Decoy:
			ShowEquipItem(GameR.propManager.getDecoy());
			break;
		case PropsClassify.Gloves:
			ShowEquipItemList(GameR.propManager.getGloves());
			break;
		case PropsClassify.Grenade:
			ShowEquipItemList(GameR.propManager.getGrenades());
			break;
		case PropsClassify.Medical:
			ShowEquipItem(GameR.propManager.getMedical());
			break;
		}
	}
	
	public void ShowEquipItemList(ArrayList props){
		// Destroy is deferred to the end of the frame, so the list is cleared right away to stop
		// old clones from being touched again.
		foreach(Transform tran in propItemsArray){
			DestroyObject(tran.gameObject);
		}
		propItemsArray.Clear();
		for(int i = 0; i < props.Count; i++){
			PropR prop = (PropR)props[i];
			
			// Keeps the template hidden. A clone copies this inactive state, which is why each
			// clone is activated explicitly after being placed.
			propItemTran.gameObject.SetActive(false);
			
			Transform t = Instantiate(propItemTran, propItemTran.position, propItemTran.rotation) as Transform;
			t.parent = propItemTran.parent;
			Vector3 v3 = propItemTran.localPosition;
			// Stacks the rows downward 100 units apart: row 0 sits at the template's y, and row 2
			// sits 200 below it.
			v3.y -= i * 100;
			t.localPosition = v3;
			t.localScale = propItemTran.localScale;
			
			t.gameObject.SetActive(true);
				
			UISprite bg = t.FindChild("Mine").GetComponent<UISprite>();
			bg.spriteName = prop.spriteName;
						
			UILabel numLabel = t.FindChild("Num").GetComponent<UILabel>();
			numLabel.text = GameStringR.QTY + prop.getCount();
			
			UILabel titleLabel = t.FindChild("Title").GetComponent<UILabel>();
			titleLabel.text = prop.name;
			
			UILabel descLabel = t.FindChild("desc").GetComponent<UILabel>();
			descLabel.text = prop.desc;
			
			UILabel priceLabel = t.FindChild("price").GetComponent<UILabel>();
			priceLabel.text = string.Empty + prop.price;
			
			UILabel buyCountLabel = t.FindChild("buycount").GetComponent<UILabel>();
			buyCountLabel.text = "X5\r\nBuy";
			
			UILabel equipLabel = t.FindChild("equip").GetComponent<UILabel>();
			// Marks the row "Equiped" when the prop manager reports this prop as the equipped one,
			// and "Equip" otherwise.
			if(GameR.propManager.IfEquipThisProp(prop)){
				equipLabel.text = "Equiped";
			}
			else{
				equipLabel.text = "Equip";
			}
			
			// This name is what the Buy and Equip branches parse back into the index in props.
			t.name = "Frame" + i;
			
			propItemsArray.Add(t);
		}
	}
	
	/// <summary>
	/// Draws the single-prop categories, decoy and medical, as one row at the template position. It
	/// is named "Frame0", so a click on it parses to id 0.
	/// </summary>
	public void ShowEquipItem(PropR prop){
		foreach(Transform tran in propItemsArray){
			DestroyObject(tran.gameObject);
		}
		propItemsArray.Clear();
		
		propItemTran.gameObject.SetActive(false);
		
		Transform t = Instantiate(propItemTran, propItemTran.position, propItemTran.rotation) as Transform;
		t.parent = propItemTran.parent;
		Vector3 v3 = propItemTran.localPosition;
		t.localPosition = v3;
		t.localScale = propItemTran.localScale;
		
		t.gameObject.SetActive(true);
			
		UISprite bg = t.FindChild("Mine").GetComponent<UISprite>();
		bg.spriteName = prop.spriteName;
					
		UILabel numLabel = t.FindChild("Num").GetComponent<UILabel>();
		numLabel.text = GameStringR.QTY + prop.getCount();
		
		UILabel titleLabel = t.FindChild("Title").GetComponent<UILabel>();
		titleLabel.text = prop.name;
		
		UILabel descLabel = t.FindChild("desc").GetComponent<UILabel>();
		descLabel.text = prop.desc;
		
		UILabel priceLabel = t.FindChild("price").GetComponent<UILabel>();
		priceLabel.text = string.Empty + prop.price;
		
		UILabel buyCountLabel = t.FindChild("buycount").GetComponent<UILabel>();
		buyCountLabel.text = "X5\r\nBuy";
		
		UILabel equipLabel = t.FindChild("equip").GetComponent<UILabel>();
		if(GameR.propManager.IfEquipThisProp(prop)){
			equipLabel.text = "Equiped";
		}
		else{
			equipLabel.text = "Equip";
		}
		
		t.name = "Frame" + 0;
			
		propItemsArray.Add(t);
	}
	
	public void ShowEquiped(){
		// Fills each equipped slot. A prop with a count above zero shows its sprite, and a count
		// of zero hides the sprite and shows the slot's placeholder label instead.
		PropR prop = GameR.propManager.getCurSelectedGloves();
			
		UISprite bg = equipProps[0].FindChild("prop").GetComponent<UISprite>();
		UILabel label = equipProps[0].FindChild("Label").GetComponent<UILabel>();
		if(prop.count > 0){
			label.gameObject.SetActive(false);
			bg.gameObject.SetActive(true);
			bg.spriteName = prop.spriteName;
		}
		else{
			label.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
		}
		
		prop = GameR.propManager.getCurSelectedArmor();
		bg = equipProps[1].FindChild("prop").GetComponent<UISprite>();
		label = equipProps[1].FindChild("Label").GetComponent<UILabel>();
		if(prop.count > 0){
			label.gameObject.SetActive(false);
			bg.gameObject.SetActive(true);
			bg.spriteName = prop.spriteName;
		}
		else{
			label.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
		}
		
		prop = GameR.propManager.getMedical();
		bg = equipProps[2].FindChild("prop").GetComponent<UISprite>();
		label = equipProps[2].FindChild("Label").GetComponent<UILabel>();
		if(prop.count > 0){
			label.gameObject.SetActive(false);
			bg.gameObject.SetActive(true);
			bg.spriteName = prop.spriteName;
		}
		else{
			label.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
		}
		
		prop = GameR.propManager.getCurSelectedGrenades();
		bg = equipProps[3].FindChild("prop").GetComponent<UISprite>();
		label = equipProps[3].FindChild("Label").GetComponent<UILabel>();
		if(prop.count > 0){
			label.gameObject.SetActive(false);
			bg.gameObject.SetActive(true);
			bg.spriteName = prop.spriteName;
		}
		else{
			label.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
		}
		
		prop = GameR.propManager.getDecoy();
		bg = equipProps[4].FindChild("prop").GetComponent<UISprite>();
		label = equipProps[4].FindChild("Label").GetComponent<UILabel>();
		if(prop.count > 0){
			label.gameObject.SetActive(false);
			bg.gameObject.SetActive(true);
			bg.spriteName = prop.spriteName;
		}
		else{
			label.gameObject.SetActive(true);
			bg.gameObject.SetActive(false);
		}
		
		// The gun slots have no count check and always show the sprite of the currently selected
		// main gun and sub gun.
		WeaponR wp = GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedMainGun());
		bg = equipProps[5].FindChild("prop").GetComponent<UISprite>();
		bg.spriteName = wp.spriteName;
		
		wp = GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedSubGun());
		bg = equipProps[6].FindChild("prop").GetComponent<UISprite>();
		bg.spriteName = wp.spriteName;
	}
	
	void OnDestroy(){
		// Clears the static reference so that callers don't reach a destroyed component.
		equipUIScript = null;
		
		print("Weapon UI Destroy");
	}
}
