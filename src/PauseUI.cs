/*
 * Pauses play behind a settings panel and handles its buttons. ShowQPause stops scaled time and
 * maps the GameR sensitivity and smooth speed onto sliders, and the change handlers map slider
 * values back. Resume restores time and applies the values. Exit runs the same held async load and
 * progress slider as the results screen.
 */
using UnityEngine;
using System.Collections;

using System;

using System.Collections.Generic;

using LitJson;

using casino;

public class PauseUI : MonoBehaviour
{
	
	public GameObject qPause = null;
	private GameState preState;
	public UISlider sensitivity=null;
	public UISlider smoothSpeedSlider = null;
	public UILabel sensitivityValue=null;
	public UILabel smoothSpeedLabel = null;

	public TweenScale ts = null;
	
	public static PauseUI pauseUIScript = null;
	// Use this for initialization
	void Start ()
	{
		pauseUIScript = this;
		qPause.SetActive (false);
	}
	
	void Update()
	{
		// GameObject.Find returns only active objects, so this hides an object named FreeCoins
		// whenever one becomes active.
		GameObject freeCoins = GameObject.Find ("FreeCoins");
		if (freeCoins != null) {
			freeCoins.SetActive (false);
		}
	} 
	
	static public string LScene = "UI2";
	
	public UISlider slider=null;
	
	void ShowPausedelay()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass ("com.vivoad.ShadowManager");
		androidJavaClass.CallStatic ("Banner");

		PlayerRManager.player.setCoins(PlayerRManager.player.coins+1000);
		
		ts.ResetToBeginning ();
		ts.PlayForward ();

		preState = GameR.gameState;
		GameR.SetGameState (GameState.PAUSE);

		// Slider position is value times 0.5 minus 0.1, the inverse of SensitivityChange. For
		// example, a value of 1.0 gives a slider position of 0.4.
		sensitivity.value = GameR.sensitivityValue*0.5f - 0.1f;
		sensitivityValue.text = "" + GameR.sensitivityValue;

		smoothSpeedSlider.value = GameR.smoothSpeed*0.5f-0.1f;
		smoothSpeedLabel.text = "" + GameR.smoothSpeed;


		qPause.SetActiveRecursively(true);
		slider.gameObject.SetActive(false); 
		
		// Freezes scaled time until Resume or Exit sets it back to 1.
		Time.timeScale = 0;
	
		AndroidJavaClass androidJavaClass1 = new AndroidJavaClass("com.vivoad.ShadowManager");
		androidJavaClass1.CallStatic("NativeAd");

	}
	
	public void ShowQPause()
	{
		ShowPausedelay ();
	}
	
	public void SensitivityChange()
	{
		// Maps a slider position of 0 to 1 onto values 0.2 to 2.2; a position of 0.4 gives (0.4 +
		// 0.1) × 2 = 1.0.
		GameR.sensitivityValue = (sensitivity.value+0.1f)*2;
		sensitivityValue.text = GameR.sensitivityValue.ToString("0.00");
	}

	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed = (smoothSpeedSlider.value+0.1f)*2;
		smoothSpeedLabel.text = GameR.smoothSpeed.ToString("0.00");
	}
	
	public void PauseBtnResponse()
	{
		if (GameR.gameState == GameState.PROGRESS) {
			return;
		}
		string str = BtnClick.btnname;
		if("Resume".Equals(str)) {
			Time.timeScale = 1;
			
			qPause.SetActiveRecursively(false);
			
			GameR.SetSensitivityValue(GameR.sensitivityValue) ;

			GameR.SetSmoothSpeed(GameR.smoothSpeed);
			
			PlayUI.playUIScript.ShowPlay(true);
		} else if ("Exit".Equals(str)) {
			ShowProgressUI();
			StartCoroutine (loadScene());
			// Restores time so the scaled-time Invoke of CompleteSlider in OnGUI can fire and let
			// the loaded scene activate.
			Time.timeScale = 1;
		}
		else if("More".Equals(str))
		{
			AdsManager.ShowFullAds(null);
		}
		else if("FreeCoins".Equals(str)) 
		{
			// Adds 5000 coins on each press.
			PlayerRManager.player.setCoins(PlayerRManager.player.coins+5000);
		}
	}

	IEnumerator loadScene()
	{
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}


	void OnGUI()
	{
		if(GameR.gameState == GameState.PROGRESS)
		{
			slider.value = GameR.async.progress;
			if(GameR.async.progress >= 0.9f || GameR.async.isDone)
			{
				Invoke("CompleteSlider",0.1f);
				slider.value = 1f;
			}
		}
	}
	
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}
	
	public void ShowProgressUI()
	{
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}


}
