/*
 * Grid of stamp icons from which one stamp can be selected. Init lays out the window according to
 * whether the native ad is shown, assigns each icon its id and clears the selection. mId holds the
 * selected icon's id, and -1 means nothing is selected. Tapping an unlocked icon selects it, moves
 * the cursor onto it and opens StampCheckDialog for it. Tapping it again deselects it.
 */
using UnityEngine;

public class StampDialog : DialogBase {
	public StampCheckDialog stampCheck;
	public UIButton button;
	public Transform stampParentTr;
	public UIScrollView scrollView;
	public GameObject cursor;
	public UIGrid grid;
	public UIPanel scrollPanel;
	public UISlider slider;
	public UISprite panelBg;
	public GameObject nativeWideAd;

	private Transform mCursorTr;
	private GameObject mSelectObj;
	private int mId;

	public bool IsSelect
	{
		get { return cursor.activeSelf; }	
	}

	public bool IsCheckStamp
	{
		get; private set;
	}
	public bool tempAdState
	{
		get; private set;
	}

	// Use this for initialization
	void Start () {
		// The cached cursor transform is used by OnPushIcon, so Start must run before the first
		// tap.
		mCursorTr = cursor.transform;
	}

	public override void Init(){
		base.InitNotOpen();
		scrollView.ResetPosition();

		InitWindow();

		for(int i = 0; i < stampParentTr.childCount; i++)
		{
			// Icons get ids that start at 1 and follow their child order.
			stampParentTr.GetChild(i).GetComponent<StampIcon>().Init(i + 1);
		}
		IsCheckStamp = true;
		ChangeActiveCursor(false);
		button.isEnabled = false;
		mId = -1;
	}

	private void InitWindow(){
		this.scrollPanel.transform.localPosition = new Vector3(0f , 347f , -50f);
		this.scrollPanel.clipOffset = new Vector2(0f , -393f);
		this.scrollPanel.clipSoftness = Vector2.zero;
		// With no native ad loaded or shown, the list uses the tall layout: a 936 clip height, a
		// 900 slider and a 1000 background. Otherwise it is shifted up by 200 and shortened to
		// 536, 510 and 601 to make room for the ad.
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
			this.panelBg.SetDimensions(this.panelBg.width , 601);
			GameMainAdManager.Instance.OnDispNativeWide();
		}
	}

	public override void OnClose(){
		IsCheckStamp = false;
		InterstitialAdManager.Instance.OnHideBanner();
		base.CloseNotOpen();
	}

	public void OnPushIcon(GameObject obj)
	{
		SoundCtrl.PlaySe (MST_SOUND_DATA.ROW.Decision_Se);

		StampIcon icon = obj.GetComponent<StampIcon>();
		// Locked icons only play the sound and change nothing.
		if(!icon.isOpened)
			return;

		// Tapping the icon that is already selected clears the selection and disables the button.
		if(mId == icon.id)
		{
			ChangeActiveCursor(false);
			button.isEnabled = false;
			mCursorTr.localPosition = Vector3.zero;
			mId = -1;
		}
		else
		{
			mId = icon.id;
			Vector3 objPos = obj.transform.localPosition;
			ChangeActiveCursor(true);
			button.isEnabled = true;
			// The cursor is drawn offset by -12.5 in x and +8.2 in y from the icon's position.
			mCursorTr.localPosition = new Vector3(objPos.x - 12.5f, objPos.y + 8.2f, 0);
			stampCheck.Init(mId);
		}

	}

	private void ChangeActiveCursor(bool active)
	{
		cursor.SetActive (active);
	}
}
