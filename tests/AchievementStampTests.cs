using System;
using System.IO;
using Framework;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests {

public class AchievementStampTests {
	[Fact]
	public void ClaimingAnAchievementGrantsItsRewardAndAdvancesItsChain() {
		Player player = Fresh.MainScreen();
		// Ten counter taps reach the 10 taps that achievement panel 6 asks for, so the header is
		// expected to show its new badge.
		for (int i = 0; i < 10; i++) player.Tap("TapAction.OnTapCounter");
		player.Wait(0.5f);
		Assert.Contains("compAchieveIcon [new_badge]", player.Show("GameMainHeaderCtrl"));
		player.Tap("GameMainHeaderCtrl.OnPushAchievement");
		player.Wait(2f);
		player.Tap("TutorialManager.OnClose");
		player.Wait(1f);
		Assert.Contains("achievementPanels6/detail: Taps: 10\n", player.Show("AchievementDialog"));
		// Panel 2's goal is not met, so its claim button must refuse the tap.
		Assert.StartsWith("refused", player.Tap("AchievementDialogPanel#2.button"));

		Assert.Equal("ok", player.Tap("AchievementDialogPanel#6.button"));
		player.Wait(1f);
		player.Tap("GetStampDialog.OnClose");
		player.Wait(1f);
		// The claim must leave 10 NP and mark entry 6 as claimed once. The panel then shows the
		// chain's next goal of 20 taps, which is not yet met, so a second claim on it is refused.
		Assert.Equal(10, LocalData.I.nyachiPoint);
		Assert.Equal(1, LocalData.I.achieveCompList[6]);
		Assert.Contains("achievementPanels6/detail: Taps: 20\n", player.Show("AchievementDialog"));
		Assert.StartsWith("refused", player.Tap("AchievementDialogPanel#6.button"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnEditedStampSavedEndsAsAJpgInTheGallery() {
		Player player = Fresh.MainScreen();
		// The stamp is opened both in the saved flags and in the loaded stamp data, so the stamp
		// screen lets its icon be tapped.
		LocalData.I.stampOpenList[5] = 1;
		Core.Instance.App.stampDataList[5].openState = 1;
		player.Tap("GameMainHeaderCtrl.OnPushStamp");
		Assert.Equal("ok", player.Tap("StampIcon#4.mIcon"));
		player.Wait(1f);
		player.Tap("StampCheckDialog.OnPushEdit");
		player.Wait(3f);
		Assert.Equal("SceneStampTool", player.Scene);
		player.Tap("TutorialManager.OnClose");
		player.Wait(1f);
		Assert.Equal("ok", player.Type("UIInput", "Hello cats"));
		player.Tap("StampToolManager.AddFontSize");
		Assert.Equal(33, ((UIInput)Player.Find("UIInput")).label.fontSize);
		Assert.Matches(@"\[sns\] line: .*\.jpg", Fresh.Said(() => { player.Tap("ShareButton#0.OnPushShare"); player.Wait(1f); }));
		player.Tap("ImageSaveCheckDialog.OnClose");
		player.Wait(1f);
		player.Tap("SaveImageButton.OnPushSaveImageButton");
		player.Wait(1f);
		player.Tap("ImageSaveCheckDialog.OnOk");
		player.Wait(1f);

		// Every jpg under the gallery folder, in any subfolder, is counted. The save must leave
		// exactly one, and it must begin with the JPEG start-of-image marker FF D8.
		string[] saved = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "gallery"), "*.jpg", SearchOption.AllDirectories);
		Assert.Single(saved);
		Assert.Equal(new byte[] { 0xff, 0xd8 }, File.ReadAllBytes(saved[0])[..2]);
		Assert.Equal("ok", player.Tap("ImageSaveDialog.OnClose"));
		player.Wait(1f);
		player.Tap("StampToolManager.ReturnScene");
		player.Wait(4f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AShareReachesTheSnsWithTheMessage() {
		Player player = Fresh.MainScreen();
		// Stage 10's clear opens the share dialog.
		Fresh.ClearStage(player, 10);
		string said = Fresh.Said(() => player.Tap("ShareDialog.OnShare"));
		Assert.Contains("[sns] twitter: Stage 10 cleared in the cat kitchen! Come and cook with me.", said);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnAppNotInstalledOpensItsStorePageInstead() {
		Player player = Fresh.MainScreen();
		player.Tap("TutorialManager.TutorialActive", "Tutorial_Share");
		AndroidJavaObject.InstalledPackages.Remove("jp.naver.line.android");
		try {
			string said = Fresh.Said(() => player.Tap("TutorialShareBtn#1.OnShare"));
			Assert.Contains("[browser] market://details?id=jp.naver.line.android", said);
			Assert.DoesNotContain("[sns]", said);
		} finally {
			AndroidJavaObject.InstalledPackages.Add("jp.naver.line.android");
		}
	}
}

}
