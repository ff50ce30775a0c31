// The start: loads the menu scene, then runs one command a line from standard input, each
// followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Length in seconds of the frame after every command and of each wait step; at 1/30, "wait 1"
	/// runs Math.Round(1 / (1/30)) = 30 extra frames, and "wait 0.01" rounds 0.3 down to none.
	/// </summary>
	const float frame = 1f / 30;

	public static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		// Scenes must be registered before the first load; Register adds UI2 first, so index 0 is
		// the menu.
		Boot();
		string line;
		// ReadLine gives null at the end of input, which ends the program.
		while((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Boot()
	{
		Scenes.Register();
		Engine.Load(0);
	}

	public static void Run(string line)
	{
		// The command is echoed first, so every line printed after it belongs to it until the next
		// echo.
		Console.WriteLine("> " + line);
		try
		{
			// Splitting on single spaces turns a doubled space into an empty word that no case
			// matches; a missing argument throws IndexOutOfRangeException, which is printed below.
			if(!Command(line.Trim().Split(' ')))
				Console.WriteLine("error: unknown command");
		}
		catch(Exception e)
		{
			// Handlers reached through reflection throw a TargetInvocationException around the
			// real one, so the inner message is shown.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
		// The frame runs even after an error or an unknown command, so every line moves time on by
		// one frame.
		Engine.Frame(frame);
	}

	static bool Command(string[] a)
	{
		switch(a[0])
		{
		case "load":
			// An unknown scene name gives index -1, and Engine.Load throws on sceneBuilders[-1]
			// before tearing down the current scene.
			Engine.Load(Engine.sceneNames.IndexOf(a[1]));
			return true;
		case "open":
			// All three panels close first, so at most one is open afterwards; an unknown panel
			// name leaves all closed and reports an unknown command.
			EquipUI.equipUIScript.ShowEquip(false);
			WeaponUI.weaponUIScript.ShowWeapon(false);
			ShopUI.shopUIScript.ShowShop(false);
			// A third word is parsed case-sensitively as an enum member name, as in "open equip
			// Armor" or "open weapon HANDGUN"; an unknown name throws.
			if(a[1] == "equip" && a.Length > 2)
				EquipUI.equipUIScript.ShowEquip((PropsClassify)Enum.Parse(typeof(PropsClassify), a[2]));
			else if(a[1] == "equip")
				EquipUI.equipUIScript.ShowEquip(true);
			else if(a[1] == "weapon" && a.Length > 2)
				WeaponUI.weaponUIScript.ShowWeapon((QWPType)Enum.Parse(typeof(QWPType), a[2]));
			else if(a[1] == "weapon")
				WeaponUI.weaponUIScript.ShowWeapon(true);
			else if(a[1] == "shop")
				ShopUI.shopUIScript.ShowShop(true);
			else
				return false;
			return true;
		case "pause":
			PauseUI.pauseUIScript.ShowQPause();
			return true;
		case "over":
			// Any word but "win" counts as a loss; "time" passes 1 to ShowGameOver and every other
			// word 0.
			GameR.gameManager.bWin = a[1] == "win";
			OverUI.overUIScript.ShowGameOver(a[1] == "time" ? 1 : 0);
			return true;
		case "click":
		case "press":
			GameObject button = Find(a[1]);
			// press sends only the press, leaving the button held; click adds the release and then
			// OnClick, in the order of a real tap.
			button.SendMessage("OnPress", true);
			if(a[0] == "click")
			{
				button.SendMessage("OnPress", false);
				button.SendMessage("OnClick");
			}
			return true;
		case "slide":
			UISlider slider = Find(a[1]).GetComponent<UISlider>();
			slider.value = float.Parse(a[2], CultureInfo.InvariantCulture);
			// The handler runs after the new value is set, so it reads that value.
			slider.onChange();
			return true;
		case "wait":
			for(int i = (int)Math.Round(float.Parse(a[1], CultureInfo.InvariantCulture) / frame); i > 0; i--)
				Engine.Frame(frame);
			return true;
		case "get":
			object got = Member(a[1], null);
			// An array prints its items space-separated, so at start "get
			// PlayerRManager.player.ctj" prints "PlayerRManager.player.ctj = 0 0 0 0".
			Console.WriteLine(a[1] + " = " + (got is Array ? string.Join(" ", ((Array)got).Cast<object>()) : got));
			return true;
		case "set":
			Member(a[1], a[2]);
			return true;
		case "show":
			// Objects come parent-first, so the output follows the tree; one object can print a
			// label, a sprite and a slider line.
			foreach(GameObject go in Engine.All().Where(g => g.activeInHierarchy))
			{
				UILabel label = go.GetComponent<UILabel>();
				UISprite sprite = go.GetComponent<UISprite>();
				UISlider bar = go.GetComponent<UISlider>();
				if(label != null)
					Console.WriteLine(Path(go) + ": \"" + label.text.Replace("\r", "\\r").Replace("\n", "\\n") + "\"");
				if(sprite != null)
					Console.WriteLine(Path(go) + ": [" + sprite.spriteName + "] " + sprite.color);
				if(bar != null)
					Console.WriteLine(Path(go) + ": " + bar.value.ToString(CultureInfo.InvariantCulture));
			}
			return true;
		}
		return false;
	}

	static string Path(GameObject go)
	{
		Transform parent = go.transform.parent;
		return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
	}

	// The first active object whose path is PATH or ends with /PATH.
	static GameObject Find(string path)
	{
		// Both sides get a leading slash so only whole names match: "Weapon1" matches
		// ".../List/Weapon1" but not ".../List/Weapon11".
		GameObject go = Engine.All().FirstOrDefault(g => g.activeInHierarchy && ("/" + Path(g)).EndsWith("/" + path));
		if(go == null)
			throw new Exception("nothing active matches " + path);
		return go;
	}

	// Reads, or with a value writes, a chain of members that starts from a static one.
	static object Member(string path, string value)
	{
		string[] names = path.Split('.');
		// The first type with that simple name wins, whatever its namespace.
		Type type = typeof(Program).Assembly.GetTypes().FirstOrDefault(t => t.Name == names[0]);
		if(type == null)
			throw new Exception("no type " + names[0]);
		// A null target makes the first member read as a static one.
		object target = null;
		for(int i = 1; i < names.Length; i++)
		{
			// With no binding flags, GetField and GetProperty find only public members, static or
			// instance.
			FieldInfo field = type.GetField(names[i]);
			PropertyInfo property = field == null ? type.GetProperty(names[i]) : null;
			if(field == null && property == null)
				throw new Exception("no member " + names[i] + " on " + type.Name);
			Type memberType = field != null ? field.FieldType : property.PropertyType;
			if(value != null && i == names.Length - 1)
			{
				// Enums parse by name and other types go through Convert with invariant culture;
				// "set PlayerRManager.player.coins 2999" reads the static player, then converts
				// "2999" to int and stores it in that PlayerR's coins.
				object v = memberType.IsEnum ? Enum.Parse(memberType, value) : Convert.ChangeType(value, memberType, CultureInfo.InvariantCulture);
				if(field != null)
					field.SetValue(target, v);
				else
					property.SetValue(target, v);
				return v;
			}
			target = field != null ? field.GetValue(target) : property.GetValue(target);
			// A non-null value gives its runtime type for the next name; a null falls back to the
			// declared type, and reading an instance member of it then throws.
			type = target == null ? memberType : target.GetType();
		}
		return target;
	}
}
