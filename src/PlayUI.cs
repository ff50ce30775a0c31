/*
 * Shows or hides the HUD object through a static handle that lives from Awake until destroy.
 */
using UnityEngine;

public class PlayUI : MonoBehaviour {
	public static PlayUI playUIScript;
	
	// The in-round HUD.
	public GameObject playObj;
	
	void Awake () {
		playUIScript = this;
	}
	
	public void ShowPlay(bool bShow){
		playObj.SetActive(bShow);
	}
	
	void OnDestroy(){
		playUIScript = null;
	}
}
