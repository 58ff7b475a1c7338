/*
 * Follows whole-game flows across saves: a restart from stage 101, the statistics and settings
 * dialogs, the first tutorial's pages, offline coins paid on a later start, and the back key's
 * quit dialog. Most tests begin from Fresh.Saved. It writes the chosen values, saves, quits and
 * starts again on the same folder, so the state under test comes from a load. A later Fresh.Start
 * on that folder checks what was kept.
 */
using System;
using Framework;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests {

public class GameFlowTests {
	[Fact]
	public void ARestartFromStage101ResetsGrantsNpAndIsCountedOnce() {
		// The saved state is stage 101 with cat level 10 and an opened tool. The reset must zero
		// the coins, return to stage 1, close the tool and skill 1, grant the 10 NP the dialog
		// shows, and count the reset in both counters.
		Player player = Fresh.Saved(Fresh.DataFolder(), () => {
			LocalData.I.moneyCount = 5000m; LocalData.I.nowStageNum = 101; LocalData.I.nyachiLevel = 10;
			LocalData.I.cookToolOpenList[1] = true; LocalData.I.cookToolLevelList[1] = 5;
		});
		player.Tap("NukoSkillPanel.button");
		Assert.Equal("ok", player.Tap("NukoResetPanel.OnPushReset"));
		Assert.Contains("reset/label: 10", player.Show("ResetDialog"));
		player.Tap("ResetDialog.OnPushYes");
		Assert.Equal("ok", player.Tap("ResetCheckDialog.OnPushYes"));
		player.Tap("ResetCompDialog.OnPushOK");
		Assert.Equal(10, LocalData.I.nyachiPoint);
		Assert.Equal(0m, LocalData.I.moneyCount);
		Assert.Equal(1, LocalData.I.nowStageNum);
		Assert.False(LocalData.I.cookToolOpenList[1]);
		Assert.False(LocalData.I.activeSkillOpenList[1]);
		Assert.Equal(1m, LocalData.I.achieveResetCount);
		Assert.Equal(1, LocalData.I.statisticsResetCount);
		player.Wait(1f);
		// A second reset must be refused, which keeps both counters at one.
		Assert.Contains("is disabled", player.Tap("NukoResetPanel.OnPushReset"));
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void TheStatisticsDialogShowsWhatWasCounted() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { });
		player.Tap("TapAction.OnPressTapArea");
		player.Wait(3f);
		player.Tap("GameMainHeaderCtrl.OnPushSetting");
		Assert.Equal("ok", player.Tap("ConfigDialog.OnPushNotice"));
		// The single tap must show in both counters of the statistics dialog, which the notice
		// button opens.
		Assert.Contains("statisNyan: 1\n", player.Show("StatisticsDialog"));
		Assert.Contains("statisTapCount: 1\n", player.Show("StatisticsDialog"));
	}

	[Fact]
	public void AVolumeStepIsAppliedAndKeptAndTheHelpAndReviewOpen() {
		string data = Fresh.DataFolder();
		Player player = Fresh.Saved(data, () => { });
		player.Tap("GameMainHeaderCtrl.OnPushSetting");
		// One press of the sound button must set the BGM volume to 0.6 and swap its icon. After a
		// pause, a new start on the same folder must read 0.6 back.
		Assert.Equal("ok", player.Tap("ConfigDialog.OnPushSound"));
		Assert.Equal(0.6f, Core.Instance.Audio.VolumeBgm);
		Assert.Contains("bgmIcon [dialog_btn_0622_00]", player.Show("ConfigDialog"));
		player.Tap("ConfigDialog.OnPushHowToPlay");
		Assert.True(Player.Find("HowToPlayDialog").gameObject.activeInHierarchy);
		Assert.Contains("[browser] https://play.google.com/store/apps/details?id=", Fresh.Said(() => player.Tap("ConfigDialog.OnPushReWiew")));
		player.Pause();

		Fresh.Start(data).Wait(10f);
		Assert.Equal(0.6f, Core.Instance.Audio.VolumeBgm);
	}

	[Fact]
	public void TheFirstTutorialStepsItsPagesAndShowsOnce() {
		string data = Fresh.DataFolder();
		Player player = Fresh.Start(data);
		player.Wait(10f);
		player.Tap("OpeningManager.OnSkip");
		player.Wait(8f);
		Assert.Contains("Tutorial_01/nowPageLabel: 1", player.Show("TutorialManager"));
		// The tutorial has two pages: next is disabled on the last, and before returns to the
		// first. Once closed, it must not come back, even after a restart, and the time scale must
		// be back at 1.
		Assert.Equal("ok", player.Tap("TutorialObj.next"));
		Assert.Contains("Tutorial_01/nowPageLabel: 2", player.Show("TutorialManager"));
		Assert.Contains("is disabled", player.Tap("TutorialObj.next"));
		Assert.Equal("ok", player.Tap("TutorialObj.before"));
		Assert.Contains("Tutorial_01/nowPageLabel: 1", player.Show("TutorialManager"));
		player.Tap("TutorialManager.OnClose");
		player.Wait(1f);
		Assert.Equal("", player.Show("TutorialManager"));
		Assert.Equal(1f, Time.timeScale);
		player.Quit();

		player = Fresh.Start(data);
		player.Wait(13f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Equal("", player.Show("TutorialManager"));
	}

	[Fact]
	public void PauseSavesAndALaterStartPaysTheOfflineCoinsBehindTheCollectButton() {
		string data = Fresh.DataFolder();
		Player player = Fresh.Saved(data, () => { LocalData.I.cookToolOpenList[1] = true; LocalData.I.cookToolLevelList[1] = 5; });
		player.Wait(5f);
		decimal money = LocalData.I.moneyCount;
		Assert.True(money > 0m);
		// A pause with an immediate resume must leave nothing to collect, so only the time moved
		// back below creates offline coins.
		player.Pause();
		player.Resume();
		Assert.Equal(0m, LocalData.I.collectMoney);
		player.Pause();
		// Away for ten minutes.
		LocalData.I.lastDateTime = DateTime.Now.AddMinutes(-10);
		foreach (LocalData.DATA_TYPE type in Enum.GetValues(typeof(LocalData.DATA_TYPE))) LocalData.I.SaveData(type);

		player = Fresh.Start(data);
		player.Wait(10f);
		// The offline coins are not added on load: they wait in collectMoney behind the money
		// button. The check uses at least, not equal, because cooking goes on during the waits,
		// and the collect must clear collectMoney to zero.
		Assert.True(LocalData.I.moneyCount >= money);
		decimal collect = LocalData.I.collectMoney;
		Assert.True(collect > 0m);
		Assert.True(Player.Find("EventUiCtrl").GetComponent<EventUiCtrl>().moneyButton.activeSelf);
		money = LocalData.I.moneyCount;
		player.Tap("TutorialManager.OnClose");
		Assert.Equal("ok", player.Tap("EventUiCtrl.OnPushMoney"));
		player.Wait(3f);
		Assert.True(LocalData.I.moneyCount >= money + collect);
		Assert.Equal(0m, LocalData.I.collectMoney);
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void BackOpensTheQuitDialogWhereNoResumesAndYesQuits() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { });
		player.Key(KeyCode.Escape);
		Assert.True(Player.Find("AppCloseDialog").gameObject.activeInHierarchy);
		// The dialog stops time while it is open. No must close it and restore a time scale of 1,
		// and OK must ask the engine to quit.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("ok", player.Tap("AppCloseDialog.OnNo"));
		player.Wait(1f);
		Assert.False(Player.Find("AppCloseDialog").gameObject.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
		player.Key(KeyCode.Escape);
		Assert.Equal("ok", player.Tap("AppCloseDialog.OnOk"));
		Assert.True(UnityEngine.Engine.QuitRequested);
	}
}

}
