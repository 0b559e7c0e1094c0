/*
 * Plays music and sound effects through two AudioSources. bgmPlay takes the clip and its loop flag
 * from the same index, so bgmtrack and bgmloopf must line up. An index outside either array throws
 * IndexOutOfRangeException.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioSource bgmSource;
	public AudioSource seSource; 

	public AudioClip[] bgmtrack = new AudioClip[2];
	public AudioClip[] setrack = new AudioClip[7];
	public bool[] bgmloopf = new bool [2];

	void Start () {
	}

	public void bgmPlay(int track, float vol) {
		bgmSource.clip = bgmtrack[track];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf[track];
		bgmSource.Play ();
	}

	public void bgmVolC(float vol) {
		bgmSource.volume = vol;
	}
		
	public void bgmStop() {
		bgmSource.Stop ();
	}
		
	public bool bgmCheck() {
		return bgmSource.isPlaying;
	}
		
	public void sePlay(int track, float vol) {
		// PlayOneShot lets effects overlap instead of cutting each other off.
		seSource.PlayOneShot(setrack[track], vol);
	}
}
