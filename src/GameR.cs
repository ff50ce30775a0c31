/*
 * The four managers are created once, on first use of the class, and outlive every scene load, so
 * purchases and unlocks carry from menu to play. gameManager is null until something assigns it.
 * The setters only store; the game starts in PLAY with both values at 1.
 */
using UnityEngine;

/// <summary>
/// The game's statics, shared by the menu and play scenes.
/// </summary>
public class GameR {
	public static PropManagerR propManager = new PropManagerR();
	public static WeaponManagerR weaponManager = new WeaponManagerR();
	public static ModeManagerR modeManager = new ModeManagerR();
	public static MapManagerR mapManager = new MapManagerR();
	
	public static GameManagerR gameManager;
	public static GameState gameState = GameState.PLAY;
	public static AsyncOperation async;
	
	public static float sensitivityValue = 1;
	public static float smoothSpeed = 1;
	
	public static void SetGameState(GameState state){
		gameState = state;
	}
	
	public static void SetSensitivityValue(float value){
		sensitivityValue = value;
	}
	
	public static void SetSmoothSpeed(float value){
		smoothSpeed = value;
	}
}
