/*
 * Drives a character built from six SpriteStudio roots, keeping one visible, and moves it between
 * idle, cutting, processing, eating and joy animations. Update polls whether any cook tool is open
 * and the phases of the shadow and change skill buttons, then calls the Play and End methods.
 * Skill transitions run as coroutines that play an intro clip once, wait for it to stop, then
 * start a looping clip. normalCutType and exCutType record which sub-animation of the cut roots is
 * running, and Update reads them to notice when a skill's effect time has ended.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NyachiCtrl : MonoBehaviour
{
	/// <summary>
	/// Each value keys one root in ssrDic; nowPlayingType names the one currently shown.
	/// </summary>
	public enum TYPE
	{
		STAY,
		CUT,
		CUT2,
		CUT_EX,
		JOY,
		EAT,
	}

	/// <summary>
	/// Values are cast to int and used as animation indices, so their order must match the clip
	/// order on the roots; Shadow_End is played on the CUT2 root rather than CUT.
	/// </summary>
	public enum NORMAL_CUT_TYPE
	{
		Normal,
		Shadow_Act,
		Shadow_Now,
		Shadow_End,
	}

	public enum EX_CUT_TYPE
	{
		Normal,
		Normal_Loop,
		Shadow_Act,
		Shadow_Now,
		Shadow_End,
		Change_Act,

		/// <summary>
		/// Change_Now aliases Shadow_Now, so both select index 3 of the CUT_EX root, while
		/// Change_Act is 5.
		/// </summary>
		Change_Now = Shadow_Now,
	}

	public TYPE nowPlayingType { get; private set; }

	[SerializeField]
	private Script_SpriteStudio_Root stay = null;

	[SerializeField]
	private Script_SpriteStudio_Root cut = null;

	[SerializeField]
	private Script_SpriteStudio_Root cut2 = null;

	[SerializeField]
	private Script_SpriteStudio_Root cut_ex = null;

	[SerializeField]
	private Script_SpriteStudio_Root joy = null;

	[SerializeField]
	private Script_SpriteStudio_Root eat = null;

	public EventDelegate evDelegate;
	public SkillButton shadowSkillBtn;
	public SkillButton changeSkillBtn;
	public TapAction tapAction;

	/// <summary>
	/// Filled in Start, so every lookup here and the loop in Reset need Start to have run first.
	/// </summary>
	Dictionary<TYPE, Script_SpriteStudio_Root> ssrDic;

	NORMAL_CUT_TYPE normalCutType;

	EX_CUT_TYPE exCutType;

	void Start()
	{
		ssrDic = new Dictionary<TYPE, Script_SpriteStudio_Root>();
		ssrDic.Add(TYPE.STAY, stay);
		ssrDic.Add(TYPE.CUT, cut);
		ssrDic.Add(TYPE.CUT2, cut2);
		ssrDic.Add(TYPE.CUT_EX, cut_ex);
		ssrDic.Add(TYPE.JOY, joy);
		ssrDic.Add(TYPE.EAT, eat);

		normalCutType = NORMAL_CUT_TYPE.Normal;
		exCutType = EX_CUT_TYPE.Normal;

		// Every root starts stopped and hidden so the branch below leaves exactly one visible.
		foreach (var entry in ssrDic)
		{
			entry.Value.AnimationStop();
			entry.Value.HideSetForce(0, true, false);
		}

		// Contains(true) means at least one cook tool is open.
		if (LocalData.I.cookToolOpenList.Contains(true))
		{
			nowPlayingType = TYPE.CUT;
			ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType);
			ssrDic[TYPE.CUT].HideSetForce(0, false, false);
		}
		else
		{
			nowPlayingType = TYPE.STAY;
			ssrDic[nowPlayingType].AnimationPlay();
			ssrDic[nowPlayingType].HideSetForce(0, false, false);
		}

		//再生終了の関数指定
		ssrDic[TYPE.CUT].FunctionPlayEnd = OnCutAnimPlayEnd;
		ssrDic[TYPE.CUT_EX].FunctionPlayEnd = OnCutExAnimPlayEnd;
	}

	void Update()
	{
		switch (nowPlayingType)
		{
		case TYPE.CUT:
			if (LocalData.I.cookToolOpenList.Contains(true))
			{
				// Shadow_Now with the shadow button out of EffectTime means the skill has run out,
				// so EndShadow starts; in its usual branch it sets Shadow_End before its first
				// yield, so this does not fire again next frame.
				if (shadowSkillBtn.mNowPhase != SkillButton.Phase.EffectTime &&
					normalCutType == NORMAL_CUT_TYPE.Shadow_Now)
				{
					EndShadowAnim();
					return;
				}
			}
			else
			{
				// With no tool, PlayCutAnim started the Normal cut with a play count of 1, so once
				// it stops the character falls back to idle.
				switch (normalCutType)
				{
				case NORMAL_CUT_TYPE.Normal:
					if (!ssrDic[TYPE.CUT].AnimationCheckPlay())
					{
						PlayStayAnim();
					}
					break;

				case NORMAL_CUT_TYPE.Shadow_Act:
				case NORMAL_CUT_TYPE.Shadow_Now:
				case NORMAL_CUT_TYPE.Shadow_End:
					if (shadowSkillBtn.mNowPhase != SkillButton.Phase.EffectTime &&
						normalCutType == NORMAL_CUT_TYPE.Shadow_Now)
					{
						EndShadowAnim();
						return;
					}
					break;
				}
			}
			break;

		case TYPE.CUT_EX:
			// There is no return after EndShadowAnim, so the same frame can also start EndChange
			// below.
			if (shadowSkillBtn.mNowPhase != SkillButton.Phase.EffectTime &&
				exCutType == EX_CUT_TYPE.Shadow_Now)
			{
				EndShadowAnim();
			}

			// The processing cut continues only while the change skill is in EffectTime or the tap
			// is held with auto tap on; otherwise EndChange runs.
			if (changeSkillBtn.mNowPhase != SkillButton.Phase.EffectTime)
			{
				if (tapAction.isHold == false || !Framework.Core.Instance.App.itemParam.isAutoTap)
				{
					EndCutExAnim();
					return;
				}
			}

			break;

		case TYPE.EAT:
			// Switches to joy only after eat playback has stopped past frame 40; a stop at an
			// earlier frame keeps EAT showing.
			if (!ssrDic[TYPE.EAT].AnimationCheckPlay() && ssrDic[TYPE.EAT].FrameNoNow > 40)
				PlayJoyAnim();
			break;

		case TYPE.JOY:
			// When joy finishes, OnFeverEnd picks cutting or idle; a shadow skill in effect moves
			// straight to the processing cut instead.
			if (!ssrDic[TYPE.JOY].AnimationCheckPlay())
				OnFeverEnd();

			if (shadowSkillBtn.mNowPhase == SkillButton.Phase.EffectTime)
				PlayCutExAnim();
			break;

		case TYPE.STAY:
			// Idle turns into cutting as soon as any cook tool is open.
			if (LocalData.I.cookToolOpenList.Contains(true))
				PlayCutAnim();
			break;
		}
	}

	/// <summary>
	/// Returns true only when next differs from the current type. It shows the new root before
	/// hiding the old one and stops the looping sound effect, but starts no playback, so callers
	/// call AnimationPlay themselves.
	/// </summary>
	public bool ChangeAnim(TYPE next)
	{
		if (nowPlayingType != next)
		{
			//特別処理
			SoundCtrl.StopLoopSe();
			//プレイ中のアニメの終了
			ssrDic[nowPlayingType].AnimationStop();
			//新しいアニメの表示を設定
			ssrDic[next].HideSetForce(0, false, false);
			//前のアニメを非表示
			ssrDic[nowPlayingType].HideSetForce(0, true, false);
			//タイプを入れ替える
			nowPlayingType = next;
			//アニメを変更した
			return true;
		}
		//アニメを変更してない
		return false;
	}

	/// <summary>
	/// パターン1の開始
	/// </summary>
	public void PlayCutAnim()
	{
		//イート中と加工中以外
		if (nowPlayingType != TYPE.EAT && nowPlayingType != TYPE.CUT_EX)
		{
			ChangeAnim(TYPE.CUT);

			// While normalCutType is Shadow_End, EndShadow's coroutine is driving the transition,
			// so only the switch of root happens here.
			if (normalCutType != NORMAL_CUT_TYPE.Shadow_End)
			{
				// Shadow skill in effect plays the shadow loop; an open tool plays the normal cut
				// with default arguments; otherwise it plays once so Update can return to idle.
				if (shadowSkillBtn.mNowPhase == SkillButton.Phase.EffectTime)
					ssrDic[TYPE.CUT].AnimationPlay((int)NORMAL_CUT_TYPE.Shadow_Now);
				else if (LocalData.I.cookToolOpenList.Contains(true))
					ssrDic[TYPE.CUT].AnimationPlay((int)NORMAL_CUT_TYPE.Normal);
				else
					ssrDic[TYPE.CUT].AnimationPlay((int)NORMAL_CUT_TYPE.Normal, 1);
			}
		}
	}

	/// <summary>
	/// フィーバー終了時の挙動
	/// </summary>
	public void OnFeverEnd()
	{
		//調理道具を持っていたら、調理ダンスアニメ
		if (LocalData.I.cookToolOpenList.Contains(true))
		{
			PlayCutAnim();
		}
		else
		{
			PlayStayAnim();
		}
	}

	/// <summary>
	/// 影スキル起動
	/// </summary>
	public void PlayShadowAnim()
	{
		StartCoroutine(ActShadow());
	}

	/// <summary>
	/// 影スキル終了
	/// </summary>
	public void EndShadowAnim()
	{
		StartCoroutine(EndShadow());
	}

	/// <summary>
	/// 影スキル開始時の挙動
	/// </summary>
	/// <returns></returns>
	public IEnumerator ActShadow()
	{
		//通常時
		if (changeSkillBtn.mNowPhase != SkillButton.Phase.EffectTime)
		{
			// Without the change skill, the CUT root plays the Shadow_Act intro once, waits for it
			// to stop, then loops Shadow_Now.
			ChangeAnim(TYPE.CUT);

			normalCutType = NORMAL_CUT_TYPE.Shadow_Act;
			ssrDic[TYPE.CUT].AnimationStop();
			ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType, 1);

			while (ssrDic[TYPE.CUT].AnimationCheckPlay())
			{
				yield return null;
			}

			//レイジングアニメを止める
			ssrDic[TYPE.CUT].AnimationStop();
			//アニメの開始が画面に描画される一フレーム前に行うために同期待ち
			yield return new WaitForEndOfFrame();

			normalCutType = NORMAL_CUT_TYPE.Shadow_Now;
			ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType);
		}
		//加工時のスキル起動時
		else
		{
			// During the change skill the same intro and loop run on the CUT_EX root, where Update
			// watches them through exCutType.
			ChangeAnim(TYPE.CUT_EX);

			exCutType = EX_CUT_TYPE.Shadow_Act;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType, 1);

			while (ssrDic[TYPE.CUT_EX].AnimationCheckPlay())
			{
				yield return null;
			}

			exCutType = EX_CUT_TYPE.Shadow_Now;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType);
		}
	}

	/// <summary>
	/// 影スキル終了時の挙動
	/// </summary>
	/// <returns></returns>
	public IEnumerator EndShadow()
	{
		//アニメを変更してないとき
		if (changeSkillBtn.mNowPhase != SkillButton.Phase.EffectTime)
		{
			// The outro plays once on the CUT2 root, then cutting or idle resumes depending on
			// whether a tool is open.
			ChangeAnim(TYPE.CUT2);

			normalCutType = NORMAL_CUT_TYPE.Shadow_End;
			ssrDic[TYPE.CUT2].AnimationStop();
			ssrDic[TYPE.CUT2].AnimationPlay((int)normalCutType, 1);

			while (ssrDic[TYPE.CUT2].AnimationCheckPlay())
			{
				yield return null;
			}

			//アイテムを所持しているかで待機アニメを変える
			if (LocalData.I.cookToolOpenList.Contains(true))
			{
				ChangeAnim(TYPE.CUT);

				normalCutType = NORMAL_CUT_TYPE.Normal;
				ssrDic[TYPE.CUT].AnimationStop();
				ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType);
			}
			else
			{
				// Cleared before PlayStayAnim so a later PlayCutAnim is not held back by
				// Shadow_End.
				normalCutType = NORMAL_CUT_TYPE.Normal;
				PlayStayAnim();
			}
		}
		//加工時のスキル切り替え時
		else
		{
			// With the change skill still running, the outro plays on CUT_EX and the processing
			// loop Normal_Loop follows.
			ChangeAnim(TYPE.CUT_EX);

			exCutType = EX_CUT_TYPE.Shadow_End;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType, 1);

			while (ssrDic[TYPE.CUT_EX].AnimationCheckPlay())
			{
				yield return null;
			}

			ChangeAnim(TYPE.CUT_EX);
			exCutType = EX_CUT_TYPE.Normal_Loop;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType);
		}
	}

	/// <summary>
	/// パターン3 加工の開始
	/// </summary>
	public void PlayCutExAnim()
	{
		StartCoroutine(ActChange());
	}

	/// <summary>
	/// パターン3 加工の終了
	/// </summary>
	public void EndCutExAnim()
	{
		StartCoroutine(EndChange());
	}

	/// <summary>
	/// 加工時の開始時の挙動
	/// </summary>
	/// <returns></returns>
	public IEnumerator ActChange()
	{
		//影スキル時以外
		if (shadowSkillBtn.mNowPhase != SkillButton.Phase.EffectTime)
		{
			//SE暫定
			SoundCtrl.PlayLoopSe(MST_SOUND_DATA.ROW.HighSpeedCut_Se);

			// Plays the Normal intro once, then loops Normal_Loop.
			ChangeAnim(TYPE.CUT_EX);

			exCutType = EX_CUT_TYPE.Normal;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType, 1);

			while (ssrDic[TYPE.CUT_EX].AnimationCheckPlay())
			{
				yield return null;
			}

			ChangeAnim(TYPE.CUT_EX);

			exCutType = EX_CUT_TYPE.Normal_Loop;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType);
		}
		//影スキル時
		else
		{
			//SE暫定
			SoundCtrl.PlayLoopSe(MST_SOUND_DATA.ROW.HighSpeedCut_Se);

			ChangeAnim(TYPE.CUT_EX);

			// With the shadow skill active, the Change_Act intro leads into index 3, shared by
			// Shadow_Now and Change_Now.
			exCutType = EX_CUT_TYPE.Change_Act;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType, 1);

			while (ssrDic[TYPE.CUT_EX].AnimationCheckPlay())
			{
				yield return null;
			}

			ChangeAnim(TYPE.CUT_EX);

			exCutType = EX_CUT_TYPE.Shadow_Now;
			ssrDic[TYPE.CUT_EX].AnimationPlay((int)exCutType);
		}
	}

	/// <summary>
	/// パターン3 加工終了
	/// </summary>
	/// <returns></returns>
	public IEnumerator EndChange()
	{
		//影スキル時以外
		if (shadowSkillBtn.mNowPhase != SkillButton.Phase.EffectTime)
		{
			//調理時
			if (LocalData.I.cookToolOpenList.Contains(true))
			{
				// Returns to cutting or idle the same way as the end of EndShadow.
				ChangeAnim(TYPE.CUT);

				normalCutType = NORMAL_CUT_TYPE.Normal;
				ssrDic[TYPE.CUT].AnimationStop();
				ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType);
			}
			//通常時
			else
			{
				normalCutType = NORMAL_CUT_TYPE.Normal;
				PlayStayAnim();
			}
		}
		//影スキル時
		else
		{
			ChangeAnim(TYPE.CUT);

			// The shadow loop on CUT carries on the skill after processing ends; Update ends it
			// once EffectTime is over.
			normalCutType = NORMAL_CUT_TYPE.Shadow_Now;
			ssrDic[TYPE.CUT].AnimationPlay((int)normalCutType);
		}

		// Nothing waits here; yield break only lets StartCoroutine run this as a one-step
		// coroutine.
		yield break;
	}

	public void PlayStayAnim()
	{
		ChangeAnim(TYPE.STAY);
		ssrDic[TYPE.STAY].AnimationPlay();
	}

	public void PlayJoyAnim()
	{
		ChangeAnim(TYPE.JOY);
		// Played with a count of 1 so Update can see it stop and call OnFeverEnd.
		ssrDic[TYPE.JOY].AnimationPlay(0, 1);
	}

	public void PlayEatAnim()
	{
		ChangeAnim(TYPE.EAT);
		// Plays once between the _start and _end labels with offsets 0 and -34; the end callback
		// set next pauses it and fires evDelegate.
		ssrDic[TYPE.EAT].AnimationPlay(0, 1, 0, 1f, Script_SpriteStudio_Root.PlayStyle.NO_CHANGE, "_start", 0, "_end", -34);

		ssrDic[TYPE.EAT].FunctionPlayEnd = OnEatAnimPlayEnd;
	}

	public void RestartEatAnim()
	{
		// The end callback is cleared first so the resumed playback, starting at offset 39 from
		// _start, does not pause again when it stops.
		ssrDic[TYPE.EAT].FunctionPlayEnd = null;
		ssrDic[TYPE.EAT].AnimationPause(false);
		ssrDic[TYPE.EAT].AnimationPlay(0, 1, 0, 1f, Script_SpriteStudio_Root.PlayStyle.NO_CHANGE, "_start", 39, "_end", 0);
	}

	public bool OnCutAnimPlayEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl)
	{
		return true;
	}

	public bool OnCutExAnimPlayEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl)
	{

		return true;
	}

	public bool OnEatAnimPlayEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl)
	{
		// Pausing holds the eat animation until RestartEatAnim resumes it.
		ssrDic[TYPE.EAT].AnimationPause(true);

		//食べる動作の終わり
		evDelegate.Execute();

		return true;
	}

	public void Reset()
	{
		// Forces idle whatever is playing, stopping the looping sound and hiding every other root
		// as Start does.
		SoundCtrl.StopLoopSe();

		nowPlayingType = TYPE.STAY;

		foreach (var entry in ssrDic)
		{
			entry.Value.AnimationStop();
			entry.Value.HideSetForce(0, true, false);
		}

		ssrDic[TYPE.STAY].AnimationPlay();
		ssrDic[TYPE.STAY].HideSetForce(0, false, false);
	}
}
