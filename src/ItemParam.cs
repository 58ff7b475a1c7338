/*
 * Tracks three item effects: auto-tap state is held on this instance, while the defence and
 * money-tree times live in the shared LocalData singleton, so Reset clears only those two.
 */
using UnityEngine;

public class ItemParam
{
	public int tapNum;
	public float auto_tap_time;

	public ItemParam()
	{
		auto_tap_time = 0;
	}

	/// <summary>
	/// A zero or negative time counts as inactive.
	/// </summary>
	public bool isAutoTap { get { return auto_tap_time > 0; } }
	public bool isDefense { get { return LocalData.I.itemDefenceTime > 0; } }
	public bool isMoneyTree { get { return LocalData.I.itemMoneyTime > 0; } }

	public void Update()
	{
	}

	public void SetDefenceTime(float time)
	{
		LocalData.I.itemDefenceTime = time;
	}

	public void SetMoneyTreeTime(float time)
	{
		LocalData.I.itemMoneyTime = time;
	}

	public void SetAutoTap(float time, int num)
	{
		tapNum = num;
		auto_tap_time = time;
	}

	public void Reset()
	{
		LocalData.I.itemDefenceTime = 0;
		LocalData.I.itemMoneyTime = 0;
	}
}
