/*
 * Keeps levels and stars in memory only, in two dictionaries whose string keys are built from the
 * mode's name and the numbers. The sniper, hostage and bomb getters and setters all go through
 * GetLevel and SetLevel, while the zombie level is a plain field.
 */
using System.Collections.Generic;

/// <summary>
/// The mode being played, the levels unlocked in each mode and map, and the stars saved for each
/// level.
/// </summary>
public class ModeManagerR {
	public GameMode curMode = GameMode.CompetitiveMode;
	public int zombieModeLevel = 1;
	
	Dictionary<string, int> levels = new Dictionary<string, int>();
	Dictionary<string, int> stars = new Dictionary<string, int>();
	
	public void SetZombieModeLevel(int level){
		zombieModeLevel = level;
	}
	
	public int getSniperModeLevel(int map){
		return GetLevel(GameMode.SniperMode, map);
	}
	
	public void setSniperModeLevel(int map, int level){
		SetLevel(GameMode.SniperMode, map, level);
	}
	
	public int getHostageRescueModeLevel(int map){
		return GetLevel(GameMode.HostageRescue, map);
	}
	
	public void setHostageRescueModeLevel(int map, int level){
		SetLevel(GameMode.HostageRescue, map, level);
	}
	
	public int getBombBreakModeLevel(int map){
		return GetLevel(GameMode.BreakBomb, map);
	}
	
	public void setBombBreakModeLevel(int map, int level){
		SetLevel(GameMode.BreakBomb, map, level);
	}
	
	public int getStars(GameMode mode, int map, int level){
		int star;
		// A level never saved gives 0 stars, since TryGetValue leaves star at its default; keys
		// look like "SniperMode/2/5".
		stars.TryGetValue(mode + "/" + map + "/" + level, out star);
		return star;
	}
	
	public void setStars(GameMode mode, int map, int level, int star){
		stars[mode + "/" + map + "/" + level] = star;
	}
	
	int GetLevel(GameMode mode, int map){
		int level;
		// A mode and map never set count as level 1; keys look like "BreakBomb/0".
		return levels.TryGetValue(mode + "/" + map, out level) ? level : 1;
	}
	
	void SetLevel(GameMode mode, int map, int level){
		levels[mode + "/" + map] = level;
	}
}
