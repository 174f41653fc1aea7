/*
 * Plays an engine start clip, then a looping engine sound whose pitch follows the car's revs, but
 * only in scenes whose name contains "Map". Start creates two AudioSources, reads the sound
 * setting and schedules the loop. Update then mutes or unmutes both sources each frame and, once
 * the start clip plus the delay has passed, maps getRealTurProc to pitch.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(CarController))]
public class CarAudio : MonoBehaviour {

	private const float ENGINE_DELAY= 0.7f;
	bool initDone;
	float startTime;
	public bool playSound=true;
	public AudioClip startSound;
	public AudioClip engineSound;
	AudioSource engineStartSource;
	AudioSource engineSource;

	
	// Use this for initialization
	public void Start () {
		if(Application.loadedLevelName.Contains("Map")){
			initDone=true;
			playSound = DataStorage.getInstance().IsSoundActive;
			setupSources();
			playStart();
		}
	}

	void setupSources() {
		//create source for the engine
		engineSource = gameObject.AddComponent<AudioSource>();
		engineSource.loop=true;
		engineStartSource = gameObject.AddComponent<AudioSource>();
		
		engineSource.playOnAwake = false;
		engineStartSource.playOnAwake = false;
		engineSource.dopplerLevel = 0;
		
		engineStartSource.clip = startSound;
		engineSource.clip = engineSound;
	}

	// Update is called once per frame
	void Update () {
		if(initDone){

			if(playSound){
				engineStartSource.volume=1;
				engineSource.volume=1;
			}else{
				engineStartSource.volume=0;
				engineSource.volume=0;
			}


			// The pitch stays untouched until the loop has begun.
			if(Time.unscaledTime-startTime>startSound.length+ENGINE_DELAY){
				float realTurProc = gameObject.GetComponent<CarController>().getRealTurProc();
				if(realTurProc>148){
					realTurProc=148;
				}
				// Example: 148 becomes (148-25/3)*100/148 ≈ 94.4, giving a pitch of about 2.89,
				// while 0 gives a pitch of about 0.89.
				realTurProc -= 25f/3f;
				realTurProc *= 100/148f;


				engineSource.pitch= realTurProc*2/100 +1;
			}

		}
		if(Input.GetKeyUp(KeyCode.P) && initDone){
			playStart();
		}

	}

	void playStart(){

		engineStartSource.Play();

		Debug.Log("Playing start");
		
		// The delay is counted in samples at 44100 Hz: the loop starts after the start clip.
		engineSource.Play((ulong)((startSound.length+ENGINE_DELAY)*44100));
		// Resetting startTime holds the pitch again until the new loop starts.
		startTime = Time.unscaledTime;
	}
}
