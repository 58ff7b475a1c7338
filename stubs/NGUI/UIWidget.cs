// Stands in for NGUI's widgets: UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, UIAtlas and the
// animation helpers AnimatedAlpha and AnimatedColor. Widgets keep what is set; there is no art or font,
// so nothing is drawn.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	int mWidth = 100;
	int mHeight = 100;

	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get; set; }
	public Pivot pivot { get; set; } = Pivot.Center;
	public Color color { get; set; } = Color.white;

	public float alpha {
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public void SetDimensions(int w, int h) {
		mWidth = w;
		mHeight = h;
	}

	/// <summary>A widget has no art here, so its size stays as it is.</summary>
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget {
	public enum Effect { None, Shadow, Outline }

	public string text { get; set; } = "";
	public int fontSize { get; set; } = 16;
	public Effect effectStyle { get; set; }
	public Color effectColor { get; set; } = Color.black;
	public bool supportEncoding { get; set; } = true;

	/// <summary>Sizes the label to its text: with no font here every character is fontSize square.</summary>
	public void AssumeNaturalSize() {
		string shown = supportEncoding ? Regex.Replace(text ?? "", @"\[([0-9a-fA-F]{6}|-)\]", "") : text ?? "";
		string[] lines = shown.Split('\n');
		int longest = 0;
		foreach (string line in lines) longest = Math.Max(longest, line.Length);
		SetDimensions(longest * fontSize, lines.Length * fontSize);
	}
}

public class UIBasicSprite : UIWidget {
	float mFill = 1f;

	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite {
	public string spriteName { get; set; }
	public UIAtlas atlas { get; set; }
}

public class UITexture : UIBasicSprite {
	public Texture mainTexture { get; set; }
	public Material material { get; set; }
	public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
}

public class UIAtlas : MonoBehaviour { }

/// <summary>Set by animation clips; passes its alpha to the widget on the same object.</summary>
public class AnimatedAlpha : MonoBehaviour {
	public float alpha = 1f;

	void LateUpdate() {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = alpha;
	}
}

/// <summary>Set by animation clips; passes its colour to the widget on the same object.</summary>
public class AnimatedColor : MonoBehaviour {
	public Color color = Color.white;

	void LateUpdate() {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = color;
	}
}
