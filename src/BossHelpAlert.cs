/*
 * Runs an alert through in, stay and out clips: OnAlertStart enables and shows it with the in
 * clip, OnAlertInEnd and OnAlertEnd switch at once to the stay and out clips, and OnAlertOutEnd
 * hides it.
 */
using UnityEngine;

public class BossHelpAlert : MonoBehaviour
{
	[SerializeField]
	private Animation anim;
	[SerializeField]
	private AnimatedAlpha alpha;

	private readonly string IN_ANIM = "BossHelpAlertIn";
	private readonly string STAY_ANIM = "BossHelpAlertStay";
	private readonly string OUT_ANIM = "BossHelpAlertOut";

	public void OnAlertStart()
	{
		anim.enabled = true;
		gameObject.SetActive(true);
		anim.PlayQueued(IN_ANIM, QueueMode.PlayNow);
	}

	// 登場アニメーション終わり
	public void OnAlertInEnd()
	{
		// 出しっぱなしアニメーションに
		anim.PlayQueued(STAY_ANIM, QueueMode.PlayNow);
	}

	/// <summary>
	/// 最後のアニメーションの最後のフレームにイベント呼び出し
	/// </summary>
	public void OnAlertEnd()
	{
		anim.PlayQueued(OUT_ANIM, QueueMode.PlayNow);
	}


	/// <summary>
	/// 最後のアニメーションが終わった直後に呼び出し
	/// </summary>
	public void OnAlertOutEnd()
	{
		// Full alpha is restored before hiding so the next show does not inherit the value the
		// clips left.
		alpha.alpha = 1;
		anim.enabled = false;
		gameObject.SetActive(false);
	}
}
