/*
 * Keeps a speaker toggle's icon and this object's AudioSource in step with GV.soundIsEnabled.
 * Start applies the current setting. Each click flips the setting, stores 1 or -1 under
 * isSoundEnable in PlayerPrefs, and swaps the sprite between soundOn and soundOff.
 */
using UnityEngine;

public class speakerButton : MonoBehaviour {

	void Start () 
	{
		if(Singleton<GV>.Instance.soundIsEnabled)
		{
			this.gameObject.GetComponent<UISprite>().spriteName = "soundOn";
			audio.Play();
		}
		else
		{
			this.gameObject.GetComponent<UISprite>().spriteName = "soundOff";
			audio.Pause();
		}
	}
	
	void OnClick()
	{
		print("Speaker Button Pressed");
		if(Singleton<GV>.Instance.soundIsEnabled)
		{
			Singleton<GV>.Instance.soundIsEnabled = false;
			PlayerPrefs.SetInt("isSoundEnable",-1);
			this.gameObject.GetComponent<UISprite>().spriteName = "soundOff";
			audio.Pause();
		}
		else
		{
			Singleton<GV>.Instance.soundIsEnabled = true;
			PlayerPrefs.SetInt("isSoundEnable",1);
			this.gameObject.GetComponent<UISprite>().spriteName = "soundOn";
			audio.Play();
		}
	}
}
