/*
 * Scrollable how-to-play page, opened without the scale tween through InitNotOpen. The window is
 * sized for whether the wide native ad is shown, and the character image is moved to suit that
 * layout. Closing shows the banner again.
 */
using UnityEngine;

public class HowToPlayDialog : DialogBase {
	public UIScrollView scrollView;
	public UIPanel scrollPanel;
	public UISlider slider;
	public UISprite panelBg;
	public GameObject nativeWideAd;
	public GameObject nuko;
	
	void Start () {
	
	}

	public void Init()
	{
		InitNotOpen();
		InitWindow();
		// Reset after resizing, so the content starts at the top of the new clip area.
		scrollView.ResetPosition();
	}

	private void InitWindow()
	{
		scrollPanel.transform.localPosition = new Vector3(0, 347, -50);
		scrollPanel.clipOffset = new Vector2(0, -393);
		scrollPanel.clipSoftness = Vector2.zero;

		// The layout is the achievement list's, except the slider is 500 tall with the ad and the
		// character sits at y -798 without the ad or -397 with it.
		if(!NativeAdManager.Instance.isNativeLoaded ||
		   !nativeWideAd.activeSelf)
		{
			scrollPanel.SetRect(-10, 0, 588, 936);
			slider.foregroundWidget.SetDimensions(slider.foregroundWidget.width, 900);
			slider.backgroundWidget.SetDimensions(slider.backgroundWidget.width, 900);
			panelBg.SetDimensions(panelBg.width, 1000);
			GameMainAdManager.Instance.OnHideNativeWide();
			nuko.transform.localPosition = new Vector3(107, -798);
		}
		else
		{	
			scrollPanel.SetRect(-10, 200, 588, 536);
			slider.foregroundWidget.SetDimensions(slider.foregroundWidget.width, 500);
			slider.backgroundWidget.SetDimensions(slider.backgroundWidget.width, 500);
			panelBg.SetDimensions(panelBg.width, 601);
			GameMainAdManager.Instance.OnDispNativeWide();
			nuko.transform.localPosition = new Vector3(107, -397);
		}
	}

	public override void OnClose ()
	{
		// Shows the banner again, since ConfigDialog hides it before opening this page.
		InterstitialAdManager.Instance.OnDispBanner();
		CloseNotOpen();
	}
}
