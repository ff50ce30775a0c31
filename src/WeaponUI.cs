/*
 * Drives the weapon screen, which lists weapons of one category and shows, buys, unlocks, upgrades
 * and equips the selected one. wpArray holds the weapon ids for the current category from
 * WeaponManagerR, and curSelectedGun indexes into it, so the two must stay in step. Rows are
 * clones of the hidden weapon template named "Weapon" plus their index, and clicking a row parses
 * that index back. Every action ends by calling ShowWpProperties, which redraws the detail panel
 * from the WeaponR data in GameR.weaponManager.
 */
using UnityEngine;
using System.Collections;

public class WeaponUI : MonoBehaviour
{
	public static WeaponUI weaponUIScript;

	public GameObject weaponObj;
	public Transform wpParent;

	public Transform weapon;
	public UIGrid uiGrid;
	public UIScrollView uiScrollView;

	/// <summary>
	/// Index into wpArray, not a weapon id. It is reset to 0 whenever the array is replaced, so it
	/// stays within range.
	/// </summary>
	private int curSelectedGun = 0;
	public QWPType qwpType;

	/// <summary>
	/// Weapon ids of the current category, replaced by SwitchWpArray.
	/// </summary>
	public int[] wpArray;

	/// <summary>
	/// The row clones now in the list, destroyed and rebuilt on each list redraw.
	/// </summary>
	ArrayList wpInsArray = new ArrayList ();
	
	//common for weapon
	public UILabel damage;	
	public UILabel wpName;
	public UILabel fRate;	
	public UILabel reload;	
	public UILabel clipCapacity;	
	public UILabel clipSize;
	
	public UILabel unlockPrice;
	public UILabel unlockYuan;

	public GameObject equipBtn;
	public GameObject equip;

	public GameObject[] lvs;
	public UILabel upgradeTo;
	public UILabel upgradePrice;
	public UILabel maxedLv;

	public UISprite selectedWp;
	
	//weapon type sprite
	public UISprite[] wpTypeSprites;
	
	private float wpScaleX;
	private float wpScaleY;

	public Transform upgradeEf;
	public UISlider attackSlider;

	// Use this for initialization
	void Awake ()
	{
		weaponUIScript = this;
		
		// Takes the display scale from a reference sprite. If the widget is 200 wide and the
		// "ak47_gold" sprite is 400, then wpScaleX is 0.5, and ShowWpProperties later sizes every
		// weapon sprite by that same ratio.
		wpScaleX = selectedWp.localSize.x / selectedWp.atlas.GetSprite("ak47_gold").width;
		wpScaleY = selectedWp.localSize.y / selectedWp.atlas.GetSprite("ak47_gold").height;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void WeaponBtnResponse ()
	{
		// Calls a static Java method through Android interop on every button press, before the
		// button name is checked.
		AndroidJavaObject jc = new AndroidJavaClass("com.vivoad.ShadowManager");
		jc.CallStatic("Banner");
		jc.Dispose();

		string btnName = BtnClick.btnname;
		if (btnName.StartsWith("Weapon")) {
			
			int sNo = int.Parse (btnName.Replace ("Weapon", string.Empty));
			
			// Highlights the clicked row green and resets the others to white, then makes it the
			// selection.
			for (int i = 0; i < wpInsArray.Count; i++) {
				UISprite rowSprite = (wpInsArray [i] as Transform).GetComponent<UISprite> ();
				if (i == sNo) {
					rowSprite.color = Color.green;
				} else {
					rowSprite.color = Color.white;
				}
			}
			
			curSelectedGun = sNo;
			
			ShowWpProperties ();
		} 
		else if (btnName.Equals ("Equip")) {
			// Equips the selected weapon id, then redraws so the Equip button turns into the
			// equipped marker.
			GameR.weaponManager.EquipeGun(wpArray[curSelectedGun]);
			ShowWpProperties ();
			
			GameSoundResR.gameSoundRes.PlayEquip();
		} 
		else if (btnName.Equals ("UnLockGold")) {
			WeaponR w = GameR.weaponManager.GetWeapon (wpArray[curSelectedGun]);
			if (Shop.Buy(1, w.price) > 0) {
				w.setActive(true, false);
				UnlockWeaponSuccess();
			}
		}
		else if(btnName.Equals("Upgrade")){
			WeaponR w = GameR.weaponManager.GetWeapon (wpArray[curSelectedGun]);
			// Level 5 is the cap. At that level the click only shows a message.
			if(w.LV >= 5){
				ShowMessage.msg.showMsg(GameStringR.maxedLevel);
			}
			else{
				// The upgrade costs a fifth of the unlock price, truncated. For example, a price
				// of 1000 costs 200 per level.
				int uid = Shop.Buy(1, (int)(w.price * 0.2f));
				if(uid > 0){
					w.setLV(w.LV + 1, false);
					ShowWpProperties();
					
					// Spawns the upgrade effect at the centre of the weapon panel.
					Transform t = Instantiate(upgradeEf) as Transform;
					t.parent = weaponObj.transform;
					t.localPosition = Vector3.zero;
					t.localScale = Vector3.one;
					
					GameSoundResR.gameSoundRes.PlayUpgrade();
				}
			}
			
		}
		else if(btnName.Equals("ClipSprite")){
			WeaponR w = GameR.weaponManager.GetWeapon (wpArray[curSelectedGun]);
			if(!w.active){
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
			}
			else{
				int clipPrice = w.getClipPrice();
				// The positive value Shop.Buy returns is added directly to the weapon's clip
				// count.
				int uid = Shop.Buy(5, clipPrice);
				if(uid > 0){
					w.setClips(w.clips + uid, false);
					ShowWpProperties();
					
					GameSoundResR.gameSoundRes.PlayBuyBullet ();
				}
			}
		}
		else if (btnName.Equals ("0All")) {
			// Each category button resets the selection to the first row, rebuilds the list for
			// the new wpArray, redraws the details, and highlights its type button.
			curSelectedGun = 0;
			qwpType = QWPType.ALLWP;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("1HeavyWeapon")) {
			curSelectedGun = 0;
			qwpType = QWPType.HeavyMachineGun;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("2Pace")) {
			curSelectedGun = 0;
			qwpType = QWPType.RIFLEWP;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("3Scatter")) {
			curSelectedGun = 0;
			qwpType = QWPType.SHOTGUN;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("4Snipe")) {
			curSelectedGun = 0;
			qwpType = QWPType.SNIPERWP;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("5HandGun")) {
			curSelectedGun = 0;
			qwpType = QWPType.HANDGUN;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("6MainGun")) {
			curSelectedGun = 0;
			qwpType = QWPType.MAINGUN;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
		else if (btnName.Equals ("7SubGun")) {
			curSelectedGun = 0;
			qwpType = QWPType.SUBGUN;
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} 
	}

	/// <summary>
	/// Reopening the screen keeps the previous category and selection.
	/// </summary>
	public void ShowWeapon (bool bShow)
	{
		if (bShow) {
			weaponObj.SetActive (true);
			
			ShowWeaponList ();
			ShowWpProperties ();
			
			SelectTypeBtn ((int)qwpType);
		} else {
			weaponObj.SetActive (false);
		}
	}
	
	/// <summary>
	/// Opens the screen on one category with the first weapon selected. The equipment screen calls
	/// it for the main-gun and sub-gun slots.
	/// </summary>
	public void ShowWeapon (QWPType qType)
	{
		curSelectedGun = 0;
		qwpType = qType;
		
		weaponObj.SetActive (true);
		
		ShowWeaponList ();
		ShowWpProperties ();
		
		SelectTypeBtn ((int)qType);
	}

	void ShowWeaponList ()
	{
		// Keeps the template hidden, while each clone is activated explicitly after it is set up.
		weapon.gameObject.SetActive (false);
		
		foreach (Transform tran in wpInsArray) {
			DestroyObject (tran.gameObject);
		}
		wpInsArray.Clear ();

		// Must run before the loop so that the rows match the current qwpType.
		SwitchWpArray ();

		for (int i = 0; i < wpArray.Length; i++) {
			Transform w = Instantiate (weapon, weapon.position, weapon.rotation) as Transform;
			w.parent = wpParent;
			Vector3 v = weapon.localPosition;
			// The rows are 76 units apart, so row 3 sits 228 below the template.
			v.y -= i * 76;
			w.localPosition = v;
			w.localScale = weapon.localScale;

			UISprite gunSp = w.FindChild ("GunSprite").GetComponent<UISprite> ();
			gunSp.spriteName = GameR.weaponManager.GetWeapon (wpArray [i]).spriteName;

			UISprite rowSprite = w.GetComponent<UISprite> ();
			if (curSelectedGun == i) {
				rowSprite.color = Color.green;
			} else {
				rowSprite.color = Color.white;
			}

			w.gameObject.SetActive(true);
			w.name = "Weapon" + i;

			wpInsArray.Add (w);
		}
		
		// Scrolls the rebuilt list back to its start.
		uiScrollView.ResetPosition ();
	}

	public void SwitchWpArray ()
	{
		// If qwpType matches no case, wpArray keeps its previous contents.
		switch (qwpType) {
		case QWPType.ALLWP:
			wpArray = WeaponManagerR.wpAll;
			break;
		case QWPType.HeavyMachineGun:
			wpArray = WeaponManagerR.wpHeavyMachineGunIndex;
			break;
		case QWPType.MAINGUN:
			wpArray = WeaponManagerR.mainGunIndex;
			break;
		case QWPType.RIFLEWP:
			wpArray = WeaponManagerR.wpRifleIndex;
			break;
		case QWPType.SHOTGUN:
			wpArray = WeaponManagerR.wpShotgunIndex;
			break;
		case QWPType.HANDGUN:
			wpArray = WeaponManagerR.wpHandgunIndex;
			break;
		case QWPType.SNIPERWP:
			wpArray = WeaponManagerR.wpSniperIndex;
			break;
		case QWPType.SUBGUN:
			wpArray = WeaponManagerR.subGunIndex;
			break;
		}
	}

	private void SelectTypeBtn (int typeIndex)
	{
		// Uses the enum's integer value as the index of its type button, so the order of
		// wpTypeSprites must follow the QWPType values.
		for (int i = 0; i < wpTypeSprites.Length; i++) {
			if (i == typeIndex) {
				wpTypeSprites [i].color = Color.green;
			} else {
				wpTypeSprites [i].color = Color.white;
			}
		}
	}

	public void ShowWpProperties ()
	{
		WeaponR w = GameR.weaponManager.GetWeapon (wpArray [curSelectedGun]);
		
		damage.text = string.Empty + w.attackPower;
		wpName.text = w.name;
		fRate.text = string.Empty + w.FRATES;
		reload.text = string.Empty + w.RELOAD;
		
		clipCapacity.text = string.Empty + w.bulletsPerClip;
		clipSize.text = string.Empty + w.clips;
		
		// An unlocked weapon hides the unlock group and shows either the equipped marker or the
		// Equip button, plus the upgrade group.
		if (w.active) {
			unlockYuan.transform.parent.gameObject.SetActive(false);
			
			if (GameR.weaponManager.CheckCurGunEquiped (wpArray [curSelectedGun])) {
				equip.SetActive (true);
				equipBtn.SetActive (false);
			} else {
				equip.SetActive (false);
				equipBtn.SetActive (true);
			}
			
			upgradeTo.transform.parent.gameObject.SetActive(true);
			if(w.LV >= 5){
				upgradeTo.gameObject.SetActive(false);
				upgradePrice.gameObject.SetActive(false);
				maxedLv.gameObject.SetActive(true);
			}
			else{
				upgradeTo.gameObject.SetActive(true);
				upgradePrice.gameObject.SetActive(true);
				maxedLv.gameObject.SetActive(false);
				
				upgradeTo.text = GameStringR.upgradeLv.Replace("$", string.Empty + (w.LV + 1));
				upgradePrice.text = string.Empty + (w.price * 0.2f);
			}
		} 
		else {
			unlockYuan.transform.parent.gameObject.SetActive(true);
			// A weapon that has a pay item name shows the alternative unlock marker. One without a
			// pay item name shows its gold price instead.
			if(GameR.weaponManager.getPayItemName((GUNS)wpArray[curSelectedGun]) != null){
				unlockPrice.transform.parent.gameObject.SetActive(false);
				unlockYuan.gameObject.SetActive(true);
			}
			else{
				unlockPrice.text = string.Empty + w.price;
				unlockPrice.transform.parent.gameObject.SetActive(true);
				unlockYuan.gameObject.SetActive(false);
			}
			
			equip.SetActive (false);
			equipBtn.SetActive (false);
			
			upgradeTo.transform.parent.gameObject.SetActive(false);
		}
		
		// Lights one of five level markers per level. At LV 3, markers 0 to 2 are on and markers 3
		// and 4 are off.
		for(int i = 0; i < 5; i++){
			if(i < w.LV){
				lvs[i].SetActive(true);
			}
			else{
				lvs[i].SetActive(false);
			}
		}
		
		selectedWp.spriteName = w.spriteName;
		// Sizes the new sprite with the ratio from Awake, so weapon images of different pixel
		// sizes keep the same scale relative to one another.
		selectedWp.width = (int)(wpScaleX * selectedWp.atlas.GetSprite(selectedWp.spriteName).width);
		selectedWp.height = (int)(wpScaleY * selectedWp.atlas.GetSprite(selectedWp.spriteName).height);
		
		// The slider moves up 0.2 per level: LV 0 shows 0.2 and LV 4 shows 1.0.
		attackSlider.value = w.LV * 0.2f + 0.2f;
	}
	
	public void UnlockWeaponSuccess(){
		ShowWpProperties();
		
		GameSoundResR.gameSoundRes.PlayUnlock();
		
		// Refreshes the shared UI after an unlock.
		CommonUI.commonUIScript.UpdateCommon();
	}

	void OnDestroy ()
	{
		// Clears the static reference so that callers don't reach a destroyed component.
		weaponUIScript = null;
		
		print ("Weapon UI Destroy");
	}
}
