/*
 * Routes game audio requests to four child players created in Awake: looping background music,
 * overlapping sound effects, jingles and a looping effect. Each name-based Play call loads its
 * clip once from Resources under a folder for that kind, caches it in that kind's public
 * dictionary, and then hands it to the clip overload. The players queue clips and start them on
 * their next Update, so sound begins one frame after the call. Effects, jingles and the looping
 * effect share one volume, and music has its own.
 */
using UnityEngine;
using System.Collections.Generic;

using Framework;

public class AudioManager : MonoBehaviour {

	private BgmPlayer bgmPlayer;
	private SePlayer sePlayer;
	private JinglePlayer jinglePlayer;
	private LoopSePlayer loopSePlayer;

	/// <summary>
	/// A failed load is also cached, as null, so a missing name is not loaded again on later calls.
	/// </summary>
	public Dictionary<string, AudioClip> audioClipListBgm = new Dictionary<string, AudioClip>();
	public Dictionary<string, AudioClip> audioClipListSe = new Dictionary<string, AudioClip>();
	public Dictionary<string, AudioClip> audioClipListJingle = new Dictionary<string, AudioClip>();
	public Dictionary<string, AudioClip> audioClipListLoopSe = new Dictionary<string, AudioClip>();

	public float VolumeBgm
	{
		get { return bgmPlayer.Volume; }
		set { bgmPlayer.Volume = value; }
	}
	
	public float VolumeSe
	{
		get { return sePlayer.Volume; }
		// Setting the effect volume to 0.8 sets all three non-music players, and each of them
		// drives its audio source at 0.4.
		set { sePlayer.Volume = value; jinglePlayer.Volume = value; loopSePlayer.Volume = value; }
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		// The players must exist before any Volume or Play call, so those calls depend on Awake
		// having run first.
		bgmPlayer = gameObject.AddNewGameObject<BgmPlayer>("Bgm");
		sePlayer = gameObject.AddNewGameObject<SePlayer>("Se");
		jinglePlayer = gameObject.AddNewGameObject<JinglePlayer>("Jingle");
		loopSePlayer = gameObject.AddNewGameObject<LoopSePlayer>("loopSe");
	}

	void Start() {
	}

	void Update() {
	}

	///------------------------
	/// Bgm
	///------------------------

	public void PlayBgm(string name) {
		if(!audioClipListBgm.ContainsKey(name)) {
			audioClipListBgm[name] = Resources.Load("Sounds/Bgm/" + name) as AudioClip;
		}
		PlayBgm(audioClipListBgm[name]);
	}

	public void PlayBgm(AudioClip clip) {
		bgmPlayer.Play(clip);
	}

	public void StopBgm() {
		bgmPlayer.Stop();
	}

	public void SetBgmVolume(float volume) {
		bgmPlayer.Volume = volume;
	}

	///------------------------
	/// Se
	///------------------------

	public void PlaySe(string name) {
		if(!audioClipListSe.ContainsKey(name)) {
			audioClipListSe[name] = Resources.Load("Sounds/Se/" + name) as AudioClip;
		}
		PlaySe(audioClipListSe[name]);
	}
	
	public void PlaySe(AudioClip clip) {
		sePlayer.Play(clip);
	}
	
	public void StopSe() {
		sePlayer.Stop();
	}
	
	public void SetSeVolume(float volume) {
		sePlayer.Volume = volume;
		jinglePlayer.Volume = volume;
		loopSePlayer.Volume = volume;
	}

	///------------------------
	/// Jingle
	///------------------------

	public void Playjingle(string name) {
		if(!audioClipListJingle.ContainsKey(name)) {
			audioClipListJingle[name] = Resources.Load("Sounds/Jingle/" + name) as AudioClip;
		}
		Playjingle(audioClipListJingle[name]);
	}
	
	public void Playjingle(AudioClip clip) {
		jinglePlayer.Play(clip);
	}
	
	public void Stopjingle() {
		jinglePlayer.Stop();
	}

	///------------------------
	/// LoopSe
	///------------------------

	public void PlayLoopSe(string name) {
		if(!audioClipListLoopSe.ContainsKey(name)) {
			// Looping effects load from the same Sounds/Se folder as one-shot effects but keep a
			// separate cache.
			audioClipListLoopSe[name] = Resources.Load("Sounds/Se/" + name) as AudioClip;
		}
		PlayLoopSe(audioClipListLoopSe[name]);
	}
	
	public void PlayLoopSe(AudioClip clip) {
		loopSePlayer.Play(clip);
	}
	
	public void StopLoopSe() {
		loopSePlayer.Stop();
	}

}
