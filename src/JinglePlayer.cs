/*
 * Queues jingle clips, and on the next Update plays every queued clip with PlayOneShot, so they
 * overlap on one half-volume source.
 */
using UnityEngine;
using System.Collections.Generic;

public class JinglePlayer : MonoBehaviour {
	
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
		clips.Add(clip);
	}

	public void Stop() {
		// Stopping the source also cuts one-shot clips that are already playing on it.
		currentSource.Stop();
	}
}
