// Stands in for iTween: ScaleTo (local scale) and MoveTo (world position) to the "x"/"y"/"z" given,
// over "time" seconds (unscaled with "ignoretimescale"), eased by "easetype", then "oncomplete" sent to
// "oncompletetarget" (or the target). The tween runs as a component on the target.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad }

	static readonly List<iTween> running = new List<iTween>();

	Hashtable args;
	bool scale;
	bool started, done;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	static void Launch(GameObject target, Hashtable args, bool scale) {
		// A new tween replaces one of the same kind still running on the target.
		foreach (iTween old in running.ToArray()) {
			if (old.gameObject == target && old.scale == scale) old.Finish();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		running.Add(tween);
	}

	void Update() {
		if (done) return;
		if (!started) {
			started = true;
			from = scale ? transform.localScale : transform.position;
			to = new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
			time = Arg("time", 1f);
		}
		elapsed += args["ignoretimescale"] is bool unscaled && unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Vector3 value = Vector3.Lerp(from, to, Ease(args["easetype"] is EaseType e ? e : EaseType.easeInOutQuad, t));
		if (scale) transform.localScale = value;
		else transform.position = value;
		if (t < 1f) return;
		Finish();
		if (args["oncomplete"] is string method) {
			GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
			receiver.SendMessage(method, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	float Arg(string key, float otherwise) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;
	}

	static float Ease(EaseType type, float t) {
		switch (type) {
		case EaseType.easeInQuad: return t * t;
		case EaseType.easeOutQuad: return t * (2f - t);
		default: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		}
	}

	void Finish() {
		done = true;
		running.Remove(this);
		Destroy(this);
	}
}
