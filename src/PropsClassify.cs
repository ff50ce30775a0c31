/// <summary>
/// Gear kinds; Program's open command parses a name from here, as in "open equip Armor".
/// </summary>
public enum PropsClassify {
	Gloves,
	Armor,
	Medical,
	Grenade,
	Decoy
}
