/*
 * Loads the first scene named in Core's settings in release builds, or the debug scene in debug
 * builds.
 */
using UnityEngine;

namespace Framework {
	public class AppInvoke : MonoBehaviour {
		void Start () {
		    if (!Debug.isDebugBuild) {
				// リリース
				Application.LoadLevel(Core.Instance.appSettings.firstSceneName);
		    } else {
				// デバック
				Application.LoadLevel(Core.Instance.appSettings.debugSceneName);
		    }
		}
	}
}
