// Stands in for NGUI's buttons and click wiring: UIButtonColor (state, default colour), UIButton
// (enabled state, state sprites, onClick), EventDelegate (a target method by name or a callback) and
// UICamera's control scheme.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIButtonColor : MonoBehaviour {
	public enum State { Normal, Hover, Pressed, Disabled }

	State mState;
	Color mDefaultColor;
	bool mHasDefault;

	public virtual State state { get { return mState; } set { mState = value; } }

	/// <summary>The colour of the widget on the same object when first asked, unless set.</summary>
	public Color defaultColor {
		get {
			if (!mHasDefault) {
				UIWidget w = GetComponent<UIWidget>();
				mDefaultColor = w != null ? w.color : Color.white;
				mHasDefault = true;
			}
			return mDefaultColor;
		}
		set { mDefaultColor = value; mHasDefault = true; }
	}
}

public class UIButton : UIButtonColor {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	string mNormalSprite;
	bool mIsEnabled = true;

	/// <summary>False while the component itself is disabled, as a disabled button takes no clicks.</summary>
	public virtual bool isEnabled {
		get { return enabled && mIsEnabled; }
		set {
			if (mIsEnabled == value) return;
			mIsEnabled = value;
			state = value ? State.Normal : State.Disabled;
		}
	}

	/// <summary>The sprite's name when first asked, unless set.</summary>
	public string normalSprite {
		get {
			if (mNormalSprite == null) {
				UISprite sprite = GetComponent<UISprite>();
				if (sprite != null) mNormalSprite = sprite.spriteName;
			}
			return mNormalSprite;
		}
		set {
			mNormalSprite = value;
			if (state == State.Normal) ShowStateSprite();
		}
	}

	public override State state {
		get { return base.state; }
		set { base.state = value; ShowStateSprite(); }
	}

	/// <summary>The player's tap: runs onClick while the button is enabled. False when refused.</summary>
	public bool Click() {
		if (!isEnabled) return false;
		EventDelegate.Execute(onClick);
		return true;
	}

	void ShowStateSprite() {
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null) return;
		string name = null;
		if (state == State.Hover) name = hoverSprite;
		else if (state == State.Pressed) name = pressedSprite;
		else if (state == State.Disabled) name = disabledSprite;
		if (string.IsNullOrEmpty(name)) name = normalSprite;
		if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
	}
}

/// <summary>A call set in the scene: a method of a target script (by name, any visibility, with the
/// given parameters if any) or a callback.</summary>
[Serializable]
public class EventDelegate {
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	/// <summary>Runs the call; false when there is nothing to run.</summary>
	public bool Execute() {
		if (mCallback != null) {
			mCallback();
			return true;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		int count = parameters == null ? 0 : parameters.Length;
		for (Type t = target.GetType(); t != null; t = t.BaseType) {
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (m.Name != methodName || m.GetParameters().Length != count) continue;
				try {
					m.Invoke(target, parameters);
				} catch (TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return true;
			}
		}
		return false;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) {
			if (del != null) del.Execute();
		}
	}
}

public class UICamera : MonoBehaviour {
	public enum ControlScheme { Mouse, Touch, Controller }

	/// <summary>The player taps, so the scheme is touch unless set.</summary>
	public static ControlScheme currentScheme { get; set; } = ControlScheme.Touch;
}
