/*
 * Base for the game's dialogs, with two ways to open and close. Init and OnClose scale
 * dialogBaseObj in or out over 0.5 s with iTween, ignoring time scale. InitNotOpen and
 * CloseNotOpen switch the GameObject on or off at once. An action set with SetOnCompAction runs
 * once when a tweened close completes.
 */
using System;
using UnityEngine;

/// <summary>
/// ダイアログベース
/// </summary>
public class DialogBase : MonoBehaviour {
	public GameObject dialogBaseObj;
	public bool IsOpen { get; protected set; }
	private Action onCompAct;
	public bool IsFirstOpen { get; protected set; }

	void Start () {
		IsFirstOpen = false;
	}

	public virtual void Init()
	{
		gameObject.SetActive(true);
		Open ();
		IsOpen = true;
		InterstitialAdManager.Instance.OnDispBanner();
	}

	/// <summary>
	/// The first open of this instance shows an interstitial only if the ad manager has
	/// initialised. Otherwise IsFirstOpen stays false, so a later open tries again.
	/// </summary>
	public virtual void InitNotOpen()
	{
		if(!IsOpen)
		{
			gameObject.SetActive(true);
			if(!IsFirstOpen)
			{
				if(InterstitialAdManager.Instance.isAdInit)
				{
					InterstitialAdManager.Instance.OnDispInterstitial();
					IsFirstOpen = true;
				}
			}
		}
		IsOpen = true;
	}

	public virtual void OnClose()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
		Close();
	}

	public virtual void CloseNotOpen()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
		gameObject.SetActive(false);
		IsOpen = false;
	}

	public virtual void SetOnCompAction(Action onComp)
	{
		onCompAct = null;
		onCompAct = onComp;
	}

	private void Open() {
		iTween.ScaleTo (dialogBaseObj, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "ignoretimescale", true));
	}
	
	private void Close() {
		// The oncomplete message calls CompleteClose on this object. The object is deactivated
		// only then, so the close tween can finish playing.
		iTween.ScaleTo (dialogBaseObj, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "ignoretimescale", true, "oncomplete", "CompleteClose", "oncompletetarget", gameObject));
	}
	
	public void CompleteClose()
	{
		if(onCompAct != null)
		{
			onCompAct();
			// Cleared after it runs, so each SetOnCompAction call fires at most once.
			onCompAct = null;
		}
		IsOpen = false;
		gameObject.SetActive(false);
	}
}
