/*
 * Plays the cooking loop on a fresh main screen: taps finish dishes, and nine finished dishes
 * bring the boss. The tests check the coin, phase and stage labels, the boss timeout and its
 * retry, a fever during the boss, the ending after stage 2000, and the cut animation while the
 * area is held.
 */
using Framework;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests {

public class CookingTests {
	/// <summary>Cooks the nine dishes of stage 1 (each takes one tap) up to its boss.</summary>
	static Player AtBoss() {
		Player player = Fresh.MainScreen();
		for (int i = 0; i < 9; i++) {
			player.Tap("TapAction.OnPressTapArea");
			player.Wait(1.5f);
		}
		// The boss follows nine finished dishes, so the state must be BOSS here. Each 1.5 s wait
		// gives a dish time to complete before the next tap.
		Assert.Equal(GameManager.STATE.BOSS, LocalData.I.nowState);
		return player;
	}

	[Fact]
	public void AFinishedDishPaysItsCoinsAndAdvancesThePhase() {
		Player player = Fresh.MainScreen();
		Assert.Equal("ok", player.Tap("TapAction.OnPressTapArea"));
		player.Wait(3f);
		Assert.Contains("moneyLabel: 1\n", player.Show("LabelManager"));
		Assert.Contains("phaseChild: 2\n", player.Show("PhaseUi"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ABeatenBossAddsAStage() {
		Player player = AtBoss();
		// Three taps beat the stage-1 boss. The 5 s wait covers the clear, after which the next
		// stage must show at phase 1 with no fade still running.
		for (int i = 0; i < 3; i++) player.Tap("TapAction.OnPressTapArea");
		player.Wait(5f);
		Assert.Contains("stageNumLabel: 2\n", player.Show("PhaseUi"));
		Assert.Contains("phaseChild: 1\n", player.Show("PhaseUi"));
		Assert.False(ProductionManager.Instance.isFade);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ATimedOutBossLoopsAndCanBeFoughtAgain() {
		Player player = AtBoss();
		// A 31 s wait lets the boss run out of time. The state must fall to LOOP with a retry
		// button, and the retry must restart the boss at phase 10.
		player.Wait(31f);
		Assert.Equal(GameManager.STATE.LOOP, LocalData.I.nowState);
		Assert.Contains("bossRetryButton", player.Show("EventUiCtrl"));
		Assert.Equal("ok", player.Tap("EventUiCtrl.OnPushBossBattle"));
		Assert.Equal(GameManager.STATE.BOSS, LocalData.I.nowState);
		Assert.Contains("phaseChild: 10\n", player.Show("PhaseUi"));
		Assert.DoesNotContain("bossRetryButton", player.Show("EventUiCtrl"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFeverDuringTheBossEndsInTheLoopWithoutTheLostBossAlert() {
		Player player = AtBoss();
		Fresh.TicketFever(player);
		// The loop steps in 1/30 s frames until the fever ends, at most 600 of them (20 s). The
		// state is therefore checked in the frame it leaves FEVER.
		for (int i = 0; i < 600 && LocalData.I.nowState == GameManager.STATE.FEVER; i++) player.Wait(1f / 30);
		Assert.Equal(GameManager.STATE.LOOP, LocalData.I.nowState);
		// The boss ended through the fever, so the lost-boss alert must stay hidden while the
		// retry button still appears.
		Assert.False(ProductionManager.Instance.AlertList[(int)ProductionManager.ALERT.LOSE_BOSS].gameObject.activeSelf);
		player.Wait(3f);
		string shown = player.Show();
		Assert.Contains("bossRetryButton", shown);
		Assert.DoesNotContain("bossHelpAlert", shown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheStage2000ClearPlaysTheEndingAndComesBackWithTheShareDialog() {
		Player player = Fresh.MainScreen();
		Fresh.ClearStage(player, 2000);
		Assert.Equal("SceneEnding", player.Scene);
		Assert.True(LocalData.I.gameClear);
		Assert.Equal("ok", player.Tap("EndingManager.OnSkip"));
		player.Wait(6f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Contains("ゲームクリアおめでとうございます", player.Show("ShareDialog"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HoldingTheCookingAreaKeepsTheFastCut() {
		Player player = Fresh.MainScreen();
		// Auto-tap is switched on first. While the area is held the cat must play CUT_EX, and half
		// a second after release it must not.
		Core.Instance.App.itemParam.SetAutoTap(30f, 1);
		NyachiCtrl cat = Object.FindObjectOfType<NyachiCtrl>();
		player.Tap("TapAction.OnHoldPress");
		player.Tap("TapAction.OnPressTapArea");
		player.Wait(1f);
		Assert.Equal(NyachiCtrl.TYPE.CUT_EX, cat.nowPlayingType);
		player.Tap("TapAction.OnRelesePress");
		player.Wait(0.5f);
		Assert.NotEqual(NyachiCtrl.TYPE.CUT_EX, cat.nowPlayingType);
	}
}

}
