/*
 * Holds the animation event handlers for the white fade overlay. FadeOutEnd makes the overlay
 * opaque, starts the stage-clear clip and shows the reward popup if achievement 1 is complete. It
 * then starts a coroutine that waits, presses the popup's OK button and ends the stage-clear clip.
 * FadeInEnd hides the overlay, rewinds the reward clip, and chooses a tutorial, share dialog or
 * interstitial ad from the stage number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WhiteFadeCtrl : MonoBehaviour
{
	const string REWARD_ANIM = "StageClearRewardAnim";
	const string OK_IN_ANIM = "StageClearOKAnim";

	[SerializeField]
	AnimatedAlpha mAnimAlpha;

	Animation mAnim;

	[SerializeField]
	Animation itemUIAnim;

	[SerializeField]
	StageClear stageClearAnim;

	[SerializeField]
	ShareDialog shareDialog;

	bool isPlayReward;

	#region Awake

	void Awake()
	{
		mAnim = GetComponent<Animation>();
	}

	#endregion

	// Update is called once per frame
	void Update()
	{
	}

	#region Completion Event

	public void FadeOutEnd()
	{
		isPlayReward = false;
		mAnimAlpha.alpha = 1F;

		stageClearAnim.OnAlertStart();
		//アチーブ獲得演出
		if (Framework.Core.Instance.App.achievementDataList[1].isComp) {
			itemUIAnim.enabled = true;
			itemUIAnim.PlayQueued(REWARD_ANIM, QueueMode.CompleteOthers);
			//ここでGetRewardしてUIに表示するやつを決定する
			itemUIAnim.GetComponent<ItemObjCtrl>().Init(Framework.Core.Instance.App.achievementDataList[1]);
			isPlayReward = true;
		}

		StartCoroutine(OnPlayFadeIn());
	}

	public IEnumerator OnPlayFadeIn()
	{
		if (isPlayReward) {
			// The wait uses scaled time and is longer when the reward popup is shown.
			yield return new WaitForSeconds(2F);
		} else {
			yield return new WaitForSeconds(1.5F);
		}
		//報酬の確認ボタン押したことにする
		//ここでタイムスケールを戻す
		itemUIAnim.GetComponent<ItemObjCtrl>().OnOkButton();
		stageClearAnim.OnAlertEnd();

	}

	public void FadeInEnd()
	{
		mAnimAlpha.alpha = 0F;
		gameObject.SetActive(false);
		mAnim.enabled = false;

		//アチーブアニメーションを初期化
		if (isPlayReward) {
			// Playing the clip from the start, sampling it and stopping it leaves the reward UI at
			// its first frame for the next use.
			itemUIAnim.PlayQueued(REWARD_ANIM, QueueMode.PlayNow);
			itemUIAnim.Sample();
			itemUIAnim.Stop();
			itemUIAnim.enabled = false;
		}

		//初のフィーバータイム時
		if (LocalData.I.nowStageNum == 6) {
			TutorialManager.Instance.TutorialActive(
				TutorialManager.TYPE.Tutorial_03, 1F);
			//初のフィーバータイムは貯蓄時間を無くす
			LocalData.I.feverFreeTime = 0F;

			//ボス初登場ステージ
		} else if (LocalData.I.nowStageNum == 101) {
			TutorialManager.Instance.TutorialActive(
				TutorialManager.TYPE.Tutorial_06, 1F);

			//10ステージ毎
		} else if ((LocalData.I.nowStageNum - 1 > 0) && ((LocalData.I.nowStageNum - 1) % 10 == 0)) {
			if (!LocalData.I.gameClear) {
				shareDialog.Init(LocalData.I.nowStageNum - 1);
			}
		} else if (LocalData.I.nowStageNum > 5) {
			//dialogを開いてないかチェック
			bool isDialogOpen = dialog.Exists(x => (x.IsOpen == true));
			if (!isDialogOpen) {
				InterstitialAdManager.Instance.OnDispInterstitialStageClear();
			}
		}
	}

	#endregion

	#region Unity Editor

	/// <summary>
	/// Dialogs checked for IsOpen before an interstitial ad is shown.
	/// </summary>
	[SerializeField]
	List<DialogBase> dialog;

	#endregion
}
