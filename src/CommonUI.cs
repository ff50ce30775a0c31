/*
 * Writes the player's coin count into its label when UpdateCommon is called; the static lives from
 * Awake to destroy.
 */
using UnityEngine;

public class CommonUI : MonoBehaviour {
	public static CommonUI commonUIScript;
	
	public UILabel coins;
	
	void Awake () {
		commonUIScript = this;
	}
	
	public void UpdateCommon(){
		coins.text = string.Empty + PlayerRManager.player.coins;
	}
	
	void OnDestroy(){
		commonUIScript = null;
	}
}
