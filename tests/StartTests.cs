/*
 * Checks the start of the game on fresh data folders. It covers the nine save files written and
 * read back, the table sizes and the lists a new game builds, and the path from SceneLoading
 * through the opening to the main screen. A second start on the same folder must skip the opening.
 */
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
		// Each DATA_TYPE is written as a .bytes file, and nine are expected across the folder and
		// its subfolders.
		Assert.Equal(9, Directory.GetFiles(data, "*.bytes", SearchOption.AllDirectories).Length);

		// A second Fresh.Start clears the game's static fields, so the values can only come back
		// from the files.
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
		// The rows the code reads: ids by row, tables by level (tools up to 1000, the cat up to 1000).
		Db[] tables = { app.StampData, app.skillDb, app.activeSkillData, app.cuisineDb, app.cookToolDb, app.achievementDb, app.stageDb, app.itemDb, app.soundDb,
			app.cookToolMoneyTbl, app.cookToolCpsTbl, app.nyachiMoneyTbl, app.stageMoneyDb };
		// Each minimum pairs with the table at the same index, and the failure message names that
		// index and the count found.
		int[] rows = { 67, 34, 6, 50, 16, 174, 2001, 4, 23, 1001, 1002, 1000, 2001 };
		for (int i = 0; i < tables.Length; i++) Assert.True(tables[i].count >= rows[i], "table " + i + " has " + tables[i].count + " rows");
		Assert.All(new[] { app.skillMoneyTbl, app.tblActiveSkillMoney, app.passiveDb, app.nyachiDb, app.feverData, app.feverFlavor }, t => Assert.True(t.count > 0));

		SaveLoad.I.Load();
		Assert.True(SaveLoad.I.isLoaded);
		Assert.Equal(16, app.cookToolList.Length);
		Assert.All(app.skillDataList, Assert.NotNull);
		Assert.All(app.activeSkillDataList, Assert.NotNull);
		Assert.All(app.achievementDataList, Assert.NotNull);
		Assert.All(app.stampDataList, Assert.NotNull);
		Assert.Equal(1, LocalData.I.nowStageNum);
		Assert.Equal(10, app.stageData.phaseList.Length);
		// A new game must start at stage 1 with ten phases, and the first phase's cost as its
		// remaining HP.
		Assert.Equal(app.stageData.phaseList[0].cost, LocalData.I.nowPhaseHp);
	}

	[Fact]
	public void FirstRunPlaysTheOpeningAndASecondStartSkipsIt() {
		string data = Fresh.DataFolder();
		var player = Fresh.Start(data);
		// At 6 s the loading scene must still be up, and by 10 s the opening must have started.
		// The second start goes from loading straight to the main screen and keeps the coin and
		// the phase earned in the first run.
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
