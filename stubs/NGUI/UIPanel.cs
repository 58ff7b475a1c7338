// Stands in for NGUI's layout parts: UIPanel (clip area), UIScrollView, UIGrid and UICenterOnChild.
// Positions are computed in the panel's local space; nothing is drawn, and scroll moves are immediate.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public Vector2 clipOffset { get; set; }
	public Vector2 clipSoftness { get; set; }

	/// <summary>The clip area: x, y its centre, then its width and height.</summary>
	internal Rect clipRegion { get; private set; }

	public void SetRect(float x, float y, float width, float height) {
		clipRegion = new Rect(x, y, width, height);
	}
}

public class UIScrollView : MonoBehaviour {
	Vector3 mMoved;

	/// <summary>Moves the panel by the given amount; the clip area follows the content the other way.</summary>
	internal void MoveRelative(Vector3 relative) {
		transform.localPosition += relative;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = panel.clipOffset - (Vector2)relative;
		mMoved += relative;
	}

	/// <summary>Back to the rest position, undoing every move made since.</summary>
	public void ResetPosition() {
		MoveRelative(-mMoved);
	}
}

public class UIGrid : MonoBehaviour {
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public Comparison<Transform> onCustomSort;

	/// <summary>Lays the children out cell by cell, in child order or sorted by onCustomSort.</summary>
	public virtual void Reposition() {
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		if (onCustomSort != null) list = list.OrderBy(t => t, Comparer<Transform>.Create(onCustomSort)).ToList();
		int x = 0, y = 0;
		foreach (Transform t in list) {
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (maxPerLine > 0 && ++x >= maxPerLine) {
				x = 0;
				y++;
			} else if (maxPerLine <= 0) {
				x++;
			}
		}
	}
}

public class UICenterOnChild : MonoBehaviour {
	/// <summary>Moves the scroll view above so the target sits at the centre of its panel's clip area.</summary>
	public void CenterOn(Transform target) {
		UIScrollView view = null;
		for (Transform t = transform; t != null && view == null; t = t.parent) view = t.GetComponent<UIScrollView>();
		if (view == null || target == null) return;
		Vector3 p = Vector3.zero;
		for (Transform t = target; t != null && t != view.transform; t = t.parent) p = t.localPosition + Vector3.Scale(t.localScale, p);
		UIPanel panel = view.GetComponent<UIPanel>();
		Vector2 centre = panel != null ? new Vector2(panel.clipRegion.x, panel.clipRegion.y) + panel.clipOffset : Vector2.zero;
		view.MoveRelative(new Vector3(centre.x - p.x, centre.y - p.y, 0f));
	}
}
