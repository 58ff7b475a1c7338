using System;
using UnityEngine;
using Framework;

public class UIButtonSound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		Custom,
	}

	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;

	[Range(0f, 1f)]
	public float volume = 1f;

	[Range(0f, 2f)]
	public float pitch = 1f;

	#region member
	private bool mIsOver = false;
	#endregion

	#region property

	/// <summary>
	/// Whether the button sound will be played.
	/// </summary>
	private bool canPlay
	{
		get
		{
			// A disabled component or disabled button plays nothing. Without a UIButton, sound is
			// always allowed.
			if (!enabled) return false;

			var btn = GetComponent<UIButton>();
			return btn == null || btn.isEnabled;
		}
	}

	#endregion

	#region UI
	/// <summary>
	/// Hover
	/// </summary>
	void OnHover(bool isOver)
	{
		if (trigger == Trigger.OnMouseOver)
		{
			// Repeated hover events with the same state are dropped, so the sound plays once per
			// entry.
			if (mIsOver == isOver) return;
			mIsOver = isOver;
		}
		
		if (canPlay && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)))
		{
            Core.Instance.Audio.PlaySe(audioClip);
		}
	}

	/// <summary>
	/// Press / Release
	/// </summary>
	void OnPress(bool isPressed)
	{
		if (trigger == Trigger.OnPress)
		{
			// For the OnPress trigger, mIsOver holds the pressed state, so a repeated press event
			// plays no second sound.
			if (mIsOver == isPressed) return;
			mIsOver = isPressed;
		}

		if (canPlay && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
		{
            Core.Instance.Audio.PlaySe( audioClip );
        }
	}

	/// <summary>
	/// Select
	/// </summary>
	void OnClick()
	{
		if (canPlay && trigger == Trigger.OnClick)
		{
            Core.Instance.Audio.PlaySe( audioClip );
        }
	}
    
    /// <summary>
    /// Response to a control starting or ending possession of the current selection
    /// </summary>
    private void OnSelect(bool isSelected)
	{
		if (canPlay)
		{
			// Deselecting always counts as hover-out. Selecting counts as hover-in only with a
			// controller, where selection stands in for the pointer.
			if (!isSelected || (UICamera.currentScheme == UICamera.ControlScheme.Controller))
				OnHover(isSelected);
		}
	}

	/// <summary>
	/// スクリプト 呼び出し
	/// </summary>
	public void Play()
	{
        // Ignores trigger and canPlay.
        Core.Instance.Audio.PlaySe(audioClip);
    }

	#endregion
}
