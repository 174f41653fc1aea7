/*
 * Shows one light from gos at a time with a sound, hiding all children at Start.
 */
using UnityEngine;

public class Semaphore : MonoBehaviour {
	public GameObject[] gos;
	public AudioClip audioClip;
	public AudioClip audioClip1;

	void Start () {
		foreach (Transform child in transform){
			child.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Index 1 shows gos[0] with audioClip; 0 plays audioClip1, leaving lights; negative does
	/// nothing.
	/// </summary>
	public void ShowColor(int index){
		if(index>0){
			if(this.audio.clip !=audioClip){
				this.audio.clip = audioClip;
			}
			this.audio.Play();
			for(int i=0;i<gos.Length;i++){
				if(i==index-1){
					gos[i].SetActive(true);
				}else{
					gos[i].SetActive(false);
				}
			}
		}else if(index ==0){
			this.audio.clip =audioClip1;
			this.audio.Play();
		}

	}
}
