/*
 * Turns every object tagged "Sound" on or off and plays named clips, treating the background
 * source's volume as the on/off state. Start applies the setting from DataStorage; PlaySound tags
 * its target so later SoundOn, SoundOff and FadeOut reach it.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour 
{
	public static SoundManager Instance;
	public AudioSource backghround;
	public AudioClip[] audioClips;
	
	public bool IsSoundActive {
		get{
			// Only a volume of exactly 0, the value SoundOff sets, counts as off.
			if(backghround.audio.volume == 0)
			{
				return false;
			}else{
				return true;
			}
		}
	}
	
	public float Volume {
		get{ 
			return backghround.audio.volume;
		}
	}
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start() 
	{
		if (DataStorage.getInstance().IsSoundActive)
			SoundOn();
		else
			SoundOff();
	}
	
	
	public void SoundOn()
	{
		foreach(GameObject sound in GameObject.FindGameObjectsWithTag("Sound"))
			{
				// Only looping sources, the music, start again; effects are not replayed.
				if (sound.audio.loop) sound.audio.Play();
				sound.audio.volume  = 1;
			}
	}
	
	
	public void SoundOff()
	{
		foreach(GameObject sound in GameObject.FindGameObjectsWithTag("Sound"))
			{
			sound.audio.Stop();
				sound.audio.volume  = 0;
			}
	}
	
	public void PlaySound(string sName, GameObject go)
	{
		if(!IsSoundActive)
			return;
		AudioClip clip = null;
		
		// The loop does not break, so with duplicate names the last clip wins; no match plays
		// nothing.
		for (int i = 0; i<audioClips.Length; i++)
		{
			if (audioClips[i].name == sName)
			{
				clip = audioClips[i];
			}
		}
		
		if (clip != null) 
		{
			if (go.audio == null)
			{
				go.AddComponent<AudioSource>();
			}
			
			go.audio.clip = clip;
			go.tag = "Sound";
			go.audio.Play();
		}
	}
	
	public void FadeOut()
	{
		foreach(GameObject sound in GameObject.FindGameObjectsWithTag("Sound"))
		{
			// Tweens each volume to 0 over one second without stopping playback.
			iTween.AudioTo(sound,iTween.Hash("volume",0,"time",1.0f));
		}
	}
}
