/*
 * Turns its panel on when asked; the static handle lives from Awake until destroy.
 */
using UnityEngine;

public class PlayRateFps1 : MonoBehaviour {
	public static PlayRateFps1 playRateScript;
	
	// The rate-us panel.
	public GameObject rateObj;
	
	void Awake () {
		playRateScript = this;
	}
	
	public void ShowPlayRate(){
		rateObj.SetActive(true);
	}
	
	void OnDestroy(){
		playRateScript = null;
	}
}
