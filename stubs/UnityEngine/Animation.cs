// Stand-in for Unity's legacy Animation component: clips of a set length with their AnimationEvents,
// played, queued and wrapped over scaled time. Clips carry no curves here (the art is not rebuilt), so
// playing a clip means its time running and its events being sent to the object's scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

/// <summary>
/// Clip events are kept sorted by time, and each Update fires those after the state's last time and
/// at or before its new one. A looping state that passes the end also fires the events wrapped into
/// the next cycle.
/// </summary>
public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

public sealed class AnimationEvent {
	public string functionName;
	public float time;
	public string stringParameter;
	public float floatParameter;
	public int intParameter;
	public Object objectReferenceParameter;

	internal object ParameterFor(Type type) {
		if (type == typeof(string)) return stringParameter;
		if (type == typeof(float)) return floatParameter;
		if (type == typeof(int)) return intParameter;
		return objectReferenceParameter;
	}
}

public sealed class AnimationClip : Object {
	internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
	public float length { get; set; }
	public WrapMode wrapMode { get; set; }
	public void AddEvent(AnimationEvent evt) { events.Add(evt); events.Sort((a, b) => a.time.CompareTo(b.time)); }
}

public sealed class AnimationState {
	internal AnimationClip clip;
	internal bool playing;
	float _time;
	internal float lastTime;
	public string name { get; set; }
	public float time { get { return _time; } set { _time = value; lastTime = value; } }
	public float length { get { return clip.length; } }
	public float speed { get; set; } = 1f;
	public WrapMode wrapMode { get; set; }
	internal void Advance(float dt) { _time += dt * speed; }
}

public sealed class Animation : Behaviour, IEnumerable {
	readonly List<AnimationState> states = new List<AnimationState>();
	readonly Queue<string> queued = new Queue<string>();

	public AnimationClip clip { get; set; }
	public bool playAutomatically { get; set; } = true;
	public WrapMode wrapMode { get; set; }

	public void AddClip(AnimationClip clip, string newName) {
		states.RemoveAll(s => s.name == newName);
		states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
		if (this.clip == null) this.clip = clip;
	}

	public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
	public AnimationClip GetClip(string name) { return this[name]?.clip; }
	public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

	public bool isPlaying { get { return states.Exists(s => s.playing); } }
	public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

	public bool Play() { AnimationState s = states.Find(x => x.clip == clip); return s != null && Play(s.name); }
	public bool Play(string animation) {
		AnimationState s = this[animation];
		if (s == null) return false;
		Stop();
		s.time = 0;
		s.lastTime = -1f;
		s.playing = true;
		return true;
	}

	public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
	public AnimationState PlayQueued(string animation, QueueMode queue) {
		if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
		else queued.Enqueue(animation);
		return this[animation];
	}

	public void Stop() {
		queued.Clear();
		foreach (AnimationState s in states) { s.playing = false; s.time = 0; }
	}

	/// <summary>Applies the current time; with no curves there is nothing to write.</summary>
	public void Sample() { }

	void OnEnable() { if (playAutomatically && !isPlaying) Play(); }
	void OnDisable() { Stop(); }

	void Update() {
		foreach (AnimationState s in states.ToArray()) {
			if (!s.playing) continue;
			float from = s.lastTime;
			s.Advance(Time.deltaTime);
			float to = s.time;
			bool loop = s.wrapMode == WrapMode.Loop && s.length > 0;
			foreach (AnimationEvent e in s.clip.events.ToArray()) {
				if (e.time > from && e.time <= to) Fire(e);
				if (loop && to >= s.length && e.time + s.length > from && e.time + s.length <= to) Fire(e);
			}
			if (!s.playing) continue;
			// PingPong ends here like Once, unlike Unity, where it plays back and forth.
			if (to >= s.length) {
				if (loop) s.time = to % s.length;
				else if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
				else {
					s.playing = false;
					s.time = 0;
					if (queued.Count > 0) Play(queued.Dequeue());
				}
			} else {
				s.lastTime = to;
			}
		}
	}

	void Fire(AnimationEvent e) {
		// A missing receiver is ignored here; Unity reports an error for it.
		if (!destroyed && gameObject.activeInHierarchy) gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
	}
}

}
