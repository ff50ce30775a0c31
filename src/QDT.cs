/*
 * Shows at most one banner: bShow false hides both, otherwise bWin picks win or lose.
 */
using UnityEngine;

public class QDT : MonoBehaviour {
	public static QDT qdt;
	
	// The in-round win and lose banners.
	public GameObject winObj;
	public GameObject loseObj;
	
	void Awake () {
		qdt = this;
	}
	
	public void ShowResult(bool bShow, bool bWin){
		winObj.SetActive(bShow && bWin);
		loseObj.SetActive(bShow && !bWin);
	}
	
	void OnDestroy(){
		qdt = null;
	}
}
