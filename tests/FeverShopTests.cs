/*
 * Tests the fever event and the shop on a fresh main screen. The fever tests cover how a ticket
 * fever pays, a tap in the timer's last frame, a fever with no taps, and a fever started after a
 * return through SceneLoading. The shop tests cover how refused and approved purchases change the
 * tickets and the money-tree time. Private FeverCtrl fields are read and set by reflection to
 * reach an exact tap count and timer value.
 */
using System.Linq;
using System.Reflection;
using Framework;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests {

public class FeverShopTests {
	[Fact]
	public void ATicketFeverPaysItsCoinsOnce() {
		Player player = Fresh.MainScreen();
		decimal start = LocalData.I.moneyCount;
		// The pot: the boss dish's price, seven times over.
		decimal pot = Core.Instance.App.stageData.phaseList[9].GetPrice(0, true, 30f) * 7;
		Fresh.TicketFever(player);
		Assert.Equal(0, LocalData.I.feverTicketNum);
		Assert.Equal(GameManager.STATE.FEVER, LocalData.I.nowState);
		// Taps until the fever stops answering "ok", capped at 300 so a fever that never closes
		// cannot loop forever. The coins must stay unpaid until the reward dialog's OK, and a
		// second OK is refused, so the pot lands once.
		for (int i = 0; i < 300 && player.Tap("FeverCtrl.TapRecieve") == "ok"; i++) { }
		player.Wait(1f);
		Assert.Equal(start, LocalData.I.moneyCount);
		Assert.Equal("ok", player.Tap("GetItemDialog.OnPushOK"));
		player.Wait(1f);
		Assert.Equal(start + pot, LocalData.I.moneyCount);
		Assert.StartsWith("refused", player.Tap("GetItemDialog.OnPushOK"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheLastTapInTheTimersLastFrameFinishesTheFeverOnce() {
		Player player = Fresh.MainScreen();
		Fresh.TicketFever(player);
		FeverCtrl fever = Object.FindObjectOfType<FeverCtrl>();
		BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
		// needTapCount is read by reflection and the loop taps one short of it. The timer is set
		// to 0.01 s so the final tap lands in its last frame, which must count once as a success
		// and never as a failure.
		int need = (int)typeof(FeverCtrl).GetField("needTapCount", field).GetValue(fever);
		for (int i = 1; i < need; i++) player.Tap("FeverCtrl.TapRecieve");
		typeof(FeverCtrl).GetField("mTimeCounter", field).SetValue(fever, 0.01f);
		Assert.Equal("ok", player.Tap("FeverCtrl.TapRecieve"));
		player.Wait(2f);
		Assert.Equal(1, LocalData.I.statisticsFeverSuccessCount);
		Assert.Equal(0, LocalData.I.statisticsFeverFailedCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFeverWithNoTapsShowsAFlavourLineAndPaysNothing() {
		Player player = Fresh.MainScreen();
		// A zero feverFreeTime opens the free fever. After 16 s with no taps, the dialog must show
		// a row of the flavour table, matched against each row's first column, and no reward may
		// follow.
		LocalData.I.feverFreeTime = 0;
		player.Tap("EventUiCtrl.OnReserve");
		player.Wait(1f);
		Assert.Equal("ok", player.Tap("ReserveDialog.freeBtn"));
		player.Wait(16f);
		string shown = player.Show("FlavorTextDialog");
		Db flavor = Core.Instance.App.feverFlavor;
		Assert.Contains(Enumerable.Range(0, flavor.count), r => shown.Contains("flavorTextLabel: " + flavor.getStr(r, 0) + "\n"));
		Assert.StartsWith("refused", player.Tap("GetItemDialog.OnPushOK"));
		Assert.Equal(0m, LocalData.I.moneyCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AVideoFeverStartsAfterAReturnToTheMainScreen() {
		Player player = Fresh.MainScreen();
		// The way back from the stamp tool and the ending: through SceneLoading.
		Core.Instance.ChangeScene("SceneLoading");
		player.Wait(10f);
		Assert.Equal("SceneGameMain", player.Scene);
		LocalData.I.feverFreeTime = 0;
		player.Tap("EventUiCtrl.OnReserve");
		player.Wait(1f);
		Assert.Equal("ok", player.Tap("ReserveDialog.freeBtn"));
		player.Wait(3f);
		Assert.Equal("ok", player.Tap("FeverCtrl.TapRecieve"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheMediumRectangleAdIsReadyFromTheStart() {
		Fresh.MainScreen();
		Assert.Contains("[ads] i-mobile shown medium rectangle spot imobileMedRect", Fresh.Said(() => InterstitialAdManager.Instance.OnDispMedRect()));
	}

	[Fact]
	public void ARefusedPurchaseGrantsNothing() {
		Player player = Fresh.MainScreen();
		// No purchase is approved, so the item and buy buttons answer "ok" yet must bring no
		// ticket, no money-tree time and no fever.
		Assert.Equal("ok", player.Tap("ItemFeverTicket#0.useButton"));
		Assert.Equal("ok", player.Tap("ItemMoneyTree.useButton"));
		player.Tap("EventUiCtrl.OnReserve");
		player.Wait(1f);
		Assert.Equal("ok", player.Tap("ReserveDialog.buyBtn"));
		player.Wait(1f);
		Assert.Equal(0, LocalData.I.feverTicketNum);
		Assert.Equal(0f, LocalData.I.itemMoneyTime);
		Assert.NotEqual(GameManager.STATE.FEVER, LocalData.I.nowState);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnApprovedTicketPackAddsItsTicketsAndTheyAreSaved() {
		string data = Fresh.DataFolder();
		Player player = Fresh.MainScreen(data);
		// Only the Ticket_02 product is approved. The second ticket button must bring the count to
		// 20, and a second start on the same data folder must load that 20 back.
		UnityPurchasing.ApprovePurchaseForTest(IAPScript.Instance.iapItemList[(int)IAPScript.ITEM_ID.Ticket_02].productId);
		Assert.Equal("ok", player.Tap("ItemFeverTicket#1.useButton"));
		player.Wait(1f);
		Assert.Equal(20, LocalData.I.feverTicketNum);
		Assert.Contains("itemPanels1/numLabel: 所持枚数：20枚", player.Show("ItemTabPanelCtrl"));

		player = Fresh.Start(data);
		player.Wait(10f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Equal(20, LocalData.I.feverTicketNum);
		Assert.Empty(Engine.Errors);
	}
}

}
