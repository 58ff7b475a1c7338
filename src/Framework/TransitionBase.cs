using UnityEngine;
using System.Collections;

namespace Framework {

/// <summary>
/// Screen cover for scene changes: Core runs transitionClose before a scene change and
/// transitionOpen after it.
/// </summary>
public class TransitionBase : MonoBehaviour {

	/// <summary>
	/// How far the screen is covered, from 0 (open) to 1 (closed).
	/// </summary>
	public float cover { get; private set; }

	public IEnumerator transitionClose(float interval) {
		return Fade(0f, 1f, interval);
	}

	public IEnumerator transitionOpen(float interval) {
		return Fade(1f, 0f, interval);
	}

	private IEnumerator Fade(float from, float to, float interval) {
		// Unscaled time, so a scene change also ends while the game is paused.
		for(float t = 0; t < interval; t += Time.unscaledDeltaTime) {
			cover = Mathf.Lerp(from, to, t / interval);
			yield return null;
		}
		cover = to;
	}
}

}
