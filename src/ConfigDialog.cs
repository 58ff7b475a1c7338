/*
 * Settings dialog whose buttons step the BGM and SE volume levels and refresh their icons, or open
 * the how-to-play and statistics dialogs. Init enables all five buttons through the buttons array,
 * indexed by ButtonType.
 */
using UnityEngine;

public class ConfigDialog : DialogBase {
	private const string SOUND_ICON_NAME = "dialog_btn_062";

	/// <summary>
	/// The enum values double as indexes into buttons, so the array order in the scene must match
	/// this order.
	/// </summary>
	public enum ButtonType
	{
		Sound,
		Volume,
		Notice,
		HowToPlay,
		ReView
	}

	public HowToPlayDialog howToPlay;
	public StatisticsDialog statistics;
	public UISprite bgmIcon, seIcon;
	public UIButton[] buttons;

	void Start () {
	}

	public override void Init()
	{
		base.Init();
		ChangeActiveButton(ButtonType.Sound, true);
		ChangeActiveButton(ButtonType.Volume, true);
		ChangeActiveButton(ButtonType.Notice, true);
		ChangeActiveButton(ButtonType.ReView, true);
		ChangeActiveButton(ButtonType.HowToPlay, true);
	}

	public void UpdateSprite()
	{
		// The icon name is the prefix, then the stored level, then "_00", so each level needs its
		// own sprite; for example, level 2 gives "dialog_btn_0622_00".
		bgmIcon.spriteName = SOUND_ICON_NAME + LocalData.I.bgmLevel + "_00";
		seIcon.spriteName = SOUND_ICON_NAME + LocalData.I.seLevel + "_00";
	}

	private void ChangeActiveButton(ButtonType type, bool active)
	{
		buttons[(int)type].isEnabled = active;
	}
	
	private void SetLabelText(UILabel label, string text)
	{
		label.text = text;
		label.MakePixelPerfect();
	}

	public override void OnClose ()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose ();
	}

	public void OnPushHowToPlay()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		// The banner is hidden before the how-to-play page opens; HowToPlayDialog.OnClose shows it
		// again.
		InterstitialAdManager.Instance.OnHideBanner();
		howToPlay.Init();
	}

	public void OnPushReWiew()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}

	public void OnPushSound()
	{
		// The volume changes before UpdateSprite, so the icon shows the new level.
		SoundCtrl.AddBgmVolume();
		UpdateSprite();
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
	}

	public void OnPushVolume()
	{
		SoundCtrl.AddSeVolume();
		UpdateSprite();
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
	}

	public void OnPushNotice()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		InterstitialAdManager.Instance.OnHideBanner();
		statistics.Init();
	}
}
