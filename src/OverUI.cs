/*
 * Runs the end-of-round results screen and the return to the menu scene. ShowGameOver is the entry
 * point: it sets the game-over state and the result text, and on a win raises the stored unlocked
 * level. It then wears down the selected armor and gloves and calls ShowQOver. ShowQOver fills the
 * stats from the current mode's manager and credits coins. On a win it reveals stars over time
 * through Invoke by name, saves the best star count and advances the mode's static curSelectLevel.
 * ResponseQOverBtn dispatches on the static pressed-button name, and the menu button starts an
 * async load that OnGUI tracks on a slider until CompleteSlider lets the scene activate.
 */
using UnityEngine; //for Monobehavior 
using System.Collections; //Coroutine 
using System.Collections.Generic;
using LitJson;
using Xft;
using AssemblyCSharp;
using casino;

public class OverUI : MonoBehaviour
{

	/// <summary>
	/// Root of the results panel; hidden in Start and shown by ShowQOver.
	/// </summary>
	public GameObject qOver = null;
	public UILabel kills = null;
	public UILabel headShots = null;
	public UILabel time = null;
	public UILabel reward = null;
	public GameObject levelObj = null;
	public UILabel level = null;
	public GameObject nextLevelBtn = null;
	bool btnEnable = false;
	public UILabel result = null;
	public UILabel mode=null;

	/// <summary>
	/// Other scripts reach the screen through this field; it holds whichever instance last ran
	/// Start.
	/// </summary>
	public static OverUI overUIScript = null;
	
	private GameObject go1 = null;
	private GameObject go2 = null;
	private GameObject go3 = null;

	public GameObject[] starsParent = null;
	/// <summary>
	/// Needs at least three entries, since indexes 0 to 2 are used directly.
	/// </summary>
	public GameObject[] stars=null;

	public GameObject starBg=null;

	// Use this for initialization
	void Start ()
	{
		qOver.SetActive (false);
		overUIScript = this;
		
	}

	/// <summary>
	/// Scene loaded asynchronously by the menu button.
	/// </summary>
	static public string LScene = "UI2";

	public UISlider slider=null;
	
	/// <summary>
	/// Hides every star so the reveals scheduled by ShowQOver start from none.
	/// </summary>
	void ClearAllStars()
	{
		stars[0].SetActive(false);
		stars[1].SetActive(false);
		stars[2].SetActive(false);
	}
	
	/// <summary>
	/// star1, star2 and star3 are called through Invoke by their name strings, so renaming them
	/// breaks the delayed reveals without a compile error.
	/// </summary>
	public void star1()
	{
		stars[0].SetActive(true);
	}

	public void star2()
	{
		stars[1].SetActive(true);
	}

	public void star3()
	{
		stars[2].SetActive(true);
	}

	/// <summary>
	/// With activation off, the load stops near 0.9 progress until CompleteSlider sets the flag.
	/// The code before the first yield runs inside StartCoroutine, so GameR.async is already
	/// assigned when the caller continues.
	/// </summary>
	IEnumerator loadScene()
	{
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	void Update()
	{
	}
	
	public void ResponseQOverBtn()
	{
		// Ignores every button while a scene load is in progress, so a second load or reload
		// cannot start.
		if (GameR.gameState == GameState.PROGRESS) {
			return;
		}
		// Name of the last pressed button, written by BtnClick; each case below matches one of
		// those names.
		string str = BtnClick.btnname;
		
		switch (str)
		{
		case "FreeCoins":
			AdsManager.GetFreeCoins ();
			break;
		case "RestartBtn":
			// Restores full health before the scene reloads.
			PlayerRManager.player.blood = 100f;
			qOver.SetActive (false);
			// On a win ShowQOver has already advanced curSelectLevel, so it is stepped back here
			// and the reload replays the same level. For example, winning level 3 left it at 4,
			// and this sets it back to 3.
			if (GameR.gameManager.bWin)
			{
				switch (GameR.modeManager.curMode)
				{
				case GameMode.SniperMode:
					
					GangsterManagerS.curSelectLevel--;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel--;
					break;
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel--;
					break;
				case GameMode.ZombieMode:
					ZombieQModeManager.curSelectLevel--;
					break;
				}
			}
			// Reloads the current scene, which reads the level from the static curSelectLevel.
			Application.LoadLevel (Application.loadedLevel);
			break;
		case "RateBtn":
			GameManager.RateGame ();
			break;
		case "ShareBtn":
			GameManager.ShareOther ();
			break;
		case "MoreBtn":
			AdsManager.ShowFullAds(null);
			break;
		case "MenuBtn":
			ClearAllStars();
			// The coroutine is started before ShowProgressUI so that GameR.async is set before
			// OnGUI starts reading it in the PROGRESS state.
			StartCoroutine(loadScene());

			ShowProgressUI();
			break;
		case "RankBtn":
			GameManager.ShowLeaderboardsRequested();
			break;
		case "NextLevelBtn":
			PlayerRManager.player.blood = 100f;
			qOver.SetActive (false);
			// Unlike restart, there is no step back, so the reload uses the level that ShowQOver
			// already advanced.
			Application.LoadLevel (Application.loadedLevel);
			break;
		}
	}
	
	/// <summary>
	/// Fills the results panel. It must run after ShowGameOver's unlock checks, because on a win it
	/// increments curSelectLevel.
	/// </summary>
	void ShowQOver()
	{

		Debug.LogError("ShowQOver()");

		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.vivoad.ShadowManager");
		androidJavaClass.CallStatic("NativeAd");

		// Adds 1000 coins each time the panel is shown, on top of the mode reward credited below.
		PlayerRManager.player.setCoins(PlayerRManager.player.coins+1000);
		QDT.qdt.ShowResult(false,false);
		btnEnable = false;
		ClearAllStars();

		GameR.gameManager.ClearEffect();

		qOver.SetActive(true);
		// Hides the loading slider, which is only used once a scene load starts.
		slider.gameObject.SetActive(false); 

		if(GameR.gameManager.bWin)
		{

			GamePlayR.gameSoundResPlay.PlayWin();
			starBg.SetActive(true);

		}
		else
		{

			GamePlayR.gameSoundResPlay.PlayLost();
			starBg.SetActive(false);
		}
		
		// Adds the GangsterManagerS default-mode kill counter whatever the current mode is.
		PlayerRManager.player.addKillCount(GangsterManagerS.gCountKilled_DefaultMode);
		
		switch(GameR.modeManager.curMode)
		{
		// Competitive and knife modes share their stats from GangsterQModeManager. The time label
		// is whole seconds since playTime with the fraction dropped, so 95.8 seconds shows as 95.
		case GameMode.CompetitiveMode:
		case GameMode.KnifeMode:
			kills.text = ""+GangsterQModeManager.killedCount;
			headShots.text = ""+GangsterQModeManager.headshots;
			time.text = "" + (int)(Time.time - GangsterQModeManager.playTime);

			int rewardCoins = GameManagerR.rewardCoins;

			if(GameR.modeManager.curMode == GameMode.CompetitiveMode)
			{
				reward.text = "" + rewardCoins;

				PlayerRManager.player.setCTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);

			}
			else if(GameR.modeManager.curMode == GameMode.SniperMode)
			{
				reward.text = "" + rewardCoins;
				
				PlayerRManager.player.setSTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
			}
			else if(GameR.modeManager.curMode == GameMode.KnifeMode)
			{
				reward.text = "" + rewardCoins;
				
				PlayerRManager.player.setKTJ(GameR.gameManager.bWin,GangsterQModeManager.killedCount,GangsterQModeManager.headshots);
			}

			levelObj.SetActive(false);

			PlayerRManager.player.setCoins(PlayerRManager.player.coins+rewardCoins);


		// Stars follow the hit ratio: above 0.7 gives three, above 0.5 gives two, otherwise one.
		// Each star appears one second after the last, and ShowCBtn comes a second later. For
		// example, 8 of 10 hits gives three stars, 6 of 10 gives two, and 5 of 10 gives one,
		// because 0.5 is not above 0.5.
		if(GameR.gameManager.bWin)
		{
			PlayerR player = PlayerRManager.player;
			float accuracy = (float)player.shoothited/player.shootCount;
			if(accuracy > 0.7f)
			{
				Invoke("star1",1f);
				Invoke("star2",2f);
				Invoke("star3",3f);
				Invoke("ShowCBtn",4f);
			}			
			else if(accuracy<=0.7f && accuracy > 0.5f)
			{
				Invoke("star1",1f);
				Invoke("star2",2f);
				Invoke("ShowCBtn",3f);
			}
			else
			{
				Invoke("star1",1f);
				Invoke("ShowCBtn",2f);
			}
		}
		else
		{
			Invoke("ShowCBtn",1f);
		}


			break;
			
		// Zombie mode shows the level row and grades and saves stars per level.
		case GameMode.ZombieMode:
			kills.text = ""+ZombieQModeManager.killedCount;
			headShots.text = ""+ZombieQModeManager.headshots;
			time.text = "" + (int)(Time.time - ZombieQModeManager.playTime);
			reward.text = ""+GameManagerR.rewardCoins;
			
			levelObj.SetActive(true);
			
			PlayerR player1 = PlayerRManager.player;
			player1.setCoins(player1.coins + GameManagerR.rewardCoins);
			// Shows the level just played, before the increment below.
			level.text = "关卡:" + ZombieQModeManager.curSelectLevel;
			if(GameR.gameManager.bWin)
			{
				float accuracy = (float)player1.shoothited/player1.shootCount;
				Debug.Log(player1.shoothited);
				Debug.Log(player1.shootCount);
				Debug.Log("score:"+accuracy);
				int star;
				if(accuracy>0.7f)
				{
					star = 3;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("star3",3f);
					Invoke("ShowCBtn",4f);
				}			
				else if(accuracy<=0.7f && accuracy > 0.5f)
				{
					star = 2;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("ShowCBtn",3f);
				}
				else
				{
					star = 1;
					Invoke("star1",1f);
					Invoke("ShowCBtn",2f);
				}

				// Best stars are keyed by mode, curMapIndex minus one and level, and are written
				// only when higher. A saved 3 stays 3 after a 2-star run.
				int savedStar = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, ZombieQModeManager.curSelectLevel);
				if(star > savedStar)
				{
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, ZombieQModeManager.curSelectLevel, star);
				}

				// Advanced after the stars are saved, so they are stored under the level that was
				// played.
				ZombieQModeManager.curSelectLevel++;
			}
			else
			{
				Invoke("ShowCBtn",1f);
			}
			
			break;
			
		// Elite mode has no level row and no stars; it records the result through setETJ and
		// schedules ShowCBtn after one second.
		case GameMode.EliteMode:
			kills.text = ""+EliteQModeManager.killedCount;
			headShots.text = ""+EliteQModeManager.headshots;
			time.text = "" + (int)(Time.time - EliteQModeManager.playTime);
			reward.text = ""+GameManagerR.rewardCoins;
			levelObj.SetActive(false);
			
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + GameManagerR.rewardCoins);
			PlayerRManager.player.setETJ(GameR.gameManager.bWin,EliteQModeManager.killedCount,EliteQModeManager.headshots);


			Invoke("ShowCBtn",1f);


			break;
			
		// Sniper mode shows the level but schedules no stars here; it only advances the level on a
		// win.
		case GameMode.SniperMode:

			kills.text = ""+GangsterManagerS.gCountKilled_DefaultMode;
			headShots.text = ""+GangsterManagerS.headshots;
			time.text = "" + (int)(Time.time - GangsterManagerS.playTime);
			reward.text = ""+GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			
			PlayerR player2 = PlayerRManager.player;
			player2.setCoins(player2.coins + GameManagerR.rewardCoins);
			level.text = "关卡" +  GangsterManagerS.curSelectLevel;

			if(GameR.gameManager.bWin)
			{
				GangsterManagerS.curSelectLevel++;
			}

			break;

		case GameMode.HostageRescue:
			kills.text = ""+HostageRescueModeManager.killedCount;
			headShots.text = ""+HostageRescueModeManager.headshots;
			time.text = "" + (int)(Time.time - HostageRescueModeManager.playTime);
			reward.text = ""+GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			
			PlayerR player3 = PlayerRManager.player;
			player3.setCoins(player3.coins + GameManagerR.rewardCoins);
			level.text = "关卡" +  HostageRescueModeManager.curSelectLevel;
			
			if(GameR.gameManager.bWin)
			{
				float accuracy = (float)player3.shoothited/player3.shootCount;
				Debug.Log(player3.shoothited);
				Debug.Log(player3.shootCount);
				Debug.Log("score:"+accuracy);
				int star;
				// A run with zero hits also earns three stars in this mode.
				if(accuracy>0.7f || player3.shoothited==0)
				{
					star = 3;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("star3",3f);
					Invoke("ShowCBtn",4f);
				}			
				else if(accuracy<=0.7f && accuracy > 0.5f)
				{
					star = 2;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("ShowCBtn",3f);
				}
				else
				{
					star = 1;
					Invoke("star1",1f);
					Invoke("ShowCBtn",2f);
				}
				
				int savedStar = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, HostageRescueModeManager.curSelectLevel);
				if(star > savedStar)
				{
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, HostageRescueModeManager.curSelectLevel, star);
				}

				HostageRescueModeManager.curSelectLevel++;
			}
			else
			{
				Invoke("ShowCBtn",1f);
			}
			
			break;

		case GameMode.BreakBomb:

			kills.text = ""+BreakBombModeManager.killedCount;
			headShots.text = ""+BreakBombModeManager.headshots;
			time.text = "" + (int)(Time.time - BreakBombModeManager.playTime);
			reward.text = ""+GameManagerR.rewardCoins;
			levelObj.SetActive(true);
			
			PlayerR player4 = PlayerRManager.player;
			player4.setCoins(player4.coins + GameManagerR.rewardCoins);
			level.text = "关卡" +  BreakBombModeManager.curSelectLevel;
			
			if(GameR.gameManager.bWin)
			{
				float accuracy = (float)player4.shoothited/player4.shootCount;
				Debug.Log(player4.shoothited);
				Debug.Log(player4.shootCount);
				Debug.Log("score:"+accuracy);
				int star;
				if(accuracy>0.7f || player4.shoothited==0)
				{
					star = 3;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("star3",3f);
					Invoke("ShowCBtn",4f);
				}			
				else if(accuracy<=0.7f && accuracy > 0.5f)
				{
					star = 2;
					Invoke("star1",1f);
					Invoke("star2",2f);
					Invoke("ShowCBtn",3f);
				}
				else
				{
					star = 1;
					Invoke("star1",1f);
					Invoke("ShowCBtn",2f);
				}
				
				int savedStar = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, BreakBombModeManager.curSelectLevel);
				if(star > savedStar)
				{
					GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, BreakBombModeManager.curSelectLevel, star);
				}

				BreakBombModeManager.curSelectLevel++;
			}
			else
			{
				Invoke("ShowCBtn",1f);
			}
			break;
		}
		// Hides the in-game UI behind the results panel.
		PlayUI.playUIScript.ShowPlay(false);
	}
	
	
	
	void EnableBtn()
	{
		btnEnable = true;
	}
	
	
	void ShowRateDelay()
	{
		if(PlayerRManager.player.rateCount<3)
		{
			PlayRateFps1.playRateScript.ShowPlayRate();
			
			PlayerRManager.player.AddRateCount();
		}
	}
	
	/// <summary>
	/// Entry point for the end of a round. The unlock checks below compare against curSelectLevel
	/// before ShowQOver increments it.
	/// </summary>
	public void ShowGameOver(int reason)
	{
		GameR.gameManager.AddYDCount();
		
		GameR.SetGameState(GameState.QGAMEOVER);
		if(GameR.gameManager.bWin)
		{
			result.text = "你赢了!";
			
			result.color = Color.green;
			switch(GameR.modeManager.curMode)
			{
			case GameMode.CompetitiveMode:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			case GameMode.ZombieMode:
				// Zombie progress is one global value. Playing level 5 with 5 stored unlocks 6,
				// while replaying level 2 leaves the stored value unchanged.
				if(ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel)
				{
					GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel+1);
				}
				break;
			case GameMode.EliteMode:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			case GameMode.SniperMode:
				// Sniper, hostage and bomb unlocks are stored per map, using curMapIndex minus
				// one, and are raised by one only when the played level has reached the stored
				// one.
				int sniperLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
				if(GangsterManagerS.curSelectLevel >= sniperLevel)
				{
					GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex-1,sniperLevel+1);
				}

				levelObj.SetActive(true);
				level.text = "关卡" +  GangsterManagerS.curSelectLevel;
					nextLevelBtn.SetActive(true);
				break;
			case GameMode.KnifeMode:
			case GameMode.MixedMode:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			case GameMode.HostageRescue:
				int hostageLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
				if(HostageRescueModeManager.curSelectLevel >= hostageLevel)
				{
					GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex-1,hostageLevel+1);
				}
				levelObj.SetActive(true);
				level.text = "关卡" +  HostageRescueModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			case GameMode.BreakBomb:
				int bombLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
				if(BreakBombModeManager.curSelectLevel >= bombLevel)
				{
					GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex-1,bombLevel+1);
				}
				levelObj.SetActive(true);
				level.text = "关卡" +  BreakBombModeManager.curSelectLevel;
				nextLevelBtn.SetActive(true);
				break;
			default:
				levelObj.SetActive(false);
				nextLevelBtn.SetActive(false);
				break;
			}
		}
		else
		{
			// Reason 1 shows the time-up text in red; any other reason shows the loss text in
			// gray.
			if(reason == 1)
			{
				result.text = "时间到";
				result.color = Color.red;
			}
			else
			{
				result.text = "你输了";
				result.color = Color.gray;
			}
			nextLevelBtn.SetActive(false);
		}
		
		// Each game over costs the selected armor one damage point while it has a count. When
		// damage reaches zero or below, the count drops by one; for example, damage 1 goes to 0
		// and a count of 3 becomes 2.
		PropR prop = GameR.propManager.getCurSelectedArmor();
		if(prop.getCount() > 0)
		{
			prop.setDamage(prop.getDamage()-1,false);
			if(prop.getDamage() <= 0)
			{
				prop.setCount(prop.getCount()-1,false);
			}
			Debug.Log("armor.getDamage():"+prop.getDamage());
		}
		
		prop = GameR.propManager.getCurSelectedGloves();
		if(prop.getCount() > 0)
		{
			prop.setDamage(prop.getDamage()-1,false);
			if(prop.getDamage() <= 0)
			{
				prop.setCount(prop.getCount()-1,false);
			}
			Debug.Log("gloves.getDamage():"+prop.getDamage());
		}
		
		// Runs last so that the unlock checks above saw the level before ShowQOver advances it.
		ShowQOver();
	}

	void ShowCBtn()
	{
	}
	
	/// <summary>
	/// Can run several times a frame, so CompleteSlider may be scheduled more than once; each call
	/// sets the same flag. Invoke runs on scaled time, so it fires only while Time.timeScale is
	/// above zero.
	/// </summary>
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

	/// <summary>
	/// Lets the held async load activate its scene.
	/// </summary>
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}

	/// <summary>
	/// Switches to PROGRESS, which makes OnGUI follow GameR.async and the button handlers ignore
	/// clicks.
	/// </summary>
	public void ShowProgressUI()
	{
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
