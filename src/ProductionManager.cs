/*
 * Singleton that plays the alert animations and the white fade overlay. Start stops, disables and
 * hides every alert and the fade. StartAlert indexes AlertList by the ALERT value, plays the clip
 * named in alertDic and records the type for isPlayingAlert. StartWhiteFade saves the GAME_MAIN
 * data and then plays the white-in or white-out clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProductionManager : SingletonMonoBehaviour<ProductionManager> 
{
	/// <summary>
	/// The order must follow ALERT: index 0 is GAME_START and index 5 is GET_COOKTOOL. StartAlert
	/// uses the enum value as the index.
	/// </summary>
	public Animation[] AlertList;

	readonly Dictionary<ALERT, string> alertDic = new Dictionary<ALERT, string>{
		{ALERT.GAME_START, "CookStartAnim"},
		{ALERT.APPER_BOSS, "BossStartAnim"},
		{ALERT.LOSE_BOSS, "BossLoseAnim"},
		{ALERT.STAGE_CLEAR, "StageClearAnim"},
		{ALERT.GET_COOKTOOL, "CookToolGetAnim"},
		{ALERT.GET_SKILL, "SkillGetAnim"}
	};

	public BossHelpAlert bossHelpAlert;

	public bool isPlayingAlert
	{
		// This reports only the most recently started alert. Before any StartAlert, tempAlert
		// defaults to GAME_START.
		get{ return AlertList[(int)tempAlert].isPlaying; }
	}

	public Animation whiteFade;

	public bool isFade
	{
		// This follows the component's enabled flag, not isPlaying. It stays true until
		// WhiteFadeCtrl.FadeInEnd disables the animation.
		get{ return whiteFade.enabled; }
	}

	public ALERT tempAlert;

	void Start()
	{
		foreach(Animation anim in AlertList)
		{
			anim.Stop();
			anim.enabled = false;
			anim.gameObject.SetActive(false);
		}
		whiteFade.Stop();
		whiteFade.enabled = false;
		whiteFade.gameObject.SetActive(false);
	}
	
	void Update()
	{
	}

	public enum ALERT
	{
		GAME_START,
		APPER_BOSS,
		LOSE_BOSS,
		STAGE_CLEAR,
		GET_SKILL,
		GET_COOKTOOL,
	}

	public void StartAlert(ALERT type)
	{
		AlertList[(int)type].gameObject.SetActive(true);
		AlertList[(int)type].enabled = true;
		// PlayNow starts the clip at once instead of waiting for a running clip to end.
		AlertList[(int)type].PlayQueued(alertDic[type], QueueMode.PlayNow);
		tempAlert = type;
	}

	public enum TYPE
	{
		GET_NUKO_SKILL,
		GET_COOK_TOOL,
		GET_SKILL,
		BREAK_COOK_TOOL,
		MISS_LOTTERLY,
		MAX
	}

	public void StartWhiteFade(bool fadeIn)
	{
		whiteFade.gameObject.SetActive(true);
		whiteFade.enabled = true;
		// The save happens on every call, in either direction, before the clip is queued.
		SaveLoad.I.Save(LocalData.DATA_TYPE.GAME_MAIN);
		if (fadeIn) {
			// PlayQueued's default mode waits for other clips on this Animation to finish before
			// starting.
			whiteFade.PlayQueued("WhiteInAnim");
		} else {
			whiteFade.PlayQueued("WhiteOutAnim");
		}
	}

	public void BossHelpAlert()
	{
		bossHelpAlert.OnAlertStart();
	}

	public void BossHelpAlertEnd()
	{
		bossHelpAlert.OnAlertEnd();
	}
}
