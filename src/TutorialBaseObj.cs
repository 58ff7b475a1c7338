using UnityEngine;
using System;

public class TutorialBaseObj : MonoBehaviour
{
	public GameObject dialogBaseObj;

	private Action onCompAct;

	/// <summary>
	/// 初期化
	/// </summary>
	public virtual void Initialize()
	{
	}

	/// <summary>
	/// 閉じる時
	/// </summary>
	public void OnHide()
	{
		// ignoretimescale lets the dialog animate while the game is paused; CompleteClose runs
		// when the scale-down finishes.
		iTween.ScaleTo ( dialogBaseObj, iTween.Hash ( "x", 0, "y", 0, "time", 0.5f, "ignoretimescale", true, "oncomplete", "CompleteClose","oncompletetarget", gameObject ) );
	}

	/// <summary>
	/// 閉じた後処理
	/// </summary>
	public void CompleteClose()
	{
		gameObject.SetActive( false );
		// Resumes the game that the tutorial paused, unless a newer tutorial page is open.
		if( !TutorialManager.Instance.isTutorialOpen ) {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// 開く時
	/// </summary>
	public void OnDisp()
	{
		gameObject.SetActive( true );
		iTween.ScaleTo ( dialogBaseObj, iTween.Hash ( "x", 1, "y", 1, "time", 0.5f, "ignoretimescale", true ) );
	}
}
