/*
 * Creates the game's data tables and fixed-size state arrays on Awake, and provides shared helpers
 * for number formatting, weighted random draws, phase HP and a full game reset. Awake builds one
 * Db per resource path and sizes the arrays from AppConfig limits, then sets isDbLoaded. Start
 * then sets isLoadedComp, so code that sees isLoadedComp also sees the tables loaded. Much of the
 * live game state is kept in the LocalData.I singleton, which tCps, SubNowPhaseHp and Reset read
 * or write. Reset clears that state and the per-object data, then asks GameManager, LabelManager
 * and CookingToolCtrl to rebuild from the cleared values.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AppMain : MonoBehaviour
{
    //セーブデータリソース
    private const string StampDbFilePath = "Db/db_tool_stamp";

    //スキルリソース
    private const string SKILL_DB_PATH = "Db/mst_skill_data";
    private const string SKILL_TBL_MONEY_PATH = "Db/tbl_skill_money";

    //アクティブスキルリソース
    private const string ACTIVE_SKILL_DATA_PATH = "Db/active_skill_data";
    private const string TBL_ACTIVE_SKILL_MONEY_PATH = "Db/tbl_active_skill_money";

    //パッシブスキルリソース
    private const string PASSIVE_DB_PATH = "Db/mst_passive_data";

    //料理データ
    private const string CUISINE_DATA_PATH = "Db/mst_cuisine_data";

    //調理器具データ
    private const string COOK_TOOL_DATA_PATH = "Db/mst_cook_tool_data";
    private const string COOK_TOOL_MONEY_TBL_PATH = "Db/tbl_cook_tool_money";
    private const string COOK_TOOL_CPS_TBL_PATH = "Db/tbl_cook_tool_cps";
    private const string ACHIEVEMENT_DATA_PATH = "Db/mst_achievement_data";

    //にゃちカフェのリソース
    private const string NYACHI_DATA_PATH = "Db/mst_nyachi_data";
    private const string NYACHI_MONEY_TBL_PATH = "Db/tbl_nyachi_data";
    
    //ステージのリソース
    private const string STAGE_PATH = "Db/mst_stage_data";
    private const string STAGE_MOPNEY_PATH = "Db/tbl_stage_money";

    //アイテムのリソース
    private const string ITEM_DATA_PATH = "Db/mst_item_data";

    private const string SoundDataPath = "Db/mst_sound_data";

    //フィーバーのリソース
    private const string FEVER_DATA_PATH = "Db/tbl_fever_data";
    private const string FEVER_FLAVOR_PATH = "Db/tbl_fever_flavor";

    //セーブデータインスタンス
    public Db StampData;
    public StampData[] stampDataList;

    //スキルインスタンス
    public SkillData[] skillDataList;
    public Db activeSkillData;
    public Db tblActiveSkillMoney;

    //アクティブスキルインスタンス
    public bool[] openActiveSkillList;
    public ActiveSkillData[] activeSkillDataList;
    public float[] activeSkillCoolTimeList;

    //パッシブスキルインスタンス
    public Dictionary<PassiveSkillData.TARGET, int> passiveDic;

    //料理インスタンス
    public Db cuisineDb;

    //調理器具インスタンス
    public CookToolData[] cookToolList;
    public Db achievementDb;
    public AchievementData[] achievementDataList;

    //にゃちカフェのインスタンス
    public Db nyachiDb;
    public Db nyachiMoneyTbl;
    public NyachiData nyachiData;

    //ステージインスタンス
    public Db stageDb;
    public Db stageMoneyDb;
    public StageData stageData;

    //アイテムインスタンス
    public Db itemDb;
    public ItemData[] itemDataList;

    public Db soundDb;

    public Db feverFlavor;
    public Db feverData;

    //ユーザーデータインスタンス
    public UserData userData;
    public ItemParam itemParam;

    //統計インスタンス
    public StatisticsData statisticsData;

    //起動時にセーブデータをロード
	private void LoadStampDb()
	{
        //セーブデータインスタンス作成
        StampData = new Db(StampDbFilePath);
        // Only the array is sized here. Its entries keep their default values until something else
        // assigns them.
        stampDataList = new StampData[AppConfig.MAX_STAMP_NUM];
	}

    //スキルのデータベースインスタンス
    public Db skillDb { get; private set; }

    //スキルの購入額一覧表
    public Db skillMoneyTbl { get; private set; }

    /// <summary>
    /// スキルデータの読み込み
    /// </summary>
    public void LoadSkillData()
    {
        //スキルデータベースの読み込み
        skillDb = new Db(SKILL_DB_PATH);
        skillMoneyTbl = new Db(SKILL_TBL_MONEY_PATH);
        skillDataList = new SkillData[AppConfig.MAX_STORE_SKILL_NUM];
    }

    /// <summary>
    /// アクティブスキルデータの読み込み
    /// </summary>
    public void LoadActiveSkillData()
    {
        activeSkillData = new Db(ACTIVE_SKILL_DATA_PATH);
        tblActiveSkillMoney = new Db(TBL_ACTIVE_SKILL_MONEY_PATH);
        activeSkillDataList = new ActiveSkillData[AppConfig.MAX_ACTIVE_SKILL_NUM];
        openActiveSkillList = new bool[AppConfig.MAX_ACTIVE_SKILL_NUM];
        activeSkillCoolTimeList = new float[AppConfig.MAX_ACTIVE_SKILL_NUM];
    }

    //パッシブスキルのインスタンス
    public Db passiveDb { get; private set; }

    /// <summary>
    /// パッシブスキルの読み込み
    /// </summary>
    public void LoadPassiveData()
    {
        passiveDb = new Db(PASSIVE_DB_PATH);
        passiveDic = new Dictionary<PassiveSkillData.TARGET, int>();
        // Adds one zero entry for each enum value from 0 up to MAX minus 1.
        // GetPassiveParamToPercent looks keys up directly, so passing MAX, or calling it before
        // this runs, throws.
        for(int i = 0; i < (int)PassiveSkillData.TARGET.MAX; i++)
        {
            passiveDic.Add((PassiveSkillData.TARGET)i, 0);
        }
    }

    /// <summary>
    /// パッシブスキルポイントからパーセントを返す
    /// </summary>
    /// <param name="target">対象のパッシブアビリティ</param>
    /// <returns>パーセントの値</returns>
    public decimal GetPassiveParamToPercent(PassiveSkillData.TARGET target)
    {
        // Points are hundredths. For example, 250 gives 2.5, and -30 gives -0.3, which the sign
        // flip below turns into 0.3, so callers only ever get the size of the value.
        decimal value = (decimal)passiveDic[target] / 100.0m;

        if (value < 0)
        {
            value *= -1;
        }
        return value;
    }

    /// <summary>
    /// 料理データの読み込み
    /// </summary>
    public void LoadCuisineData()
    {
        cuisineDb = new Db(CUISINE_DATA_PATH);
    }

    //調理器具のデータベースのインスタンス
    public Db cookToolDb { get; private set; }

    //調理器具の購入額一覧表
    public Db cookToolMoneyTbl { get; private set; }

    //調理器具の生み出す額一覧表
    public Db cookToolCpsTbl { get; private set; }

    public void LoadCookToolData()
    {
        //調理器具データベースの読み込み
        cookToolDb = new Db(COOK_TOOL_DATA_PATH);
        cookToolMoneyTbl = new Db(COOK_TOOL_MONEY_TBL_PATH);
        cookToolCpsTbl = new Db(COOK_TOOL_CPS_TBL_PATH);
    }

    public void LoadAchievementData()
    {
        //実績データベースの読み込み
        achievementDb = new Db(ACHIEVEMENT_DATA_PATH);
        achievementDataList = new AchievementData[AppConfig.MAX_ACHIEVE_TYPE_NUM];
    }

    public void LoadNyachiData()
    {
        //にゃちカフェデータベースの読み込み
        nyachiDb = new Db(NYACHI_DATA_PATH);
        nyachiMoneyTbl = new Db(NYACHI_MONEY_TBL_PATH);
    }

    public void LoadStageData()
    {
        //ステージデータベースの読み込み
        stageDb = new Db(STAGE_PATH);
        stageMoneyDb = new Db(STAGE_MOPNEY_PATH);
        stageData = new StageData();
    }

    public void LoadItemData()
    {
        //アイテムデータベースの読み込み
        itemDb = new Db(ITEM_DATA_PATH);
        itemDataList = new ItemData[AppConfig.MAX_ITME_TYPE];
    }

    public void LoadSoundData()
    {
        //サウンドデータベースの読み込み
        soundDb = new Db(SoundDataPath);
    }

    public void LoadFeverData()
    {
        //フィーバーデータベースの読み込み
        feverData = new Db(FEVER_DATA_PATH);
        feverFlavor = new Db(FEVER_FLAVOR_PATH);
    }

    //全てのデータセットアップを終えたか
    public bool isDbLoaded { get; private set; }

    //初期ロードが終了したか
    public bool isLoadedComp { get; private set; }

    public decimal tCps
    {
        get
        {
            // Recomputed on every read by adding up cps only for tools whose id is flagged open.
            // For example, with tools of cps 5 and 12 where only the second is open, the result is
            // 12. This needs cookToolList to be set and every id to be a valid index into
            // cookToolOpenList.
            return cookToolList.Sum(x => LocalData.I.cookToolOpenList[x.id] ? x.cps : 0m );
        }
    }

	void Awake()
	{
        //ロードが終了したか
        isDbLoaded = false;
        isLoadedComp = false;

        //アイテムパラメータ作成
        itemParam = new ItemParam();

        //データベースのインスタンス作成
        LoadCookToolData();
        LoadStampDb();
        LoadActiveSkillData();
        LoadPassiveData();
        LoadSkillData();
        LoadCuisineData();
        LoadAchievementData();
        LoadNyachiData();
        LoadStageData();
        LoadItemData();
        LoadSoundData();
        LoadFeverData();

        //統計インスタンスを作成
        statisticsData = new StatisticsData();

        //すべてのデータセットアップが終了
        isDbLoaded = true;
	}

    // Use this for initialization
    void Start()
    {
        // Unity runs Start after this object's Awake, so isLoadedComp becomes true only after
        // isDbLoaded.
        isLoadedComp = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
	
    /// <summary>
    /// 単位変換
    /// </summary>
    /// <param name="value">コストを渡すだけ</param>
    public string UnitChange(decimal value, bool isFloat = true)
	{
        // A plain label is picked first. Any value of 1000 or more then replaces it with a
        // suffixed form. With isFloat, values below 1 keep two decimals, so 0.456 becomes "0.46".
        // Values just under 1000 round up without a suffix, so 999.7 shows as "1000". Negative
        // values never reach a suffix branch.
        string costLabel;

        //arrayの数だけ小数表記にする場合は小数点以下二桁までを表示するのでstring.Format("{0:0.##}", value);で行う。
        //今回は整数で表現するためstring.Format("{0:0}", value);で行い指定した単位を繋げる 
        if (isFloat)
        {
            if (value < 1)
            {
                costLabel = string.Format("{0:0.##}", value);
            }
            else
            {
                costLabel = string.Format("{0:0}", value);
            }
        }
        else
        {
            costLabel = string.Format("{0:0}", value);
        }

        // Each branch scales the value to hundredths of its unit, floors it and scales back, so it
        // truncates instead of rounding. For example, 1234567 becomes floor(123.4567) = 123, times
        // 0.01 gives 1.23, shown as "1.23M". Everything from 1e27 up shares the "aa" suffix. Since
        // decimal tops out near 7.9e28, this label never goes above about 79228.16aa.
        if (value >= 1e27m)
        {
            costLabel = string.Format("{0:#.##}aa", System.Math.Floor(value * 1e-25m) * 0.01m);
        }
		else if (value >= 1e24m)
        {
            costLabel = string.Format("{0:#.##}Y", System.Math.Floor(value * 1e-22m) * 0.01m);
        }
        else if (value >= 1e21m)
        {
            costLabel = string.Format("{0:0.##}Z", System.Math.Floor(value * 1e-19m) * 0.01m);
        }
        else if (value >= 1e18m)
		{
            costLabel = string.Format("{0:0.##}E", System.Math.Floor(value * 1e-16m) * 0.01m);
        }
        else if (value >= 1e15m)
		{
            costLabel = string.Format("{0:0.##}P", System.Math.Floor(value * 1e-13m) * 0.01m);
		}
        else if (value >= 1e12m)
		{
            costLabel = string.Format("{0:0.##}T", System.Math.Floor(value * 1e-10m) * 0.01m);
		}
		else if (value >= 1000000000)
		{
            costLabel = string.Format("{0:0.##}G", System.Math.Floor(value * 1e-7m) * 0.01m);
		}
		else if (value >= 1000000)
		{
            costLabel = string.Format("{0:0.##}M", System.Math.Floor(value * 1e-4m) * 0.01m);
		}
		else if (value >= 1000)
		{
            costLabel = string.Format("{0:0.##}K", System.Math.Floor(value * 0.1m) * 0.01m);
		}

		return costLabel;
	}

    /// <summary>
    /// Returns true only while HP stays above zero after the subtraction. An equal or larger amount
    /// clamps HP to 0 and returns false, so HP 10 minus 10 gives 0 and false.
    /// </summary>
    public bool SubNowPhaseHp(decimal sub)
    {
        //現在のフェーズHpからサブ
        if(LocalData.I.nowPhaseHp > sub)
        {
            LocalData.I.nowPhaseHp -= sub;
            return true;
        }
        else
        {
            LocalData.I.nowPhaseHp = 0m;
            return false;
        }
    }

    // 抽選してOR[or]キーを返す
    public static T GetLottaryResult<T>(Dictionary<T, int> LotList)
    {
        // Random.Range with ints excludes the upper bound, so roll runs from 0 to total weight
        // minus 1. With weights {A:1, B:3} the total is 4, and A wins only when roll is 0.
        int roll = Random.Range(0, LotList.Values.Sum());

        //辞書の読込
        T[] cKeys = new T[LotList.Keys.Count];
        // The key order is shuffled before the cumulative walk. The odds still depend only on the
        // weights, because each key claims a slice of the roll range as wide as its weight,
        // whatever its position.
        LotList.Keys.CopyTo(cKeys, 0);

        //辞書をシャッフルする
        T[] cShuffleKeys = cKeys.OrderBy(i => System.Guid.NewGuid()).ToArray();

        // This starting value only survives if the loop never runs. An empty dictionary instead
        // throws on this index. If all weights are zero, the roll is 0, no running total ever
        // exceeds it, and the last shuffled key is returned.
        T lotRet = cKeys[0];

        int nTotal = 0;
        for (int i = 0; i < cShuffleKeys.Length; i++)
        {
            nTotal += LotList[cShuffleKeys[i]];
            lotRet = cShuffleKeys[i];

            // The first key whose running total passes the roll wins. For example, with shuffled
            // order [B:3, A:1], a roll of 2 stops at B (3 > 2). A roll of 3 passes B (3 is not >
            // 3) and stops at A (4 > 3).
            if (nTotal > roll)
            {
                break; //強制終了
            }
        }

        return lotRet;
    }

    /// <summary>
    /// Resets run in a set order: the owned objects first, then the LocalData fields, then the
    /// managers. That way GameManager, the labels and the tool controller recompute from the
    /// cleared values. Both loops index cookToolList, activeSkillDataList and the LocalData lists
    /// up to the AppConfig counts, so those collections must be at least that long.
    /// </summary>
    public void Reset()
    {
        //ユーザーデータ
        userData.Reset();

        //にゃちカフェ
        nyachiData.Reset();

        //料理器具の購入数を０にする
        for (int i = 0; i < AppConfig.MAX_COOK_NUM; i++)
        {
            // Each tool is marked closed and given zero values through LoadDataSet, so tCps reads
            // 0 afterwards.
            LocalData.I.cookToolOpenList[i] = false;
            cookToolList[i].LoadDataSet(0, 0f);
        }

        //アクティブスキルの所持数を０にする
        for (int i = 0; i < AppConfig.MAX_ACTIVE_SKILL_NUM; i++)
        {
            LocalData.I.activeSkillOpenList[i] = false;
            LocalData.I.activeSkillCoollList[i] = 0f;
            activeSkillDataList[i].Reset();
        }

        //ステージの情報をリセット
        stageData.Reset();

        //ゲーム内データのリセット
        LocalData.I.nowStageNum = 1;
        // The stage count restarts at 1 while the phase index restarts at 0, and the phase HP and
        // collected money are cleared.
        LocalData.I.nowPhaseNum = 0;
        LocalData.I.nowPhaseHp = 0;
        LocalData.I.nowState = GameManager.STATE.NONE;
        LocalData.I.collectMoney = 0;

        // The restart counter is bumped once, here, through the setter that checks the achievement.
        userData.achiveData.totalRestCount += 1;

        //再計算させる
        GameManager.Instance.Reset();

        //ラベルの更新
        LabelManager.Instance.UpdateLabel();
        // The cooking tool controller is re-initialized last, after the labels, and sees the
        // cleared tool flags.
        CookingToolCtrl.Instance.Init();
    }
}
