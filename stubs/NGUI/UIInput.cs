// Stands in for NGUI's input and value controls: UIInput (its value shown on its label, Return submits), UIProgressBar,
// UISlider and UIPopupList. They keep what is set.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour {
	public enum InputType { Standard }
	public enum KeyboardType { Default }
	public enum OnReturnKey { Default, Submit }

	public UILabel label;
	public InputType inputType;
	public KeyboardType keyboardType;
	public OnReturnKey onReturnKey;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	string mValue = "";

	public string value {
		get { return mValue; }
		set {
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}

	public bool isSelected { get; set; }

	/// <summary>Return pressed while selected submits, when onReturnKey says so: onSubmit runs.</summary>
	void Update() {
		if (isSelected && onReturnKey == OnReturnKey.Submit && Input.GetKeyDown(KeyCode.Return)) EventDelegate.Execute(onSubmit);
	}
}

public class UIProgressBar : MonoBehaviour {
	public UIWidget backgroundWidget;
	public UIWidget foregroundWidget;

	float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UIPopupList : MonoBehaviour {
	public List<string> items = new List<string>();

	public string value { get; set; }
}
