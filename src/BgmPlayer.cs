/*
 * Plays one looping music clip at half the set volume. Play only stores the clip, and the next
 * Update starts it, replacing any track already playing.
 */
using UnityEngine;

public class BgmPlayer : MonoBehaviour {
	
	public AudioSource currentSource;
	public AudioClip currnetClip;
	private float _volume;

	public float Volume
	{
		get { return _volume; }
		set { _volume = value; currentSource.volume = value * 0.5f; }
	}
	
	void Awake () {
		currentSource = gameObject.AddComponent<AudioSource>();
		currentSource.loop = true;
		Volume = 1.0f;
	}

	void Update () {
		if(currnetClip != null) {
			currentSource.clip = currnetClip;
			currentSource.loop = true;
			currentSource.Play();
			currnetClip = null;
		}
	}

	public void Play(AudioClip clip) {
		// If Play is called twice in one frame, only the last clip starts.
		currnetClip = clip;
	}

	public void Stop() {
		currentSource.Stop();
	}
}
