/*
 * Tests buying levels for the cat, the cat's skill and the cooking tools: a bought tool cooks by
 * itself, a cat level raises the tap, an unpaid tap buys nothing, a ten-level buy lands on the
 * cap, and the ten-level price equals ten single prices. MainScreenOnTab marks the second tutorial
 * as seen, sets the coins and opens the given tab.
 */
using Framework;
using Host;
using Xunit;

namespace Game.Tests {

public class ToolTests {
	/// <summary>A new game on the main screen with the given coins, its tutorials so far seen, the given tab open.</summary>
	static Player MainScreenOnTab(decimal money, int tab) {
		Player player = Fresh.MainScreen();
		LocalData.I.tutorialFlag[TutorialManager.TYPE.Tutorial_02] = true;
		LocalData.I.moneyCount = money;
		Assert.Equal("ok", player.Tap("TabCtrl.buttons#" + tab));
		player.Wait(1f);
		return player;
	}

	[Fact]
	public void ABoughtToolCooksOnItsOwn() {
		Player player = MainScreenOnTab(10m, 1);
		Assert.Equal("ok", player.Tap("CookPanel#0.button"));
		Assert.Contains("levelLabel: Lv. 1\n", player.Show("CookPanel#0"));
		// The first tool must cost all 10 coins. After 10 s of cooking on its own it must be past
		// phase 3 and have earned coins, while the next tool is still disabled.
		Assert.Equal(0m, LocalData.I.moneyCount);
		player.Wait(10f);
		Assert.True(CookingToolCtrl.Instance.cookingTools[0].activeInHierarchy);
		Assert.True(LocalData.I.nowPhaseNum > 3, "phase " + LocalData.I.nowPhaseNum);
		Assert.True(LocalData.I.moneyCount > 0m);
		Assert.EndsWith("is disabled", player.Tap("CookPanel#1.button"));
		// The tool tab hides the cat's.
		Assert.EndsWith("is not shown", player.Tap("NukoPanel.button"));
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void ACatLevelRaisesWhatATapDoes() {
		Player player = MainScreenOnTab(10m, 0);
		Assert.Equal("ok", player.Tap("NukoPanel.button"));
		Assert.Equal(2, Core.Instance.App.nyachiData.level);
		LocalData.I.nowPhaseHp = 10m;
		player.Tap("TapAction.OnPressTapArea");
		// A tap's damage comes off the phase HP exactly: with the HP set to 10, one tap must leave
		// 10 minus the new level's CpT.
		Assert.Equal(10m - Core.Instance.App.nyachiData.CpT, LocalData.I.nowPhaseHp);
		Assert.True(Core.Instance.App.nyachiData.CpT > 1m);
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void ATapThatCanNoLongerBePaidBuysNothing() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { LocalData.I.nyachiLevel = 10; LocalData.I.tutorialFlag[TutorialManager.TYPE.Tutorial_02] = true; });
		// The coins are spent in the frame of the tap, so the button is still enabled.
		string TapUnpaid(string button) {
			// TapUnpaid lets one 0.1 s frame pass with plenty of coins, so the button is enabled,
			// then empties the coins before the tap. Each buy must still answer "ok" yet change
			// nothing: no skill opened, no level label added, and no tool opened.
			LocalData.I.moneyCount = 100000m;
			player.Wait(0.1f);
			LocalData.I.moneyCount = 0m;
			return player.Tap(button);
		}
		player.Tap("TabCtrl.buttons#0");
		Assert.Equal("ok", TapUnpaid("NukoSkillPanel.button"));
		Assert.False(Core.Instance.App.openActiveSkillList[1]);
		NukoPanel cat = UnityEngine.Object.FindObjectOfType<NukoPanel>();
		int labels = cat.iconSprite.transform.childCount;
		Assert.Equal("ok", TapUnpaid("NukoPanel.button"));
		Assert.Equal(labels, cat.iconSprite.transform.childCount);

		LocalData.I.moneyCount = 100000m;
		player.Wait(0.1f);
		player.Tap("TabCtrl.buttons#1");
		player.Wait(1f);
		Assert.Equal("ok", TapUnpaid("CookPanel#0.button"));
		Assert.False(LocalData.I.cookToolOpenList[1]);
		Assert.Equal(0, LocalData.I.cookToolLevelList[1]);
	}

	[Fact]
	public void TenLevelsMayLandExactlyOnTheCap() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => {
			// Each target sits ten levels below its cap: cat 989 to 999, skill 190 to 200, tool
			// 990 to 1000. The coins are set large enough that the price does not stop the buy.
			LocalData.I.moneyCount = 10000000000000000000000000000m; LocalData.I.nyachiLevel = 989;
			LocalData.I.cookToolOpenList[1] = true; LocalData.I.cookToolLevelList[1] = 990;
			LocalData.I.activeSkillOpenList[1] = true; LocalData.I.activeSkillLevelList[1] = 190;
		});
		foreach (string panel in new[] { "NukoPanel", "NukoSkillPanel", "CookPanel#0" }) {
			player.Tap("TabCtrl.buttons#" + (panel == "CookPanel#0" ? 1 : 0));
			player.Wait(1f);
			// Holding the button 1.2 s before release reveals its x10 button. That buy must take
			// coins and land the level exactly on the cap.
			player.Tap(panel + ".OnPressButton");
			player.Wait(1.2f);
			player.Tap(panel + ".OnReleaseButton");
			decimal before = LocalData.I.moneyCount;
			Assert.Equal("ok", player.Tap(panel + ".sumUpButton10"));
			Assert.True(LocalData.I.moneyCount < before, panel + " took no coins");
		}
		Assert.Equal(999, Core.Instance.App.nyachiData.level);
		Assert.Equal(200, Core.Instance.App.activeSkillDataList[1].level);
		Assert.Equal(1000, Core.Instance.App.cookToolList[1].level);
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void TenLevelsCostTheNextTenSinglePrices() {
		Player player = MainScreenOnTab(1000000m, 1);
		CookToolData pot = Core.Instance.App.cookToolList[1];
		Assert.Equal("ok", player.Tap("CookPanel#0.button"));
		// The x10 price is read after the first level is bought, and ten single buys from level 1
		// must cost exactly that.
		decimal ten = pot.needMoney10, before = LocalData.I.moneyCount;
		for (int i = 0; i < 10; i++) player.Tap("CookPanel#0.button");
		Assert.Equal(ten, before - LocalData.I.moneyCount);

		// Holding the button shows the x10 button.
		Assert.EndsWith("is not shown", player.Tap("CookPanel#0.sumUpButton10"));
		// The price is read again at level 11, and the held x10 buy must take exactly that second
		// price and reach level 21.
		ten = pot.needMoney10;
		before = LocalData.I.moneyCount;
		player.Tap("CookPanel#0.OnPressButton");
		player.Wait(1.2f);
		player.Tap("CookPanel#0.OnReleaseButton");
		Assert.Equal("ok", player.Tap("CookPanel#0.sumUpButton10"));
		Assert.Equal(21, pot.level);
		Assert.Equal(ten, before - LocalData.I.moneyCount);
	}
}

}
