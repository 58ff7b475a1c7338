/*
 * Shows a passive skill's effect values and lets the player dismantle it. Init fills the labels
 * from skillDataList[id], enables the button from canDismantl and keeps a callback.
 * OnPushDismantle adds the NP, takes the coin cost, calls Dismantling and runs the callback. It
 * then refreshes the counters and saves the store and main data before closing.
 */
using System;
using UnityEngine;

public class PassiveSkillDialog : DialogBase {
	public UISprite nameLabel;
	public UISprite iconSprite;
	public UILabel lvLabel;	
	public UILabel detailLabel_1;	
	public UILabel detailLabel_2;
	public UILabel nextDetail_1;
	public UILabel nextDetail_2;
	public UILabel detailLabel;
	public UILabel getNPLabel;	// 獲得ＮＰ
	public UILabel needNyanLabel;	// 消費ニャン
	public UIButton button;
	private int mId;
	/// <summary>
	/// Supplied through Init and run after dismantling; a null action throws in OnPushDismantle.
	/// </summary>
	private Action dismantlAct;
	
	void Start () {
	}
	
	public void Init(int id, Action action){
		base.Init();
		mId = id;
		SetTextLabel( lvLabel , "Lv." + Framework.Core.Instance.App.skillDataList[mId].level );
		// Each parameter is printed with a "%" suffix, in the form "name : value%".
		SetTextLabel( detailLabel_1, Framework.Core.Instance.App.skillDataList[mId].passive_01.name +" : "+ Framework.Core.Instance.App.skillDataList[mId].passive_01.param + "%" );
		SetTextLabel( detailLabel_2, Framework.Core.Instance.App.skillDataList[mId].passive_02.name +" : "+ Framework.Core.Instance.App.skillDataList[mId].passive_02.param + "%");
		SetTextLabel( nextDetail_1, Framework.Core.Instance.App.skillDataList[mId].passive_01.name +" : "+ Framework.Core.Instance.App.skillDataList[mId].passive_01.next_param + "%" );
		SetTextLabel( nextDetail_2, Framework.Core.Instance.App.skillDataList[mId].passive_02.name +" : "+ Framework.Core.Instance.App.skillDataList[mId].passive_02.next_param + "%");
		SetTextLabel( detailLabel, Framework.Core.Instance.App.skillDataList[mId].description );
		SetTextLabel( getNPLabel , "+"+ Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.skillDataList[mId].GetDismantlNp() , true) + "NP獲得" );
		SetTextLabel( needNyanLabel , "消費ニャン："+ Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.skillDataList[mId].GetDismantlCost(), true) + "ニャン" );
		iconSprite.spriteName = Framework.Core.Instance.App.skillDataList[mId].iconRid + "_00";
		nameLabel.spriteName = Framework.Core.Instance.App.skillDataList[mId].dialogRid + "_00";
		iconSprite.MakePixelPerfect();
		nameLabel.MakePixelPerfect();
		// 解体が出来るかどうかのボタンのアクティブ・非アクティブ
		button.isEnabled = canDismantl;

		dismantlAct = action;
	}

	/// <summary>
	/// 解体が出来るかどうか
	/// 所持お金が解体金額より多く、レベルが0より大きい
	/// </summary>
	public bool canDismantl{
		get {
			// The check is strictly greater: holding exactly the cost, such as 100 coins against a
			// cost of 100, leaves the button disabled. The level check uses storeLevelList at the
			// same index, mId.
			return LocalData.I.moneyCount > Framework.Core.Instance.App.skillDataList [mId].GetDismantlCost () && LocalData.I.storeLevelList[mId] > 0;
		}
	}

	/// <summary>
	/// Hides the banner first, because the base OnClose only plays the cancel sound and tweens the
	/// dialog out.
	/// </summary>
	public void OnPushClose()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		OnClose();
	}

	public void OnPushDismantle()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		// 解体処理: the shown NP and coins, taken before the level goes to 0
		Framework.Core.Instance.App.userData.AddNyachiPoint(Framework.Core.Instance.App.skillDataList [mId].GetDismantlNp ());
		Framework.Core.Instance.App.userData.SubMoney(Framework.Core.Instance.App.skillDataList [mId].GetDismantlCost ());
		Framework.Core.Instance.App.skillDataList [mId].Dismantling ();
		// Runs after the data change, so the caller sees the dismantled state; the saves come
		// after the callback and the label refresh.
		dismantlAct();
		LabelManager.Instance.UpdateLabel();
		SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_STORE);
		SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
		OnClose();
	}

	private void SetTextLabel(UILabel label , string text){
		label.text = text;
	}
}
