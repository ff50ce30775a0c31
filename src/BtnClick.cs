using UnityEngine;

/// <summary>
/// Sits before UIButton on every button, so the handler that UIButton calls reads the new name.
/// </summary>
public class BtnClick : MonoBehaviour {
	public static string btnname;
	
	void OnClick(){
		btnname = name;
	}
}
