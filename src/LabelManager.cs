/*
 * Writes current game values into the UI labels, formatting money and speeds through
 * Core.Instance.App.UnitChange. Start fills the money, speed, bonus and nyachi point labels once.
 * After that, each UpDate method refreshes one label through SetLabelText.
 */
using System;
using Framework;
using UnityEngine;

public class LabelManager : SingletonMonoBehaviour<LabelManager>
{
	private enum TabLabelType
	{
		NukoCps,
		ToolCps,
		AutoCps,
		Money,
		NyachiPoint,
		Diamond
	}

	public UILabel moneyLabel;

	public UILabel nukoCookSpdLabel;

	public UILabel toolCookSpdLabel;

	public UILabel cookSpdUpValLabel;

	public UILabel diamondLabel;

	public UILabel nyachiPointLabel;

	public UILabel feverCountLabel;

	public NyanLabelAnimCtrl nyanAnim;

	private void Start()
	{
		UpdateLabel();
	}

	/// <summary>
	/// With isAnim true, the money label's pop animation plays before the text changes.
	/// </summary>
	public void UpDateMoneyLabel(bool isAnim = false)
	{
		if (isAnim)
		{
			nyanAnim.OnPlayAnim();
		}
		SetLabelText(moneyLabel, Core.Instance.App.UnitChange(LocalData.I.moneyCount, true));
	}

	public void UpDateNukoCpsLabel()
	{
		SetLabelText(nukoCookSpdLabel, Core.Instance.App.UnitChange(Core.Instance.App.nyachiData.CpT, true));
	}

	public void UpDateToolCpsLabel()
	{
		// Besides updating the label, this records the current tool speed in the achievement data.
		Core.Instance.App.userData.achiveData.cookingSpeed = Core.Instance.App.tCps;
		SetLabelText(toolCookSpdLabel, Core.Instance.App.UnitChange(Core.Instance.App.tCps, true));
	}

	public void UpDateCookSpeedUpValLabel()
	{
		// Shows the sum of the TCpS and CpTandTCpS passive bonuses.
		SetLabelText(cookSpdUpValLabel, (Core.Instance.App.passiveDic[PassiveSkillData.TARGET.TCpS] + Core.Instance.App.passiveDic[PassiveSkillData.TARGET.CpTandTCpS]).ToString());
	}

	public void UpDateFeverCountLabel()
	{
		// The count shown is the tickets plus one while the free fever is ready, so 2 tickets with
		// feverFreeTime 0 display "3". The label is written only when its text changes, because
		// GameManager calls this every frame while the timer runs.
		var feverCount = LocalData.I.feverTicketNum;
		if (LocalData.I.feverFreeTime == 0f)
		{
			feverCount++;
		}
		if (!feverCountLabel.text.Equals(feverCount.ToString()))
		{
			SetLabelText(feverCountLabel, feverCount.ToString());
		}
	}

	public void UpDateNyachiPointLabel()
	{
		SetLabelText(nyachiPointLabel, LocalData.I.nyachiPoint.ToString());
	}

	public void SetLabelText(UILabel label, string text)
	{
		label.text = text;
	}

	public void UpdateLabel()
	{
		UpDateMoneyLabel();
		UpDateNukoCpsLabel();
		UpDateToolCpsLabel();
		UpDateCookSpeedUpValLabel();
		UpDateNyachiPointLabel();
	}
}
