/*
 * Picks among skill buttons that are opened, not currently pushed, and whose skillId is not 5.
 * isSkillOpen reports whether any such button exists. SkillsLottery returns one of them at random,
 * or null when none qualify.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class SkillButtonCtrl : MonoBehaviour
{
	public SkillButton[] skillButton;

	public bool isSkillOpen {
		get {
			bool isOpenNotFever = false;
			//フィーバー除外のliq
			foreach (var skill in skillButton) {
				if (skill.OpenedSkill && !skill.mIsPushed && skill.skillId != 5) {
					isOpenNotFever = true;
					break;
				}
			}
			return isOpenNotFever;
		}
	}

	public SkillButton SkillsLottery()
	{
		List<SkillButton> canOpenSkills = new List<SkillButton>();
		//フィーバー除外スキル数
		foreach (var item in skillButton) {
			if (item.OpenedSkill && !item.mIsPushed && item.skillId != 5) {
				canOpenSkills.Add(item);
			}
		}
		if (canOpenSkills.Count > 0) {
			// The int overload's upper bound is exclusive, so every candidate is equally likely.
			return canOpenSkills [Random.Range(0, canOpenSkills.Count)];
		} else {
			return null;
		}
	}

	public void Reset()
	{
		foreach (var item in skillButton) {
			item.ChangeIsActiveObj(false);
		}
	}

}
