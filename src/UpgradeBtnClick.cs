/*
 * Keeps a static flag that is true while the upgrade button is held down and false after release
 * or click.
 */
using UnityEngine;

public class UpgradeBtnClick : MonoBehaviour {
	
	public static bool bUpgradeBtnPressed = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void OnPress(bool isPressed){
		if(isPressed){
			bUpgradeBtnPressed = true;
		}
		else{
			bUpgradeBtnPressed = false;
		}
	}
	
	public void OnClick(){
		bUpgradeBtnPressed = false;
	}
}
