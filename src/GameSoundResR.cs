/*
 * Plays one clip per event through a single AudioSource that the scene supplies along with every
 * clip field. Awake points both gameSoundRes and GamePlayR.gameSoundResPlay at this instance and
 * OnDestroy clears both, so after a scene load they name the new scene's copy.
 */
using UnityEngine;

public class GameSoundResR : MonoBehaviour {
	public static GameSoundResR gameSoundRes;
	
	public AudioSource audioSource;
	public AudioClip equipClip;
	public AudioClip upgradeClip;
	public AudioClip buyBulletClip;
	public AudioClip unlockClip;
	public AudioClip winClip;
	public AudioClip lostClip;
	
	void Awake () {
		gameSoundRes = this;
		GamePlayR.gameSoundResPlay = this;
	}
	
	public void PlayEquip(){
		audioSource.PlayOneShot(equipClip);
	}
	
	public void PlayUpgrade(){
		audioSource.PlayOneShot(upgradeClip);
	}
	
	public void PlayBuyBullet(){
		audioSource.PlayOneShot(buyBulletClip);
	}
	
	public void PlayUnlock(){
		audioSource.PlayOneShot(unlockClip);
	}
	
	public void PlayWin(){
		audioSource.PlayOneShot(winClip);
	}
	
	public void PlayLost(){
		audioSource.PlayOneShot(lostClip);
	}
	
	void OnDestroy(){
		gameSoundRes = null;
		GamePlayR.gameSoundResPlay = null;
	}
}
