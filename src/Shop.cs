public class Shop {
	/// <summary>
	/// Takes price coins and returns count; when the coins fall short, changes nothing and returns 0.
	/// </summary>
	public static int Buy(int count, int price){
		PlayerR player = PlayerRManager.player;
		if(player.coins < price){
			return 0;
		}
		player.setCoins(player.coins - price);
		return count;
	}
}
