/*
 * Drives the menu scene with the same command words that Program.Command reads, then checks the
 * game's statics and text in the format the show command prints. Coin sums assume PlayerR's
 * starting 10000, and set lowers coins before a purchase to reach the too-few-coins paths. The
 * managers in GameR and the shared player are read directly, since they outlive scene loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OpenGearShowsTheKindsRowsAndTheLoadout()
	{
		Game.Start("open equip");
		string shown = Game.Show();
		// Opening with no kind shows gloves, one row per tier in id order: Frame1 is Leather
		// Gloves at 1000 and Frame2 Tactical Gloves.
		Assert.Contains("Frame2/Title: \"Tactical Gloves\"", shown);
		Assert.Contains("Frame0/Num: \"QTY:0\"", shown);
		Assert.Contains("Frame1/price: \"1000\"", shown);
		// Tier 0 is selected at start, so Frame0 shows as equipped.
		Assert.Contains("Frame0/equip: \"Equiped\"", shown);
		Assert.Contains("Frame1/equip: \"Equip\"", shown);
		Assert.Contains("EquipPanel/Armor/Label: \"Armor\"", shown);
		// The gun slots show the default main and sub guns' sprites.
		Assert.Contains("5MainWeapon/prop: [ak47]", shown);
		Assert.Contains("6SubWeapon/prop: [glock]", shown);

		// Naming a kind opens its rows at once; Frame2 then shows Heavy Armor's picture.
		Game.Run("open equip Armor");
		Assert.Contains("Frame2/Mine: [armor2]", Game.Show());
	}

	[Fact]
	public void SwitchingGearKindRedrawsTheRows()
	{
		Game.Start("open equip", "click 3Item2");
		Assert.Contains("Frame2/Title: \"Cluster Grenade\"", Game.Show());

		Game.Run("click 2Item1");
		string shown = Game.Show();
		Assert.Contains("Frame0/Title: \"Medkit\"", shown);
		// The medkit is one item, so no second row is shown.
		Assert.DoesNotContain("Frame1", shown);
	}

	[Fact]
	public void BuyingGearTakesThePriceAddsOneAndEquipsIt()
	{
		Game.Start("open equip Armor", "click Frame1/ButtonBuy");
		string shown = Game.Show();
		// Kevlar Vest costs 1500: 10000 - 1500 = 8500.
		Assert.Equal(8500, Game.Player.coins);
		Assert.Contains("Frame1/Num: \"QTY:1\"", shown);
		Assert.Contains("Frame1/equip: \"Equiped\"", shown);
		Assert.Contains("EquipPanel/Armor/prop: [armor1]", shown);

		// A decoy is counted, never equipped.
		Game.Run("click 4Item3", "click Frame0/ButtonBuy");
		Assert.Equal(1, GameR.propManager.getDecoy().count);
		Assert.Equal(1, GameR.propManager.getCurSelectedArmor().id);

		// Without enough coins nothing changes.
		Game.Run("set PlayerRManager.player.coins 2999", "click 1Bulletproof", "click Frame2/ButtonBuy");
		// 2999 is one coin short of Heavy Armor's 3000.
		Assert.Equal(2999, Game.Player.coins);
		Assert.Equal(0, GameR.propManager.getArmor(2).count);
		Assert.Contains("Frame2/equip: \"Equip\"", Game.Show());
	}

	[Fact]
	public void EquippingGearSelectsItForItsKind()
	{
		Game.Start("open equip Grenade", "click Frame2/ButtonEquip");
		string shown = Game.Show();
		Assert.Equal(2, GameR.propManager.getCurSelectedGrenades().id);
		Assert.Contains("Frame2/equip: \"Equiped\"", shown);
		Assert.Contains("Frame0/equip: \"Equip\"", shown);
		// An item with none left shows the slot's label.
		Assert.Contains("EquipPanel/Grenade/Label", shown);
	}

	[Theory]
	[InlineData("5MainWeapon", "6MainGun", 6)]
	[InlineData("6SubWeapon", "7SubGun", 2)]
	public void LoadoutGunSlotsOpenTheWeaponMenu(string slot, string category, int rows)
	{
		Game.Start("open equip", "click " + slot);
		string shown = Game.Show();
		Assert.DoesNotContain("EquipPanel", shown);
		// A gun slot opens its category marked green; the main guns fill six rows, Weapon0 to
		// Weapon5, and the sub guns two.
		Assert.Contains("WeaponPanel/" + category + ": [] " + Color.green, shown);
		Assert.Contains("List/Weapon" + (rows - 1) + ":", shown);
		Assert.DoesNotContain("List/Weapon" + rows + ":", shown);
	}

	[Fact]
	public void SwitchingGunCategoryShowsItsRowsFromTheFirstGun()
	{
		Game.Start("open weapon", "click Weapon3", "click 2Pace");
		string shown = Game.Show();
		Assert.Contains("WeaponPanel/2Pace: [] " + Color.green, shown);
		Assert.Contains("WeaponPanel/0All: [] " + Color.white, shown);
		Assert.Contains("List/Weapon0: [] " + Color.green, shown);
		// Switching category drops the earlier pick: in 2Pace the first row, the AK47, is chosen,
		// and the third is the M4A1.
		Assert.Contains("List/Weapon2/GunSprite: [m4a1]", shown);
		Assert.DoesNotContain("List/Weapon3", shown);
		Assert.Contains("WeaponPanel/Name: \"AK47\"", shown);
	}

	[Fact]
	public void SelectingAGunShowsItsStatsAndUnlockPanel()
	{
		Game.Start("open weapon", "click Weapon2");
		string shown = Game.Show();
		Assert.Contains("List/Weapon2: [] " + Color.green, shown);
		Assert.Contains("List/Weapon0: [] " + Color.white, shown);
		// In the full list, Weapon2 is the AK47 Gold.
		Assert.Contains("WeaponPanel/Name: \"AK47 Gold\"", shown);
		Assert.Contains("WeaponPanel/GunView: [ak47_gold]", shown);
		// Sold as a pay item: no gold price.
		Assert.Contains("UnlockPanel/PayItem", shown);
		Assert.DoesNotContain("UnLockGold", shown);

		Game.Run("click Weapon3");
		shown = Game.Show();
		// The M4A1 unlocks for 6000 gold.
		Assert.Contains("UnLockGold/Price: \"6000\"", shown);
		Assert.Contains("WeaponPanel/Lv1:", shown);
		Assert.DoesNotContain("WeaponPanel/Lv2:", shown);
		// A locked gun shows level 1 and no upgrade parts.
		Assert.DoesNotContain("Upgrade/", shown);
	}

	[Fact]
	public void EquippingAGunReplacesTheMainOrSubGun()
	{
		// 20000 coins cover the M4A1's 6000 unlock.
		Game.Start("open weapon", "set PlayerRManager.player.coins 20000", "click Weapon3", "click UnLockGold", "click Equip");
		Assert.Equal((int)GUNS.M4A1, GameR.weaponManager.getCurSelectedMainGun());
		Assert.Contains("WeaponPanel/Equiped", Game.Show());

		Game.Run("click 7SubGun", "click Weapon1", "click UnLockGold", "click Equip");
		Assert.Equal((int)GUNS.DESERT_EAGLE, GameR.weaponManager.getCurSelectedSubGun());
		Assert.Equal((int)GUNS.M4A1, GameR.weaponManager.getCurSelectedMainGun());
		// The Desert Eagle replaces the Glock as sub gun, and the main gun stays.
		Assert.False(GameR.weaponManager.CheckCurGunEquiped((int)GUNS.GLOCK));
	}

	[Fact]
	public void UpgradingCostsAFifthOfThePriceUpToLevelFive()
	{
		// press sends only the press, so the flag shows the button held until the click releases
		// it.
		Game.Start("open weapon", "click Weapon1", "press Upgrade");
		Assert.True(UpgradeBtnClick.bUpgradeBtnPressed);
		string said = Game.Run("click Upgrade");
		Assert.False(UpgradeBtnClick.bUpgradeBtnPressed);
		Assert.Contains("sound: upgradeClip", said);
		// One upgrade costs 600: 10000 - 600 = 9400.
		Assert.Equal(9400, Game.Player.coins);
		Assert.Equal(2, GameR.weaponManager.GetWeapon((int)GUNS.AK47).LV);
		Assert.Contains("Upgrade/UpgradeTo: \"Upgrade to LV3\"", Game.Show());

		Game.Run("click Upgrade", "click Upgrade", "click Upgrade", "click Upgrade");
		Assert.Equal(5, GameR.weaponManager.GetWeapon((int)GUNS.AK47).LV);
		// Three clicks take level 2 to 5 at 600 each: 9400 - 1800 = 7600; the fourth finds the gun
		// maxed, costs nothing and shows the maxed message.
		Assert.Equal(7600, Game.Player.coins);
		string shown = Game.Show();
		Assert.Contains("Msg: \"" + GameStringR.maxedLevel + "\"", shown);
		Assert.Contains("Upgrade/Maxed", shown);
		Assert.Contains("WeaponPanel/Lv5:", shown);
	}

	[Fact]
	public void ClipsAreSoldForUnlockedGunsOnly()
	{
		Game.Start("open weapon", "click Weapon1", "click ClipSprite");
		Assert.Equal(10, GameR.weaponManager.GetWeapon((int)GUNS.AK47).clips);
		// One clip costs 300: 10000 - 300 = 9700.
		Assert.Equal(9700, Game.Player.coins);
		Assert.Contains("WeaponPanel/Clips: \"10\"", Game.Show());

		Game.Run("click Weapon0", "click ClipSprite");
		// The M249 is locked, so its 3 clips and the coins stay.
		Assert.Equal(3, GameR.weaponManager.GetWeapon((int)GUNS.M249).clips);
		Assert.Equal(9700, Game.Player.coins);
		Assert.Contains("Msg: \"" + GameStringR.cantBuyBullet + "\"", Game.Show());
	}

	[Fact]
	public void UnlockingAGunBuysItForGold()
	{
		string said = Game.Start("open weapon HANDGUN", "click Weapon1", "click UnLockGold");
		Assert.True(GameR.weaponManager.GetWeapon((int)GUNS.DESERT_EAGLE).active);
		Assert.Contains("sound: unlockClip", said);
		string shown = Game.Show();
		// The Desert Eagle unlock costs 4000: 10000 - 4000 = 6000.
		Assert.Contains("CommonUI/Coins: \"6000\"", shown);
		Assert.DoesNotContain("UnlockPanel", shown);
		// A newly unlocked gun is at level 1, so it offers level 2.
		Assert.Contains("UpgradeTo: \"Upgrade to LV2\"", shown);

		// Short of the price, the gun stays locked.
		Game.Run("click 1HeavyWeapon", "click UnLockGold");
		Assert.False(GameR.weaponManager.GetWeapon((int)GUNS.M249).active);
		Assert.Equal(6000, Game.Player.coins);
	}

	[Fact]
	public void EveryWeaponMenuClickRequestsABanner()
	{
		Game.Start("open weapon");
		string said = Game.Run("click 4Snipe", "click Weapon0", "click ClipSprite");
		// Split gives one more piece than there are matches, hence the minus one: one banner
		// request per click.
		Assert.Equal(3, said.Split("android: com.vivoad.ShadowManager.Banner").Length - 1);
	}

	[Fact]
	public void ShopBundlesAddGearAndSelectTheirTier()
	{
		Game.Start("open shop", "set PlayerRManager.player.coins 16000", "click buy2");
		PropManagerR props = GameR.propManager;
		// Bundle 2 costs 15000: 16000 - 15000 = 1000.
		Assert.Equal(1000, Game.Player.coins);
		Assert.Equal(10, props.getGrenade(1).count);
		Assert.Equal(5, props.getGlove(1).count);
		Assert.Equal(5, props.getArmor(1).count);
		Assert.Equal(5, props.getDecoy().count);
		Assert.Equal(10, props.getMedical().count);
		// The bundle gives tier 1 gear and selects tier 1 for each kind.
		Assert.Equal(1, props.getCurSelectedArmor().id);
		Assert.Equal(1, props.getCurSelectedGloves().id);
		Assert.Equal(1, props.getCurSelectedGrenades().id);

		// Without enough coins nothing changes.
		Game.Run("click buy4");
		Assert.Equal(1000, Game.Player.coins);
		Assert.Equal(0, props.getGrenade(0).count);
		Assert.Equal(1, props.getCurSelectedArmor().id);
	}
}
