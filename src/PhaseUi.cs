/*
 * Updates the phase HUD: the cooking icon's fill with the remaining-amount gauge, the count
 * labels, the phase number and gauge, name sprites, and boss or normal frames. Phase data is read
 * from the current stage using LocalData's 1-based phase number. The icon animation is started
 * through CookingIconAnimCtrl, whose end event disables the same object's Animation that
 * PlayCookinIconAnim and IsPlayingCookinIconAnim test.
 */
using Framework;
using System;
using UnityEngine;

public class PhaseUi : MonoBehaviour
{
	public UILabel phaseChild;
	public UISprite gaugeBg;
	public UISprite cookingIcon;
	public UISprite cookingIconBack;
	public UnityEngine.Animation iconAnim;

	public UILabel restHpChild;
	public UILabel totalCookingLabel;
	public UILabel restHpParent;
	public FillGauge restGauge;
	//ステージ番号
	public UILabel stageNumLabel;

	// 新規作成UIに変更
	public UISprite cookingName;
	public UISprite cuisineType;
	public FillGauge phaseGauge;
	public GameObject pahseBossGauge;
	// 枠
	public GameObject normalFrame;
	public GameObject bossFrame;

	void Start()
	{
		gaugeBg.fillAmount = 0;
		cookingIcon.fillAmount = 0;
		iconAnim.enabled = false;
		iconAnim.Stop();
		CookinIconScaleInit();
	}

	public void SetGauge(float value)
	{
		// nowPhaseNum is 1-based, so phase 1 reads phaseList[0]; the _00 and _02 suffixes select
		// the icon and back sprites.
		cookingIcon.spriteName = Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].iconRid + "_00";
		cookingIconBack.spriteName = Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].iconRid + "_02";
		if (value == 1)
		{
			cookingIcon.alpha = 0;
			restGauge.SetGauge(0, false);
		}
		else
		{
			cookingIcon.alpha = 1;
			restGauge.SetGauge(1, false);
		}
		// The icon shows the remaining part: value 0.25 gives icon and background fill 0.75. At
		// exactly 1 the icon is also made transparent.
		cookingIcon.fillAmount = 1 - value;
		restGauge.SetGauge(value, true);
		gaugeBg.fillAmount = cookingIcon.fillAmount;
	}

	public void SetRestHPLabel(decimal now_hp, decimal max_hp, decimal cost)
	{
		// Counts are in units of cost, rounded up: hp 250 of 1000 at cost 100 gives now 3 and max
		// 10, so the child label shows 7 and the total shows 750. cost must be nonzero, as decimal
		// division by zero throws.
		var now = decimal.Ceiling(now_hp / cost);
		var max = decimal.Ceiling(max_hp / cost);

		restHpParent.text = Core.Instance.App.UnitChange(max, true);
		restHpChild.text = Core.Instance.App.UnitChange(max - now,true);
		totalCookingLabel.text = Core.Instance.App.UnitChange(max_hp - now_hp, true);
	}

	public void SetPhaseLabel(int phase)
	{
		// ループ時は"?"でそれ以外はそのまま
		if(LocalData.I.nowState == GameManager.STATE.LOOP)
		{
			phaseChild.text = "?";
			// ゲージはMax
			phaseGauge.SetGauge(1f, false);
		}
		else
		{
			phaseChild.text=phase.ToString();
			// ゲージ設定
			phaseGauge.SetGauge(phase / 10f, false);
		}
	}

	public void UpdateLabel()
	{
		cuisineType.spriteName = Core.Instance.App.stageData.textRid;
		cuisineType.MakePixelPerfect();

		//直接スプライトで表示
		cookingName.spriteName = Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].textRid;
		cookingName.MakePixelPerfect();
		//ステージ書き換え追加
		stageNumLabel.text = LocalData.I.nowStageNum.ToString();
	}

	/// <summary>
	/// 調理アイコン演出開始
	/// </summary>
	/// <param name="action"></param>
	public void PlayCookinIconAnim(Action action, decimal money)
	{
		// Requests while the Animation is still enabled are dropped until
		// CookingIconAnimCtrl.OnAnimEnd disables it.
		if (iconAnim.enabled == false)
		{
			iconAnim.enabled = true;
			iconAnim.GetComponent<CookingIconAnimCtrl>().SetEvent(action, money);
			iconAnim.PlayQueued("CookingIconAnim");
		}
	}

	public void ChangePhotoBack(bool isBoss)
	{
		// Exactly one of each frame and gauge pair is active.
		bossFrame.SetActive(isBoss);
		normalFrame.SetActive(!isBoss);
		pahseBossGauge.SetActive(isBoss);
		phaseGauge.gameObject.SetActive(!isBoss);
	}

	public bool IsPlayingCookinIconAnim()
	{
		return iconAnim.enabled;
	}

	public void CookinIconScaleInit()
	{
		iconAnim.gameObject.transform.localScale = Vector3.one;
	}
}
