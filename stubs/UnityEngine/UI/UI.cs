// Stands in for Unity's uGUI (UnityEngine.UI) Text and Dropdown, and the UnityEvent/UnityAction of
// UnityEngine.Events they use; only the debug scene script IAPTest calls them. They keep what is set.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI {

public class Text : MonoBehaviour {
	public virtual string text { get; set; } = "";
}

public class Dropdown : MonoBehaviour {
	public class OptionData {
		public string text { get; set; }
		public OptionData(string text) { this.text = text; }
	}

	public class DropdownEvent : UnityEvent<int> { }

	public Text captionText;
	int mValue;

	public List<OptionData> options { get; set; } = new List<OptionData>();
	public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

	/// <summary>The chosen option's index; choosing another shows it and tells the listeners.</summary>
	public int value {
		get { return mValue; }
		set {
			if (mValue == value) return;
			mValue = value;
			RefreshShownValue();
			onValueChanged.Invoke(value);
		}
	}

	/// <summary>Shows the chosen option's text on the caption.</summary>
	public void RefreshShownValue() {
		if (captionText != null) captionText.text = mValue >= 0 && mValue < options.Count ? options[mValue].text : "";
	}
}

}

namespace UnityEngine.Events {

public delegate void UnityAction<T0>(T0 arg0);

public class UnityEvent<T0> {
	readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

	public void AddListener(UnityAction<T0> call) { calls.Add(call); }

	public void Invoke(T0 arg0) {
		foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
	}
}

}
