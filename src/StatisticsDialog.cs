/*
 * Shows the player's statistics as a scrolling list. Init sets the layout for the native ad, fills
 * all 23 labels through InitLabels and then resets the scroll. Update then rewrites 8 of those
 * labels every frame. SetLabel chooses the text format from the statistic type and writes to the
 * label at the index of that type.
 */
using UnityEngine;

public class StatisticsDialog : DialogBase {
	public UIScrollView scrollView;
	public UIPanel scrollPanel;
	public UISlider slider;
	public UISprite panelBg;
	public GameObject nativeWideAd;

	//記録系
	public UILabel[] statisticsLabelList;

	public bool tempAdState
	{
		get; private set;
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// For lastResetElapsedTime and firstestClearTime, Update reads the statisticsData getters,
		// while InitLabels reads the LocalData fields. From the first frame on, the getter values
		// replace the initial ones.
		SetLabel(StatisticsData.TYPE.statisNyan, LocalData.I.statisticsNyan);
		SetLabel(StatisticsData.TYPE.highestNumberOfStages, LocalData.I.statisticsHighestStage);
		SetLabel(StatisticsData.TYPE.statisPlayDays, Framework.Core.Instance.App.statisticsData.statisPlayDays);
		SetLabel(StatisticsData.TYPE.statisPlayTime, Framework.Core.Instance.App.statisticsData.GetStatisPlayTime());
		SetLabel(StatisticsData.TYPE.lastResetElapsedTime, Framework.Core.Instance.App.statisticsData.GetLastResetElapsedTime());
		SetLabel(StatisticsData.TYPE.firstestClearTime, Framework.Core.Instance.App.statisticsData.GetFirstestClearTime());
		SetLabel(StatisticsData.TYPE.statisBossCount, LocalData.I.statisticsBossCount);
		SetLabel(StatisticsData.TYPE.statisCookingNum, LocalData.I.statisticsCookingNum);
	}

	//各ラベルに数字を反映させる
	public void InitLabels(){
		Framework.Core.Instance.App.statisticsData.CuisineNum ();
		SetLabel(StatisticsData.TYPE.statisNyan, LocalData.I.statisticsNyan);
		SetLabel(StatisticsData.TYPE.statisTapCount, LocalData.I.statisticsTap);
		SetLabel(StatisticsData.TYPE.highestNumberOfStages, LocalData.I.statisticsHighestStage);
		SetLabel(StatisticsData.TYPE.statisPlayDays, Framework.Core.Instance.App.statisticsData.statisPlayDays);
		SetLabel(StatisticsData.TYPE.statisPlayTime, Framework.Core.Instance.App.statisticsData.GetStatisPlayTime());
		SetLabel(StatisticsData.TYPE.statisResetCount, LocalData.I.statisticsResetCount);
		SetLabel(StatisticsData.TYPE.lastResetElapsedTime, LocalData.I.statisticsLastResetElapsedTime);
		SetLabel(StatisticsData.TYPE.firstestClearTime, LocalData.I.statisticsFirstestClearTime);
		SetLabel(StatisticsData.TYPE.statisFeverSuccessCount, LocalData.I.statisticsFeverSuccessCount);
		SetLabel(StatisticsData.TYPE.statisFeverFailedCount, LocalData.I.statisticsFeverFailedCount);
		SetLabel(StatisticsData.TYPE.statisNyachiPoint, LocalData.I.statisticsNyachiPoint);
		SetLabel(StatisticsData.TYPE.statisBossCount, LocalData.I.statisticsBossCount);
		SetLabel(StatisticsData.TYPE.statisCookToolNum, Framework.Core.Instance.App.statisticsData.statisCookToolNum);
		SetLabel(StatisticsData.TYPE.statisCookingNum, LocalData.I.statisticsCookingNum);
		SetLabel(StatisticsData.TYPE.openJpCuisineNum, LocalData.I.statisticsOpenJpCuisineNum);
		SetLabel(StatisticsData.TYPE.openChinaCuisineNum, LocalData.I.statisticsOpenChinaCuisineNum);
		SetLabel(StatisticsData.TYPE.openWsternCuisineNum, LocalData.I.statisticsOpenWsternCuisineNum);
		SetLabel(StatisticsData.TYPE.openNoodlesCuisineNum, LocalData.I.statisticsOpenNoodlesCuisineNum);
		SetLabel(StatisticsData.TYPE.openDessertCuisineNum, LocalData.I.statisticsOpenDessertCuisineNum);
		SetLabel(StatisticsData.TYPE.statisUseItemCount, LocalData.I.statisticsUseItemCount);
		SetLabel(StatisticsData.TYPE.statisSkillCount, LocalData.I.statisticsSkillCount);
		SetLabel(StatisticsData.TYPE.totalSkillUpToCpS, Framework.Core.Instance.App.statisticsData.totalSkillUpToCpS);
		SetLabel(StatisticsData.TYPE.totalSkillUpToNyan, Framework.Core.Instance.App.statisticsData.totalSkillUpToNyan);
	}

	//引数typeの列挙型を参照して記録系の数字を反映させる
	public void SetLabel(StatisticsData.TYPE type, object value){
		// Counts go through UnitChange as decimals, the three time values are shown as strings,
		// and all other types are shown as plain integers. A type that matches no case leaves its
		// label unchanged.
		switch (type) {
		case StatisticsData.TYPE.statisNyan:
		case StatisticsData.TYPE.statisTapCount:
		case StatisticsData.TYPE.statisResetCount:
		case StatisticsData.TYPE.statisFeverSuccessCount:
		case StatisticsData.TYPE.statisFeverFailedCount:
		case StatisticsData.TYPE.statisNyachiPoint:
		case StatisticsData.TYPE.statisBossCount:
		case StatisticsData.TYPE.statisCookingNum:
		case StatisticsData.TYPE.statisUseItemCount:
		case StatisticsData.TYPE.statisSkillCount:
			// Convert.ToDecimal accepts any numeric type or numeric string, so callers can pass
			// int, long or decimal fields.
			statisticsLabelList[(int)type].text = Framework.Core.Instance.App.UnitChange(System.Convert.ToDecimal(value), true);
			break;
		case StatisticsData.TYPE.statisPlayTime:
		case StatisticsData.TYPE.lastResetElapsedTime:
		case StatisticsData.TYPE.firstestClearTime:
			statisticsLabelList[(int)type].text = System.Convert.ToString(value);
			break;
		case StatisticsData.TYPE.highestNumberOfStages:
		case StatisticsData.TYPE.statisPlayDays:
		case StatisticsData.TYPE.statisCookToolNum:
		case StatisticsData.TYPE.openJpCuisineNum:
		case StatisticsData.TYPE.openChinaCuisineNum:
		case StatisticsData.TYPE.openWsternCuisineNum:
		case StatisticsData.TYPE.openNoodlesCuisineNum:
		case StatisticsData.TYPE.openDessertCuisineNum:
			// Convert.ToInt32 throws OverflowException for values outside the int range.
			statisticsLabelList[(int)type].text = System.Convert.ToInt32(value).ToString();
			break;
		case StatisticsData.TYPE.totalSkillUpToCpS:
		case StatisticsData.TYPE.totalSkillUpToNyan:
			// The two skill totals use the same integer formatting as the group above.
			statisticsLabelList[(int)type].text = System.Convert.ToInt32(value).ToString();
			break;
		}
	}

	public override void Init(){
		base.InitNotOpen();
		// The layout is set before the scroll reset, so ResetPosition works against the new clip
		// rectangle.
		InitWindow();
		InitLabels();
		scrollView.ResetPosition();
	}

	/// <summary>
	/// Same layout as StampDialog, except that the background height with the ad shown is 602.
	/// </summary>
	private void InitWindow(){
		this.scrollPanel.transform.localPosition = new Vector3(0f , 347f , -50f);
		this.scrollPanel.clipOffset = new Vector2(0f , -393f);
		this.scrollPanel.clipSoftness = Vector2.zero;
		if (!NativeAdManager.Instance.isNativeLoaded || !nativeWideAd.activeSelf) {
			this.scrollPanel.SetRect(-10f , 0f , 588f , 936f);

			this.slider.foregroundWidget.SetDimensions(this.slider.foregroundWidget.width , 900);
			this.slider.backgroundWidget.SetDimensions(this.slider.backgroundWidget.width , 900);
			this.panelBg.SetDimensions(this.panelBg.width , 1000);
			GameMainAdManager.Instance.OnHideNativeWide();
		} else {
			this.scrollPanel.SetRect(-10f , 200f , 588f , 536f);

			this.slider.foregroundWidget.SetDimensions(this.slider.foregroundWidget.width , 510);
			this.slider.backgroundWidget.SetDimensions(this.slider.backgroundWidget.width , 510);
			this.panelBg.SetDimensions(this.panelBg.width , 602);
			GameMainAdManager.Instance.OnDispNativeWide();
		}
	}

	public override void OnClose()
	{
		// Shows the banner when the dialog closes.
		InterstitialAdManager.Instance.OnDispBanner();
		base.CloseNotOpen();
	}
}
