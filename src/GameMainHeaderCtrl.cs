/*
 * Drives the header's stamp, achievement and settings buttons. Once loading is complete, Update
 * shows each badge while there is new content that the matching dialog has not marked as checked.
 * The push handlers play a click sound and open their dialog, but do nothing during FEVER.
 */
using Framework;
using UnityEngine;

public class GameMainHeaderCtrl : MonoBehaviour
{
	public GameObject getNewStampIcon;

	public GameObject compAchieveIcon;

	public StampDialog stamp;

	public AchievementDialog achievement;

	public ConfigDialog config;

	public bool IsCheckCompAchieve
	{
		get
		{
			var hasCompAchieve = false;
			// Scans from index 0 and ignores STAGE achievements, so only completed non-stage
			// achievements light the badge.
			for (var i = 0; i < Core.Instance.App.achievementDataList.Length; i++)
			{
				if (Core.Instance.App.achievementDataList[i].isComp && Core.Instance.App.achievementDataList[i].type != AchievementData.TYPE.STAGE)
				{
					hasCompAchieve = true;
					break;
				}
			}
			return hasCompAchieve && !achievement.IsCheckAcieve;
		}
	}

	public bool IsCheckNewStamp
	{
		get
		{
			var hasNewStamp = false;
			for (var i = 1; i < Core.Instance.App.stampDataList.Length; i++)
			{
				// Starts at index 1. An openState of exactly 1 counts as a new stamp.
				if (Core.Instance.App.stampDataList[i].openState == 1)
				{
					hasNewStamp = true;
					break;
				}
			}
			return hasNewStamp && !stamp.IsCheckStamp;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (!Core.Instance.App.isLoadedComp)
		{
			return;
		}
		getNewStampIcon.SetActive(IsCheckNewStamp);
		compAchieveIcon.SetActive(IsCheckCompAchieve);
	}

	public void OnPushStamp()
	{
		if (LocalData.I.nowState == GameManager.STATE.FEVER)
		{
			return;
		}
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		stamp.Init();
	}

	public void OnPushAchievement()
	{
		if (LocalData.I.nowState == GameManager.STATE.FEVER)
		{
			return;
		}
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		achievement.Init();
	}

	public void OnPushSetting()
	{
		if (LocalData.I.nowState == GameManager.STATE.FEVER)
		{
			return;
		}
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		config.Init();
		config.UpdateSprite();
	}
}
