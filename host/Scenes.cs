// The two scenes that Unity would load from scene files, built in code: the menu scene "UI2"
// and the play scene "Play". Each holds every object that the scripts point at or look up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scenes
{
	static UIAtlas atlas;

	public static void Register()
	{
		// Clearing first keeps a second Register from adding the scenes twice; UI2 gets index 0,
		// which Boot loads, and Play gets index 1.
		Engine.sceneNames.Clear();
		Engine.sceneBuilders.Clear();
		Engine.AddScene("UI2", Menu);
		Engine.AddScene("Play", Play);
	}

	static GameObject Obj(string name, Component parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.parent = parent.transform;
		// An object made with active false hides its whole subtree from activeInHierarchy, so
		// show, click and Find skip it until a script activates it.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Component parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	// A label stands for a panel or marker whose shown state matters.
	static GameObject Label(string name, Component parent, string text, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	static UISprite Sprite(string name, Component parent)
	{
		UISprite sprite = Add<UISprite>(name, parent);
		// The sprite draws from the menu atlas, so Sprite works only after Menu has set atlas.
		sprite.atlas = atlas;
		return sprite;
	}

	// BtnClick first, so the handler that UIButton calls reads the new name.
	static GameObject Button(string name, Component parent, Action handler)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BtnClick>();
		go.AddComponent<UIButton>().onClick = handler;
		return go;
	}

	static void Sound(Component root)
	{
		// Each public AudioClip field gets a clip named after the field, so a played clip is known
		// by its field name, and a new clip field needs no change here.
		GameSoundResR sound = Add<GameSoundResR>("GameSoundResR", root);
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		foreach(FieldInfo f in typeof(GameSoundResR).GetFields())
			if(f.FieldType == typeof(AudioClip))
				f.SetValue(sound, new AudioClip { name = f.Name });
	}

	static void Menu()
	{
		Transform root = Obj("UI Root", null).transform;
		// A blank sprite for every gun and gear sprite name.
		atlas = Add<UIAtlas>("Atlas", root);
		PropManagerR pm = GameR.propManager;
		// The decoy and medkit come first, then the three tiers of gloves, armor and grenades.
		ArrayList props = new ArrayList { pm.getDecoy(), pm.getMedical() };
		props.AddRange(pm.getGloves());
		props.AddRange(pm.getArmors());
		props.AddRange(pm.getGrenades());
		List<string> names = new List<string>();
		foreach(PropR prop in props)
			names.Add(prop.spriteName);
		foreach(int id in WeaponManagerR.wpAll)
			names.Add(GameR.weaponManager.GetWeapon(id).spriteName);
		// Width grows with the name at 16 per character: "ak47" gives 64 by 64.
		foreach(string name in names)
			atlas.spriteList.Add(new UISpriteData { name = name, width = 16 * name.Length, height = 64 });

		CommonUI common = Add<CommonUI>("CommonUI", root);
		// The coin label is a child, which the tests read as CommonUI/Coins.
		common.coins = Add<UILabel>("Coins", common);
		ShowMessage msg = Add<ShowMessage>("ShowMessage", root);
		msg.msgLabel = Add<UILabel>("Msg", msg);
		Sound(root);
		Add<AESWComm>("AESWComm", root);

		EquipUI equip = Add<EquipUI>("EquipUI", root);
		// Every button of the gear panel calls this one handler.
		Action h = equip.EuipeBtnResponse;
		// The panel starts hidden; the open command shows it.
		Transform panel = (equip.equipObj = Obj("EquipPanel", equip, false)).transform;
		// The tests treat these as the gear kinds: 0Glove gloves, 1Bulletproof armor, 2Item1
		// medkit, 3Item2 grenades and 4Item3 decoy.
		foreach(string n in new[] { "0Glove", "1Bulletproof", "2Item1", "3Item2", "4Item3" })
			Button(n, panel, h);
		// One row named Frame holds the picture, six labels and the buy and equip buttons; the
		// tests read rows Frame0 to Frame2 with these same child names.
		Transform row = equip.propItemTran = Obj("Frame", panel).transform;
		Sprite("Mine", row);
		foreach(string n in new[] { "Num", "Title", "desc", "price", "buycount", "equip" })
			Add<UILabel>(n, row);
		Button("ButtonBuy", row, h);
		Button("ButtonEquip", row, h);
		string[] slots = { "Gloves", "Armor", "Medkit", "Grenade", "Decoy", "5MainWeapon", "6SubWeapon" };
		equip.equipProps = new Transform[slots.Length];
		for(int i = 0; i < slots.Length; i++)
		{
			// The five gear slots are plain objects labelled with the slot name; the two gun slots
			// are buttons with no label, so clicking them reaches the handler, which the tests see
			// open the weapon panel.
			Transform slot = equip.equipProps[i] = (i < 5 ? Obj(slots[i], panel) : Button(slots[i], panel, h)).transform;
			Sprite("prop", slot);
			if(i < 5)
				Label("Label", slot, slots[i]);
		}

		WeaponUI wu = Add<WeaponUI>("WeaponUI", root);
		h = wu.WeaponBtnResponse;
		Transform wp = (wu.weaponObj = Obj("WeaponPanel", wu, false)).transform;
		string[] types = { "0All", "1HeavyWeapon", "2Pace", "3Scatter", "4Snipe", "5HandGun", "6MainGun", "7SubGun" };
		wu.wpTypeSprites = new UISprite[types.Length];
		// Each category button also gets a sprite whose colour marks the chosen one, green against
		// white in the tests.
		for(int i = 0; i < types.Length; i++)
			wu.wpTypeSprites[i] = Button(types[i], wp, h).AddComponent<UISprite>();
		// List holds the grid, the scroll view and one Weapon button; the tests read rows from
		// Weapon0 upward under List.
		GameObject list = Obj("List", wp);
		wu.wpParent = list.transform;
		wu.uiGrid = list.AddComponent<UIGrid>();
		wu.uiScrollView = list.AddComponent<UIScrollView>();
		wu.weapon = Button("Weapon", list.transform, h).transform;
		// The row's own sprite carries the selection colour, and its GunSprite child the gun
		// picture from the atlas.
		wu.weapon.gameObject.AddComponent<UISprite>();
		Sprite("GunSprite", wu.weapon);
		wu.damage = Add<UILabel>("Damage", wp);
		wu.wpName = Add<UILabel>("Name", wp);
		wu.fRate = Add<UILabel>("FireRate", wp);
		wu.reload = Add<UILabel>("Reload", wp);
		wu.clipCapacity = Add<UILabel>("ClipCapacity", wp);
		wu.clipSize = Add<UILabel>("Clips", wp);
		Transform unlock = Obj("UnlockPanel", wp).transform;
		// The price label is a child of the UnLockGold button, so hiding the button hides the
		// price too.
		wu.unlockPrice = Add<UILabel>("Price", Button("UnLockGold", unlock, h).transform);
		wu.unlockYuan = Label("PayItem", unlock, "Pay to unlock").GetComponent<UILabel>();
		wu.equipBtn = Button("Equip", wp, h);
		wu.equip = Label("Equiped", wp, "Equiped");
		// Five level markers, Lv1 to Lv5; the tests see as many shown as the gun's level.
		wu.lvs = new GameObject[5];
		for(int i = 0; i < 5; i++)
			wu.lvs[i] = Sprite("Lv" + (i + 1), wp).gameObject;
		Transform up = Button("Upgrade", wp, h).transform;
		// UpgradeBtnClick on the same object gets the press and release that click and press send,
		// which the tests watch through bUpgradeBtnPressed.
		up.gameObject.AddComponent<UpgradeBtnClick>();
		wu.upgradeTo = Add<UILabel>("UpgradeTo", up);
		wu.upgradePrice = Add<UILabel>("UpgradePrice", up);
		wu.maxedLv = Label("Maxed", up, "MAX").GetComponent<UILabel>();
		// In the tests, ClipSprite buys one clip for the selected gun.
		Button("ClipSprite", wp, h);
		wu.selectedWp = Sprite("GunView", wp);
		wu.selectedWp.width = 160;
		wu.selectedWp.height = 64;
		// The upgrade effect starts hidden.
		wu.upgradeEf = Obj("UpgradeEffect", wp, false).transform;
		wu.attackSlider = Add<UISlider>("Attack", wp);

		ShopUI shop = Add<ShopUI>("ShopUI", root);
		shop.shopObj = Obj("ShopPanel", shop, false);
		// buy1 to buy4 all call ShopBtnResponse.
		for(int i = 1; i <= 4; i++)
			Button("buy" + i, shop.shopObj.transform, shop.ShopBtnResponse);
	}

	static void Play()
	{
		// The play scene has its own root; loading it destroys the menu objects first.
		Transform root = Obj("UI Root", null).transform;
		PlayUI play = Add<PlayUI>("PlayUI", root);
		play.playObj = Label("HUD", play, "HUD");
		QDT qdt = Add<QDT>("QDT", root);
		// Win, lose and the rate panel start hidden, while the pause and over panels start shown.
		qdt.winObj = Label("Win", qdt, "WIN", false);
		qdt.loseObj = Label("Lose", qdt, "LOSE", false);
		GameManagerR gm = Add<GameManagerR>("GameManagerR", root);
		// The one screen effect is a labelled object, so show can report whether it is active.
		gm.effects = new[] { Label("Effect", gm, "screen effect") };
		Sound(root);
		PlayRateFps1 rate = Add<PlayRateFps1>("PlayRateFps1", root);
		rate.rateObj = Label("RatePanel", rate, "Rate us", false);

		PauseUI pause = Add<PauseUI>("PauseUI", root);
		Transform qp = (pause.qPause = Obj("PausePanel", pause)).transform;
		pause.ts = qp.gameObject.AddComponent<TweenScale>();
		pause.sensitivity = Add<UISlider>("Sensitivity", qp);
		// Binding onChange lets the slide command reach the pause handlers.
		pause.sensitivity.onChange = pause.SensitivityChange;
		pause.sensitivityValue = Add<UILabel>("SensitivityValue", qp);
		pause.smoothSpeedSlider = Add<UISlider>("SmoothSpeed", qp);
		pause.smoothSpeedSlider.onChange = pause.SmoothSpeedChange;
		pause.smoothSpeedLabel = Add<UILabel>("SmoothSpeedValue", qp);
		foreach(string n in new[] { "Resume", "Exit", "More", "FreeCoins" })
			Button(n, qp, pause.PauseBtnResponse);
		// Both panels have a Progress slider, so Find needs PausePanel/Progress or
		// OverPanel/Progress to tell them apart.
		pause.slider = Add<UISlider>("Progress", qp);

		OverUI over = Add<OverUI>("OverUI", root);
		Transform qo = (over.qOver = Obj("OverPanel", over)).transform;
		over.result = Add<UILabel>("Result", qo);
		over.kills = Add<UILabel>("Kills", qo);
		over.headShots = Add<UILabel>("HeadShots", qo);
		over.time = Add<UILabel>("Time", qo);
		over.reward = Add<UILabel>("Reward", qo);
		over.levelObj = Obj("LevelObj", qo);
		over.level = Add<UILabel>("Level", over.levelObj.transform);
		over.starBg = Obj("StarBg", qo);
		over.stars = new GameObject[3];
		for(int i = 0; i < 3; i++)
			(over.stars[i] = Obj("Star" + (i + 1), over.starBg.transform)).AddComponent<UISprite>().spriteName = "star";
		// NextLevelBtn is also kept in a field; it and the other over buttons share
		// ResponseQOverBtn.
		over.nextLevelBtn = Button("NextLevelBtn", qo, over.ResponseQOverBtn);
		foreach(string n in new[] { "RestartBtn", "MenuBtn", "RateBtn", "ShareBtn", "RankBtn", "MoreBtn", "FreeCoins" })
			Button(n, qo, over.ResponseQOverBtn);
		over.slider = Add<UISlider>("Progress", qo);
	}
}
