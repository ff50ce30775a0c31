/*
 * Puts a message in its label, replacing the last one, through a static set in Awake.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;
	
	public UILabel msgLabel;
	
	void Awake () {
		msg = this;
	}
	
	public void showMsg(string text){
		msgLabel.text = text;
	}
	
	void OnDestroy(){
		msg = null;
	}
}
