/*
 * Drives one active skill button through the phases None, EffectTime, CoolTime and back to None.
 * Pressing sets isSkillActive, fills both gauges and writes coolTime as delay * 60 into the shared
 * activeSkillDataList entry. Update skips fever and then runs by phase. It drains the effect
 * gauge, then shows the remaining cool time, and re-enables the button once coolTime reaches zero.
 * The label counts down the effect seconds first and then coolTime. Start resumes the cool-time
 * phase when the stored coolTime is still positive.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour
{
	public UIButton skillButton;

	public UISprite ctSprite;

	public UISprite fgSprite;

	public UILabel timeLabel;

	public GameObject notOpenObj;

	public GameObject openObj;

	/// <summary>
	/// True from a press, or a resumed cool time, until InitButton or Reset clears it. Update only
	/// advances while it is true.
	/// </summary>
	public bool mIsPushed{ get; private set; }

	/// <summary>
	/// Collects deltaTime so the label is rewritten once per second.
	/// </summary>
	float mCounter;

	/// <summary>
	/// Remaining effect seconds shown on the label; zero switches the label to coolTime.
	/// </summary>
	int mEffectTime;

	int mWaitTime;

	public int skillId;

	public enum Phase
	{
		None,
		EffectTime,
		CoolTime
	}

	public Phase mNowPhase{ get; private set; }

	public bool OpenedSkill {
		// openActiveSkillList is indexed directly by skillId.
		get { return Framework.Core.Instance.App.openActiveSkillList[skillId]; }
	}

	void Start()
	{
		ChangeIsActiveObj(OpenedSkill);
		timeLabel.enabled = false;
		mIsPushed = false;
		mCounter = 0F;
		//coolTime分進んでいるのであればクールタイム状態にしてあげる
		if (Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime > 0F) {
			//ボタンを無効化
			skillButton.state = UIButtonColor.State.Pressed;
			skillButton.isEnabled = false;
			mIsPushed = true;
			SetLabel(mEffectTime);
			Framework.Core.Instance.App.activeSkillDataList[skillId].isSkillActive = false;
			//抽出時間
			mNowPhase = Phase.CoolTime;
			//クールタイムゲージを止める
			mEffectTime = 0;
			// The resumed case skips EffectTime entirely. The label shows the stored coolTime,
			// truncated to whole seconds.
			SetLabel((int)Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime);

		} else {
			mEffectTime = Framework.Core.Instance.App.activeSkillDataList[skillId].time;
		}
	}

	void Update()
	{
		//フィーバー中は更新しない
		if (LocalData.I.nowState == GameManager.STATE.FEVER) {
			return;
		}

		if (mIsPushed) {
			switch (mNowPhase) {
			case Phase.EffectTime:
				// Dividing by time + 1 empties the gauge in about time + 1 seconds and avoids
				// dividing by zero when time is 0. For example, time 10 drains 1/11 per second and
				// ends after 11 seconds.
				fgSprite.fillAmount -= Time.deltaTime / (Framework.Core.Instance.App.activeSkillDataList[skillId].time + 1);
				if (fgSprite.fillAmount <= 0F) {
					Framework.Core.Instance.App.activeSkillDataList[skillId].isSkillActive = false;

					fgSprite.fillAmount = 0;
					mNowPhase = Phase.CoolTime;
					mCounter = 0;
				}
				break;
			case Phase.CoolTime:
				// The fill is remaining over total. For example, delay 3 gives 180 seconds in
				// total, so 90 seconds left shows a half gauge.
				ctSprite.fillAmount = Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime / (Framework.Core.Instance.App.activeSkillDataList[skillId].delay * 60);

				if (Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime <= 0F) {
					InitButton();
					timeLabel.enabled = false;
					mNowPhase = Phase.None;
					mCounter = 0F;
				}
				break;
			case Phase.None:
				break;
			}

			// coolTime falls in both phases, so the effect period uses up part of the cool time.
			// For example, with delay 1 (60 s) and time 10, about 49 s remain when the gauge
			// empties.
			Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime -= Time.deltaTime;

			mCounter += Time.deltaTime;
			// On each whole second, the effect countdown is shown while it is above zero; after
			// that the truncated coolTime is shown.
			if (mCounter >= 1F) {
				mCounter = 0F;
				if (mEffectTime > 0) {
					mEffectTime--;
					SetLabel(mEffectTime);
				} else {
					SetLabel((int)Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime);
				}
			}
		}
	}

	public void ChangeIsActiveObj(bool isOpen)
	{
		openObj.SetActive(isOpen);
		notOpenObj.SetActive(!isOpen);
	}

	#region Skill Event

	void InitButton()
	{
		skillButton.state = UIButtonColor.State.Normal;
		skillButton.isEnabled = true;
		mIsPushed = false;
		// Restores the idle button state and zeroes coolTime, so a later Start will not resume a
		// cool time. mNowPhase is set by the caller.
		mEffectTime = Framework.Core.Instance.App.activeSkillDataList[skillId].time;
		Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime = 0;
	}

	public void PushSkillButton()
	{
		//ボタンを無効化
		skillButton.state = UIButtonColor.State.Pressed;
		skillButton.isEnabled = false;
		mIsPushed = true;
		Framework.Core.Instance.App.activeSkillDataList[skillId].isSkillActive = true;
		//抽出時間
		mNowPhase = Phase.EffectTime;
		//ゲージを満タンで
		ctSprite.fillAmount = 1F;
		fgSprite.fillAmount = 1F;
			
		//クールタイムをdelayから計算し算出
		Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime = Framework.Core.Instance.App.activeSkillDataList[skillId].delay * 60;
		mEffectTime = Framework.Core.Instance.App.activeSkillDataList[skillId].time;
		//時間をセット
		SetLabel(mEffectTime);
	}

	void SetLabel(int seconds)
	{
		// TimeSpan normalizes the seconds. For example, 125 becomes 2 minutes 5 seconds and is
		// shown as "02 : 05".
		System.TimeSpan tm = new System.TimeSpan(0, 0, seconds);
		timeLabel.enabled = true;
		timeLabel.text = string.Format("{0:00} : {1:00}", Mathf.FloorToInt((float)tm.TotalMinutes), tm.Seconds);
	}

	#endregion

	public void Reset()
	{
		// Same reset as InitButton, and the button also shows its locked objects. mNowPhase and
		// the gauge fills are left unchanged.
		skillButton.state = UIButtonColor.State.Normal;
		skillButton.isEnabled = true;
		mIsPushed = false;
		mEffectTime = Framework.Core.Instance.App.activeSkillDataList[skillId].time;
		Framework.Core.Instance.App.activeSkillDataList[skillId].coolTime = 0;
		//戻そう...
		ChangeIsActiveObj(false);
	}

}
