/*
 * Handles the cooking icon's animation events in one of two modes chosen by the SetEvent overload:
 * coin mode spawns a money particle, fever-drop mode runs the drop callback after the end action.
 */
using UnityEngine;
using System;

public class CookingIconAnimCtrl : MonoBehaviour
{
	Action action;
	Action drop;
	decimal money;
	bool isFeverDrop;

	public CoinManager coinManager;
	[SerializeField]
	private AnimatedAlpha animAlpha;
	[SerializeField]
	private GameObject particleParent;

	public void SetEvent(Action action, decimal money)
	{
		this.action = action;
		this.money = money;
		isFeverDrop = false;
	}

	public void SetEvent(Action action, Action drop)
	{
		this.action = action;
		this.drop = drop;
		isFeverDrop = true;
	}

	public void OnPlayMoneyParticle()
	{
		if(isFeverDrop == false)
			coinManager.CreateMoneyParticle(money, Vector3.zero, null);
	}

	// アニメーションイベントで呼び出す
	public void OnAnimEnd()
	{
		//アニメを切る
		GetComponent<Animation>().enabled = false;
		// action must have been set by SetEvent before the clip reaches this event.
		action();
		animAlpha.alpha = 1f;
		if(isFeverDrop == true)
		{
			drop();
		}
	}
}
