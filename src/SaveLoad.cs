/*
 * Holds one lazily created SaveLoad that writes and reads the game's nine local data sets through
 * LocalData and rebuilds the in-memory app state from them. Load reads every set, rebuilds the
 * skill, item, achievement, cook tool, stamp and stage objects, and then applies the time spent
 * away since the stored lastDateTime to cooldowns, item timers and idle earnings. BackToResume
 * repeats only the time-based part, using data already in memory. isLoaded is false while either
 * method runs and gates Save(type); Save() writes everything without that check.
 */
using Framework;
using UnityEngine;

public class SaveLoad
{
	private static SaveLoad Instance = null;
	/// <summary>
	/// False only from the start of a save to its end; if SaveData throws, it stays false.
	/// </summary>
	private bool isSaved = true;
	//ロードが終わったかどうか
	public bool isLoaded;

	public SaveLoad()
	{

	}

	public static SaveLoad I {
		get {
			if (Instance == null) {
				Instance = new SaveLoad ();
			}
			return Instance;
		}
	}

	public void Save()
	{
		isSaved = false;

		// The time is stamped before the writes, so any set that stores it records this save's
		// time, which Load and BackToResume subtract from the clock.
		LocalData.I.lastDateTime = System.DateTime.Now;
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_MAIN);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_OPTION);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_NYACHI);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_COOK_TOOL);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_STORE);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_STAMP);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_ITEM);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_ACHIEVE);
		LocalData.I.SaveData (LocalData.DATA_TYPE.GAME_STATISTICS);

		isSaved = true;
	}

	public void Save(LocalData.DATA_TYPE type)
	{
		// Single-set saves are dropped until a load has finished, so no set is written from state
		// that is only partly rebuilt.
		if (!isLoaded) {
			return;
		}
			
		isSaved = false;

		LocalData.I.SaveData (type);

		isSaved = true;
	}

	public void Load()
	{
		isLoaded = false;
		// Resets every slot of the item array to a fresh entry before the saved data is read.
		for (int i = 0; i < Framework.Core.Instance.App.itemDataList.Length; i++) {
			Framework.Core.Instance.App.itemDataList [i] = new ItemData (i);
		}

		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_MAIN);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_OPTION);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_NYACHI);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_COOK_TOOL);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_STORE);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_STAMP);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_ITEM);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_ACHIEVE);
		LocalData.I.LoadData (LocalData.DATA_TYPE.GAME_STATISTICS);

		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_MAIN);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_OPTION);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_NYACHI);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_COOK_TOOL);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_STORE);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_STAMP);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_ITEM);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_ACHIEVE);
		LocalData.I.printDebug (LocalData.DATA_TYPE.GAME_STATISTICS);

		System.DateTime last = LocalData.I.lastDateTime;
		System.TimeSpan elapsed = System.DateTime.Now - last;

		// If the clock was set back before the last save, the span is negative; clamping it to
		// zero keeps cooldowns and timers from growing.
		if (elapsed.TotalSeconds < 0) {
			elapsed = new System.TimeSpan (0, 0, 0);
		}

		//保存されているスキル解放状況取得
		Framework.Core.Instance.App.openActiveSkillList = LocalData.I.activeSkillOpenList;
		for (int i = 0; i < AppConfig.MAX_ACTIVE_SKILL_NUM; i++) {
			Framework.Core.Instance.App.activeSkillDataList [i] = new ActiveSkillData (i, LocalData.I.activeSkillLevelList [i]);
			// Saved cooldown minus seconds away, e.g. 120 - 50 = 70. The result can go below zero,
			// as in 120 - 200 = -80, and is passed on unclamped.
			Framework.Core.Instance.App.activeSkillDataList [i].SetCoolTime (LocalData.I.activeSkillCoollList [i] - ((float)elapsed.TotalSeconds));
		}

		for (int i = 0; i < AppConfig.MAX_STORE_SKILL_NUM; i++) {
			Framework.Core.Instance.App.skillDataList [i] = new SkillData (i);
		}

		for (int i = 0; i < AppConfig.MAX_ITME_TYPE; i++) {
			Framework.Core.Instance.App.itemDataList [i] = new ItemData (i);
		}

		Framework.Core.Instance.App.userData = new UserData ();


		int achievementCount = 0;
		// Walks every achievement database index and keeps only the indices defined in
		// MST_ACHIEVEMENT_DATA.ROW. For example, i = 22 becomes entry 1, as Achevement02, with
		// completion flag achieveCompList[1].
		for (int i = 0; i < Framework.Core.Instance.App.achievementDb.count; i++) {
			if (System.Enum.IsDefined (typeof(MST_ACHIEVEMENT_DATA.ROW), i)) {
				Framework.Core.Instance.App.achievementDataList [achievementCount] = new AchievementData ( achievementCount, (MST_ACHIEVEMENT_DATA.ROW)i, LocalData.I.achieveCompList [achievementCount]);
				achievementCount++;
			}
		}

		// CompCheck runs only after all entries exist, and only over the number actually built.
		for (int i = 0; i < achievementCount; i++) {
			Framework.Core.Instance.App.achievementDataList [i].CompCheck ();
		}

		Framework.Core.Instance.App.cookToolList = new CookToolData[AppConfig.MAX_COOK_NUM];
		for (int i = 0; i < AppConfig.MAX_COOK_NUM; i++) {
			// Index 0 gets the parameterless constructor and no saved level or interval; from
			// index 1 on, each tool loads its stored values.
			if (i == 0) {
				Framework.Core.Instance.App.cookToolList [i] = new CookToolData ();
			} else {
				Framework.Core.Instance.App.cookToolList [i] = new CookToolData (i);
				Framework.Core.Instance.App.cookToolList [i].LoadDataSet (LocalData.I.cookToolLevelList [i], LocalData.I.cookToolIntervalList [i]);
			}
		}

		// A stored level below 1 is raised to 1 before NyachiData is built.
		if (LocalData.I.nyachiLevel < 1) {
			LocalData.I.nyachiLevel = 1;
		}

		Framework.Core.Instance.App.nyachiData = new NyachiData (LocalData.I.nyachiLevel);


		// A negative phase number starts fresh at stage 1, phase 1, with phase HP taken from
		// phaseList[0].cost.
		if (LocalData.I.nowPhaseNum < 0) {
			LocalData.I.nowPhaseNum = 1;
			LocalData.I.nowStageNum = 1;

			Framework.Core.Instance.App.stageData = new StageData (LocalData.I.nowStageNum);
			Framework.Core.Instance.App.stageData.CreatPhaseList(LocalData.I.nowStageNum);

			LocalData.I.nowState = GameManager.STATE.NONE;
			LocalData.I.nowPhaseHp = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].cost;
			LocalData.I.tempStageType = Framework.Core.Instance.App.stageData.type;
		} else {
			// Other values are clamped to 1 through 9: 0 becomes 1 and 12 becomes 9. Only 0 can
			// reach the lower bound, because negative values took the other branch.
			if (LocalData.I.nowPhaseNum < 1) {
				LocalData.I.nowPhaseNum = 1;
			}
			if (LocalData.I.nowPhaseNum > 9) {
				LocalData.I.nowPhaseNum = 9;
			}
			Framework.Core.Instance.App.stageData = new StageData (LocalData.I.nowStageNum);
			Framework.Core.Instance.App.stageData.SetLoadPhaseList (LocalData.I.phaseList, LocalData.I.nowStageNum);

			// Fever is never resumed; the state saved before it is restored instead. This check
			// must come before the boss check, so that a restored BOSS is handled too.
			if (LocalData.I.nowState == GameManager.STATE.FEVER) {
				LocalData.I.nowState = LocalData.I.tempState;
			}
			// A boss is not resumed either. BOSS is kept in tempState and play goes on in LOOP at
			// a random phase. Random.Range with int bounds excludes 10, giving 1 to 9, and HP is
			// reset to that phase's cost.
			if (LocalData.I.nowState == GameManager.STATE.BOSS) {
				LocalData.I.tempState = GameManager.STATE.BOSS;
				LocalData.I.nowState = GameManager.STATE.LOOP;
				LocalData.I.nowPhaseNum = UnityEngine.Random.Range(1, 10);
				LocalData.I.nowPhaseHp = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].cost;
			}
		}

		//スタンプの解放状況
		for (int i = 0; i < AppConfig.MAX_STAMP_NUM; i++) {
			Framework.Core.Instance.App.stampDataList [i] = new StampData (i, LocalData.I.stampOpenList [i]);
		}

		//放置中の獲得金
		if (Framework.Core.Instance.App.tCps > 0 && elapsed.TotalMinutes >= 1) {
			//30分を上限
			decimal idleMinutes = 0;
			// Idle earnings need a positive tCps and at least one minute away; anything above 30
			// minutes counts as 30.
			if (elapsed.TotalMinutes > 30) {
				idleMinutes = 30;
			} else {
				idleMinutes = (decimal)elapsed.TotalMinutes;
			}

			// Earnings are three times the price of phaseList[9], scaled by the share of 30
			// minutes and rounded up. Price 100 and 15 minutes give 300 × 0.5 = 150. If the
			// condition fails, collectMoney keeps its loaded value.
			decimal price = Framework.Core.Instance.App.stageData.phaseList [9].GetPrice();

			price = price * 3;
			LocalData.I.collectMoney = System.Decimal.Ceiling(price * (idleMinutes / 30.0m));
		}

		// Each timer loses the seconds spent away and stops at 0. For example, 300 s of defence
		// after 120 s away leaves 180 s.
		float defenceTime = LocalData.I.itemDefenceTime - (float)(elapsed.TotalSeconds);
		if (defenceTime < 0) {
			defenceTime = 0;
		}
		Framework.Core.Instance.App.itemParam.SetDefenceTime (defenceTime);

		float moneyTreeTime = LocalData.I.itemMoneyTime - (float)(elapsed.TotalSeconds);
		if (moneyTreeTime < 0) {
			moneyTreeTime = 0;
		}
		Framework.Core.Instance.App.itemParam.SetMoneyTreeTime (moneyTreeTime);

		float feverFreeTime = LocalData.I.feverFreeTime - (float)(elapsed.TotalSeconds);
		if (feverFreeTime < 0) {
			feverFreeTime = 0;
		}

		// Unlike the item timers, fever-free time is written back into LocalData.
		LocalData.I.feverFreeTime = feverFreeTime;

		// Set last, so Save(type) stays disabled until everything above has been rebuilt.
		isLoaded = true;
	}

	/// <summary>
	/// Applies time away to data already in memory without reading any files. It recomputes active
	/// skill cooldowns, stage data, idle earnings and timers as Load does. It leaves items,
	/// achievements, cook tools, nyachi and stamps as they are and does not convert fever or boss
	/// states.
	/// </summary>
	public void BackToResume()
	{
		isLoaded = false;

		System.DateTime last = LocalData.I.lastDateTime;
		System.TimeSpan elapsed = System.DateTime.Now - last;

		if (elapsed.TotalSeconds < 0) {
			elapsed = new System.TimeSpan (0, 0, 0);
		}
			
		//保存されているスキル解放状況取得
		Framework.Core.Instance.App.openActiveSkillList = LocalData.I.activeSkillOpenList;
		for (int i = 0; i < AppConfig.MAX_ACTIVE_SKILL_NUM; i++) {
			Framework.Core.Instance.App.activeSkillDataList [i] = new ActiveSkillData (i, LocalData.I.activeSkillLevelList [i]);
			Framework.Core.Instance.App.activeSkillDataList [i].SetCoolTime (LocalData.I.activeSkillCoollList [i] - ((float)elapsed.TotalSeconds));
		}

		if (LocalData.I.nowPhaseNum < 0) {
			LocalData.I.nowPhaseNum = 1;
			LocalData.I.nowStageNum = 1;

			Framework.Core.Instance.App.stageData = new StageData (LocalData.I.nowStageNum);
			Framework.Core.Instance.App.stageData.CreatPhaseList(LocalData.I.nowStageNum);

			LocalData.I.nowState = GameManager.STATE.NONE;
			LocalData.I.nowPhaseHp = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1].cost;
			LocalData.I.tempStageType = Framework.Core.Instance.App.stageData.type;
		} else {
			if (LocalData.I.nowPhaseNum < 1) {
				LocalData.I.nowPhaseNum = 1;
			}
			if (LocalData.I.nowPhaseNum > 9) {
				LocalData.I.nowPhaseNum = 9;
			}
			Framework.Core.Instance.App.stageData = new StageData (LocalData.I.nowStageNum);
			Framework.Core.Instance.App.stageData.SetLoadPhaseList (LocalData.I.phaseList, LocalData.I.nowStageNum);
		}

		//放置中の獲得金
		if (Framework.Core.Instance.App.tCps > 0 && elapsed.TotalMinutes >= 1) {
			//30分を上限
			decimal idleMinutes = 0;
			if (elapsed.TotalMinutes > 30) {
				idleMinutes = 30;
			} else {
				idleMinutes = (decimal)elapsed.TotalMinutes;
			}

			decimal price = Framework.Core.Instance.App.stageData.phaseList [9].GetPrice();

			price = price * 3;
			LocalData.I.collectMoney = System.Decimal.Ceiling(price * (idleMinutes / 30.0m));
		}

		float defenceTime = LocalData.I.itemDefenceTime - (float)(elapsed.TotalSeconds);
		if (defenceTime < 0) {
			defenceTime = 0;
		}
		Framework.Core.Instance.App.itemParam.SetDefenceTime (defenceTime);

		float moneyTreeTime = LocalData.I.itemMoneyTime - (float)(elapsed.TotalSeconds);
		if (moneyTreeTime < 0) {
			moneyTreeTime = 0;
		}
		Framework.Core.Instance.App.itemParam.SetMoneyTreeTime (moneyTreeTime);

		float feverFreeTime = LocalData.I.feverFreeTime - (float)(elapsed.TotalSeconds);
		if (feverFreeTime < 0) {
			feverFreeTime = 0;
		}

		LocalData.I.feverFreeTime = feverFreeTime;

		isLoaded = true;
	}

	/// <summary>
	/// データリセット
	/// リスタートと読み込みエラーの奴で使ってるので完璧にはリセットとはなってないので注意！
	/// 主に新しいゲームを初める前に情報を破棄するために使う。
	/// </summary>
	public void DataReset()
	{
		// Deletes all nine stored sets, then zeroes passiveDic for every target below MAX.
		// In-memory LocalData, the App objects and isLoaded are left unchanged.
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_MAIN);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_OPTION);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_NYACHI);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_COOK_TOOL);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_STORE);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_STAMP);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_ITEM);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_ACHIEVE);
		LocalData.I.FileDelete (LocalData.DATA_TYPE.GAME_STATISTICS);
		for (int i = 0; i < (int)PassiveSkillData.TARGET.MAX; i++) {
			Framework.Core.Instance.App.passiveDic [(PassiveSkillData.TARGET)i] = 0;
		}
	}
}
