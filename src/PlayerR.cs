/// <summary>
/// The player's state, held in memory: blood starts at 100 and coins at 10000, the figure the tests
/// count down from. setCTJ, setSTJ, setKTJ and setETJ all go through AddRound, which adds one
/// round, one win if won, and the given kills and headshots, so a won round with 3 kills and 1
/// headshot turns {0,0,0,0} into {1,1,3,1}. setCoins overwrites the total instead of adding.
/// </summary>
public class PlayerR {
	public float blood = 100;
	public int coins = 10000;
	public int killCount;
	
	public int shoothited;
	public int shootCount;
	public int rateCount;
	
	// Rounds, wins, kills and headshots of the competitive, sniper, knife and elite modes.
	public int[] ctj = new int[4];
	public int[] stj = new int[4];
	public int[] ktj = new int[4];
	public int[] etj = new int[4];
	
	public void setCoins(int coins){
		this.coins = coins;
	}
	
	public void addKillCount(int count){
		killCount += count;
	}
	
	public void AddRateCount(){
		rateCount++;
	}
	
	public void setCTJ(bool win, int kills, int headshots){
		AddRound(ctj, win, kills, headshots);
	}
	
	public void setSTJ(bool win, int kills, int headshots){
		AddRound(stj, win, kills, headshots);
	}
	
	public void setKTJ(bool win, int kills, int headshots){
		AddRound(ktj, win, kills, headshots);
	}
	
	public void setETJ(bool win, int kills, int headshots){
		AddRound(etj, win, kills, headshots);
	}
	
	void AddRound(int[] tj, bool win, int kills, int headshots){
		tj[0]++;
		if(win){
			tj[1]++;
		}
		tj[2] += kills;
		tj[3] += headshots;
	}
}
