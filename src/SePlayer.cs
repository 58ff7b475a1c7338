/*
 * Queues effect clips and plays each one with PlayOneShot on the next Update, so several can sound
 * at once. Volume is halved on the source.
 */
using UnityEngine;
using System.Collections.Generic;

public class SePlayer : MonoBehaviour {
	
	public AudioSource currentSource;
	private List<AudioClip> clips;
	private float _volume;
	
	public float Volume
	{
		get { return _volume; }
		set { _volume = value; currentSource.volume = value * 0.5f; }
	}
	
	void Awake () {
		currentSource = gameObject.AddComponent<AudioSource>();
		clips = new List<AudioClip>();
		Volume = 1.0f;
	}
	
	void Update () {
		foreach(AudioClip clip in clips) {
			currentSource.PlayOneShot(clip);
		}
		clips.Clear();
	}
	
	public void Play(AudioClip clip) {
		// The same clip queued twice in one frame plays twice.
		clips.Add(clip);
	}
	
	public void Stop() {
		currentSource.Stop();
	}
}
