using UnityEngine;

/// <summary>
/// The play scene's round manager, published as GameR.gameManager.
/// </summary>
public class GameManagerR : MonoBehaviour {
	public static int rewardCoins;
	public static int ydCount;
	
	public bool bWin;
	public GameObject[] effects;
	
	void Awake () {
		GameR.gameManager = this;
	}
	
	void Start () {
		// A play scene loaded after the results screen's MenuBtn would otherwise still be in
		// PROGRESS and ignore every button.
		GameR.SetGameState(GameState.PLAY);
	}
	
	// Counts the rounds played.
	public void AddYDCount(){
		ydCount++;
	}
	
	public void ClearEffect(){
		foreach(GameObject ef in effects){
			ef.SetActive(false);
		}
	}
	
	void OnDestroy(){
		GameR.gameManager = null;
	}
}
