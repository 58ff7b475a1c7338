// Stands in for NGUI's tweens: UITweener and the two the game uses, TweenScale (the transform's local
// scale) and TweenColor (the widget's colour). They run while enabled, driven by Time.deltaTime.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;

	float mFactor;
	float mDirection = 1f;

	void Update() {
		mFactor += mDirection * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Once && mFactor >= 1f) {
			OnUpdate(1f);
			enabled = false;
			return;
		}
		if (style == Style.Loop && mFactor > 1f) mFactor -= Mathf.FloorToInt(mFactor);
		if (style == Style.PingPong) {
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1f; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1f; }
		}
		OnUpdate(mFactor);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) {
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenColor : UITweener {
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, factor);
	}
}
