/*
 * Shows the achievement list. Init opens the dialog and sizes the scroll window for whether the
 * wide native ad is shown. It then fills one panel per entry of the app's achievement data, hides
 * stage achievements and sorts completed ones to the top. IsCheckAcieve is true from Init until
 * OnClose.
 */
using System;
using UnityEngine;

public class AchievementDialog : DialogBase {
	public UIGrid grid;
	public UIScrollView scroll;
	public UIPanel scrollPanel;
	public UISlider slider;
	public UISprite panelBg;
	public GameObject nativeWideAd;

	public AchievementDialogPanel[] achievementPanels;
	public bool IsCheckAcieve { get; private set; }
	public bool tempAdState { get; private set; }

	void Start () {
	
	}

	public override void Init ()
	{
		// A missing or false Tutorial_04 flag shows the dialog directly and starts that tutorial
		// with a 1.0f argument. Only a true flag goes through InitNotOpen, which may show an
		// interstitial on the first open.
		if(LocalData.I.tutorialFlag.ContainsKey(TutorialManager.TYPE.Tutorial_04))
		{
			if(LocalData.I.tutorialFlag[TutorialManager.TYPE.Tutorial_04])
			{
				InitNotOpen();
			}
			else
			{
				IsOpen = true;
				gameObject.SetActive(true);
				TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_04, 1.0f);
			}
		}
		else
		{
			IsOpen = true;
			gameObject.SetActive(true);
			TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_04, 1.0f);
		}
		scroll.ResetPosition();

		InitWindow();

		IsCheckAcieve = true;
		// Panels and achievementDataList are paired by index, so the list needs at least as many
		// entries as there are panels.
		for(int i=0; i<achievementPanels.Length; ++i)
		{
			achievementPanels[i].InitPanel(Framework.Core.Instance.App.achievementDataList[i]);
			if(Framework.Core.Instance.App.achievementDataList[i].type == AchievementData.TYPE.STAGE)
			{
				achievementPanels[i].gameObject.SetActive(false);
			}
		}

		// Sorts completed panels first: comparing panelB to panelA reverses the usual bool order, in which
		// false comes first.
		grid.onCustomSort = (Transform a, Transform b) =>
		{
			var panelA = a.gameObject.GetComponent<AchievementDialogPanel>();
			var panelB = b.gameObject.GetComponent<AchievementDialogPanel>();
			return panelB.IsComp.CompareTo(panelA.IsComp);
		};

		// Reposition applies onCustomSort. ResetPosition then scrolls back to the start of the
		// reordered grid.
		grid.Reposition();
		scroll.ResetPosition();
	}

	private void InitWindow()
	{
		// Both layouts share this position and clip offset; only the sizes below differ.
		scrollPanel.transform.localPosition = new Vector3(0, 347, -50);
		scrollPanel.clipOffset = new Vector2(0, -393);
		scrollPanel.clipSoftness = Vector2.zero;
		
		// With no ad, or an inactive ad object, the scroll rect is 936 tall, the slider 900 and
		// the background 1000. Otherwise the rect is 536 tall at a y of 200, the slider 510 and
		// the background 601.
		if(!NativeAdManager.Instance.isNativeLoaded ||
		   !nativeWideAd.activeSelf)
		{
			scrollPanel.SetRect(-10, 0, 588, 936);
			slider.foregroundWidget.SetDimensions(slider.foregroundWidget.width, 900);
			slider.backgroundWidget.SetDimensions(slider.backgroundWidget.width, 900);
			panelBg.SetDimensions(panelBg.width, 1000);
			GameMainAdManager.Instance.OnHideNativeWide();
		}
		else
		{
			scrollPanel.SetRect(-10, 200, 588, 536);
			slider.foregroundWidget.SetDimensions(slider.foregroundWidget.width, 510);
			slider.backgroundWidget.SetDimensions(slider.backgroundWidget.width, 510);
			panelBg.SetDimensions(panelBg.width, 601);
			GameMainAdManager.Instance.OnDispNativeWide();
		}
	}

	public override void OnClose ()
	{
		// Cleared before CloseNotOpen, which hides the object at once without the scale-out tween.
		IsCheckAcieve = false;
		CloseNotOpen();
	}
}
