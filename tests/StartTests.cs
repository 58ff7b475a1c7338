using System.IO;
using Framework;
using UnityEngine;
using Xunit;

namespace Game.Tests {

public class StartTests {
	[Fact]
	public void LocalDataWritesItsNineFilesAndReadsThemBack() {
		string data = Fresh.DataFolder();
		Fresh.Start(data);
		LocalData.I.moneyCount = 1234m;
		LocalData.I.nowStageNum = 7;
		LocalData.I.nyachiLevel = 3;
		foreach (LocalData.DATA_TYPE type in System.Enum.GetValues(typeof(LocalData.DATA_TYPE))) Assert.True(LocalData.I.SaveData(type));
		Assert.Equal(9, Directory.GetFiles(data, "*.bytes", SearchOption.AllDirectories).Length);

		Fresh.Start(data);
		foreach (LocalData.DATA_TYPE type in System.Enum.GetValues(typeof(LocalData.DATA_TYPE))) Assert.True(LocalData.I.LoadData(type));
		Assert.Equal(1234m, LocalData.I.moneyCount);
		Assert.Equal(7, LocalData.I.nowStageNum);
		Assert.Equal(3, LocalData.I.nyachiLevel);
	}

	[Fact]
	public void TablesLoadAndANewGameBuildsItsLists() {
		Fresh.Start(Fresh.DataFolder()).Wait(0.1f);
		AppMain app = Core.Instance.App;
		Assert.True(app.isDbLoaded);
		Assert.Equal(67, app.StampData.count);
		Assert.Equal(2001, app.stageDb.count);

		SaveLoad.I.Load();
		Assert.True(SaveLoad.I.isLoaded);
		Assert.Equal(16, app.cookToolList.Length);
		Assert.All(app.skillDataList, Assert.NotNull);
		Assert.All(app.activeSkillDataList, Assert.NotNull);
		Assert.All(app.achievementDataList, Assert.NotNull);
		Assert.All(app.stampDataList, Assert.NotNull);
		Assert.Equal(1, LocalData.I.nowStageNum);
		Assert.Equal(10, app.stageData.phaseList.Length);
		Assert.Equal(app.stageData.phaseList[0].cost, LocalData.I.nowPhaseHp);
	}

	[Fact]
	public void FirstRunPlaysTheOpeningAndASecondStartSkipsIt() {
		string data = Fresh.DataFolder();
		var player = Fresh.Start(data);
		player.Wait(6f);
		Assert.Equal("SceneLoading", player.Scene);
		player.Wait(4f);
		Assert.Equal("SceneOpening", player.Scene);
		player.Wait(2f);
		Assert.Equal("ok", player.Tap("OpeningManager.OnSkip"));
		player.Wait(8f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Contains("moneyLabel: 0", player.Show("LabelManager"));
		player.Tap("TutorialManager.OnClose");
		Assert.Equal("ok", player.Tap("TapAction.OnPressTapArea"));
		player.Wait(3f);
		Assert.Contains("moneyLabel: 1\n", player.Show("LabelManager"));
		Assert.Contains("phaseChild: 2\n", player.Show("PhaseUi"));
		Assert.Empty(UnityEngine.Engine.Errors);
		player.Quit();

		player = Fresh.Start(data);
		player.Wait(6f);
		Assert.Equal("SceneLoading", player.Scene);
		player.Wait(4f);
		Assert.Equal("SceneGameMain", player.Scene);
		Assert.Contains("moneyLabel: 1\n", player.Show("LabelManager"));
		Assert.Contains("phaseChild: 2\n", player.Show("PhaseUi"));
		Assert.Empty(UnityEngine.Engine.Errors);
	}
}

}
