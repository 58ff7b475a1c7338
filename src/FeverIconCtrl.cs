/*
 * An icon removed once a counter reaches its threshold. SetInit stores the threshold, money amount
 * and sprite. DestCheck then hides the icon, plays the money particle and passes the amount to the
 * callback from SetAction.
 */
using UnityEngine;
using System;

public class FeverIconCtrl : MonoBehaviour
{
	public int destNum;
	public bool isDest;
	
	public UISprite icon;

	public MoneyParticleScript moneyParticle;

	decimal money;
	
	private Action<decimal> onDestAct;
	
	public void SetInit( int destNum, int id ,decimal money )
	{
		this.money = money;
		this.destNum = destNum;
		isDest = false;
		icon.gameObject.SetActive(true);
		// Sprite name is the iconRid column for id with "_00" appended.
		icon.spriteName = Framework.Core.Instance.App.cuisineDb.getStr( id , (int)MST_CUISINE_DATA.COLUMN.iconRid ) + "_00";
		moneyParticle.SetMaterial(money);
	}

	public void SetAction( Action<decimal> act )
	{
		onDestAct = null;
		onDestAct = act;
	}

	public void DestCheck( int num )
	{
		// isDest makes this fire once per SetInit, even if DestCheck keeps getting larger numbers.
		if( destNum <= num && !isDest )
		{
			icon.gameObject.SetActive( false );
			isDest = true;
			moneyParticle.OnActive();
			if( onDestAct != null )
				onDestAct( money );
		}
	}
}
