using UnityEngine;

/// <summary>
/// ステージをクリアしたときの演出
/// </summary>
public class StageClear : MonoBehaviour
{
	/// <summary>
	/// Clip chain: IN, then STAY when the in clip ends, then OUT, then hidden. Animation events
	/// call each step.
	/// </summary>
	[SerializeField]
	Animation anim;

	/// <summary>
	/// イン演出
	/// </summary>
	readonly string IN_ANIM = "StageClearAnim";
	/// <summary>
	/// 固定演出
	/// </summary>
	readonly string STAY_ANIM = "StageClearAnimStay";
	/// <summary>
	/// アウト演出
	/// </summary>
	readonly string OUT_ANIM = "StageClearAnimOut";

	/// <summary>
	/// 演出開始
	/// </summary>
	public void OnAlertStart()
	{
		anim.enabled = true;
		gameObject.SetActive(true);
		anim.PlayQueued(IN_ANIM, QueueMode.PlayNow);
	}

	/// <summary>
	/// イン演出が終わった
	/// </summary>
	public void OnAlertInEnd()
	{
		// Holds on the stay clip until OnAlertEnd is called.
		anim.PlayQueued(STAY_ANIM, QueueMode.PlayNow);
	}

	/// <summary>
	/// 演出の終了
	/// </summary>
	public void OnAlertEnd()
	{
		anim.PlayQueued(OUT_ANIM, QueueMode.PlayNow);
	}

	/// <summary>
	/// アウト演出が終わった
	/// </summary>
	public void OnAlertOutEnd()
	{
		anim.enabled = false;
		// The object is hidden and the Animation is off until the next OnAlertStart.
		gameObject.SetActive(false);
	}
}
