/*
 * Shows a badge on each of three footer buttons while something new can be unlocked. Each frame
 * UpdateIcon reads three properties, each of which scans game data for an entry that is still
 * closed and affordable. It toggles an icon only when the icon's state differs from the result.
 */
using Framework;
using UnityEngine;

public class GameMainFooterCtrl : MonoBehaviour
{
	public GameObject nukoOpenedIcon;

	public GameObject toolOpenedIcon;

	public GameObject skillOpenedIcon;

	public bool CanOpenNewActiveSkill
	{
		get
		{
			var result = false;
			// All three scans skip index 0, so a list with zero or one entries gives false. The
			// first closed entry that meets both the level and the money requirement ends the
			// scan.
			for (var i = 1; i < Core.Instance.App.activeSkillDataList.Length; i++)
			{
				if (Core.Instance.App.nyachiData.level >= Core.Instance.App.activeSkillDataList[i].needNyachiLevel && LocalData.I.moneyCount >= Core.Instance.App.activeSkillDataList[i].needMoney && !Core.Instance.App.openActiveSkillList[i])
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}

	public bool CanOpenNewTool
	{
		get
		{
			var result = false;
			for (var i = 1; i < Core.Instance.App.cookToolList.Length; i++)
			{
				if (LocalData.I.moneyCount >= Core.Instance.App.cookToolList[i].initialPrice && !LocalData.I.cookToolOpenList[i])
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}

	public bool CanOpenSkill
	{
		get
		{
			var result = false;
			for (var i = 1; i < Core.Instance.App.skillDataList.Length; i++)
			{
				// Skills are paid with nyachiPoint rather than money, and their open flags are
				// read from storeOpenList.
				if (LocalData.I.nyachiPoint >= Core.Instance.App.skillDataList[i].cost && !LocalData.I.storeOpenList[i])
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		UpdateIcon();
	}

	private void UpdateIcon()
	{
		if (nukoOpenedIcon.activeSelf != CanOpenNewActiveSkill)
		{
			nukoOpenedIcon.SetActive(CanOpenNewActiveSkill);
		}
		if (toolOpenedIcon.activeSelf != CanOpenNewTool)
		{
			toolOpenedIcon.SetActive(CanOpenNewTool);
		}
		if (skillOpenedIcon.activeSelf != CanOpenSkill)
		{
			skillOpenedIcon.SetActive(CanOpenSkill);
		}
	}
}
