/*
 * Checks active and passive skills on a saved game reloaded through Fresh.Saved. Tapped taps the
 * cooking area once and returns the TapAction text from that frame, where the coins per tap show
 * as "+N個". It then waits 2 s so the next tap starts on a settled screen.
 */
using System;
using Framework;
using Host;
using Xunit;

namespace Game.Tests {

public class SkillTests {
	static string Tapped(Player player) {
		player.Tap("TapAction.OnPressTapArea");
		string shown = player.Show("TapAction");
		player.Wait(2f);
		return shown;
	}

	[Fact]
	public void AFiredSkillRaisesTheDamageOnlyWhileItRunsThenCoolsDown() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { LocalData.I.moneyCount = 100000m; LocalData.I.nyachiLevel = 10; });
		// With no skill learned the skill button refuses, and learning skill 1 opens it.
		Assert.StartsWith("refused", player.Tap("SkillButton.skillButton"));
		Assert.Equal("ok", player.Tap("NukoSkillPanel.button"));
		Assert.True(Core.Instance.App.openActiveSkillList[1]);
		Assert.Contains("+14個", Tapped(player));

		// While the fired skill runs, a tap must show 28, double the base 14. After 31 s it must
		// be back to 14 with the button disabled for the cool-down, which 600 s more must end.
		Assert.Equal("ok", player.Tap("SkillButton.skillButton"));
		Assert.Contains("+28個", Tapped(player));
		player.Wait(31f);
		Assert.Contains("+14個", Tapped(player));
		Assert.Contains("is disabled", player.Tap("SkillButton.skillButton"));
		player.Wait(600f);
		Assert.Equal("ok", player.Tap("SkillButton.skillButton"));
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void OneShotStrikesAsItFiresAndTheOtherSkillsRunWithATool() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => {
			LocalData.I.moneyCount = 100000m; LocalData.I.nyachiLevel = 50;
			LocalData.I.cookToolOpenList[1] = true; LocalData.I.cookToolLevelList[1] = 5;
		});
		// All five skills are learned in panel order before any is fired. Skill 1 strikes in the
		// same call, so the TapAction text is read with no wait.
		for (int i = 0; i < 5; i++) Assert.Equal("ok", player.Tap("NukoSkillPanel#" + i + ".button"));
		player.Wait(2f);
		Assert.Equal("ok", player.Tap("SkillButton#1.skillButton"));
		// CpT 432 at 1000 %.
		Assert.Contains("+4.32K個", player.Show("TapAction"));
		for (int i = 2; i < 5; i++) Assert.Equal("ok", player.Tap("SkillButton#" + i + ".skillButton"));
		player.Tap("TapAction.OnTapGetNyanSkill");
		player.Wait(5f);
		Assert.Empty(UnityEngine.Engine.Errors);
	}

	[Fact]
	public void TheTenLevelPriceIsTheSumOfTheNextTenSinglePrices() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { LocalData.I.moneyCount = 10000000m; LocalData.I.nyachiLevel = 10; });
		player.Tap("NukoSkillPanel.button");
		ActiveSkillData skill = Core.Instance.App.activeSkillDataList[1];
		// needMoney10 is read at level 1, and ten single buys must take exactly that much and end
		// at level 11.
		decimal ten = skill.needMoney10, before = LocalData.I.moneyCount;
		for (int i = 0; i < 10; i++) player.Tap("NukoSkillPanel.button");
		Assert.Equal(11, skill.level);
		Assert.Equal(ten, before - LocalData.I.moneyCount);
	}

	[Fact]
	public void ALearnedPassiveRaisesTapsAndDismantlingReturnsTheShownNpForTheShownCoins() {
		Player player = Fresh.Saved(Fresh.DataFolder(), () => { LocalData.I.moneyCount = 100m; LocalData.I.nyachiLevel = 10; LocalData.I.nyachiPoint = 50; });
		Assert.Contains("+14個", Tapped(player));
		for (int i = 0; i < 3; i++) Assert.Equal("ok", player.Tap("SkillPanel.button"));
		// Three passive level-ups cost 6 NP in all (50 to 44) and raise a tap from 14 to 15.
		// Dismantling must pay back the 3 NP the dialog shows (44 to 47) for the 1 coin it shows,
		// and drop the level to 0, so a tap shows 14 again.
		Assert.Equal(44, LocalData.I.nyachiPoint);
		Assert.Contains("+15個", Tapped(player));

		player.Tap("SkillPanel.OnPressIcon");
		string dialog = player.Show("PassiveSkillDialog");
		Assert.Contains("getNPLabel: +3NP", dialog);
		Assert.Contains("needNyanLabel: 消費ニャン：1ニャン", dialog);
		decimal money = LocalData.I.moneyCount;
		Assert.Equal("ok", player.Tap("PassiveSkillDialog.button"));
		Assert.Equal(47, LocalData.I.nyachiPoint);
		Assert.Equal(money - 1, LocalData.I.moneyCount);
		Assert.Equal(0, LocalData.I.storeLevelList[1]);
		Assert.Contains("+14個", Tapped(player));
		Assert.Empty(UnityEngine.Engine.Errors);
	}
}

}
