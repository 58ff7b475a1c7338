// Stands in for NGUI's NGUITools: adding a new or instantiated child under a parent object.
using UnityEngine;

public static class NGUITools {
	public static GameObject AddChild(GameObject parent) {
		GameObject go = new GameObject();
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>A copy of the prefab under the parent, keeping the prefab's local position and scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null) {
			Transform t = go.transform;
			Vector3 position = t.localPosition, scale = t.localScale;
			t.parent = parent.transform;
			t.localPosition = position;
			t.localScale = scale;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component {
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}
}
