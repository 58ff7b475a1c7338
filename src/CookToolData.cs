/*
 * Holds one cooking tool's fixed table data and its upgrade state, and turns table rows into
 * income per second, upgrade costs and timed gauge hits. The constructor reads the fixed fields
 * from cookToolDb and derives the type from the id. SetLevel, called directly or through
 * LoadDataSet, must run next to fill the base cps, next-level cps and cost fields from
 * cookToolCpsTbl and cookToolMoneyTbl. Level and interval live in LocalData lists indexed by id,
 * so any instance with the same id shares and persists them. The getters add passive-skill
 * percentages on every read, and Update spends the stored interval once per frame.
 */
using Framework;
using UnityEngine.UI;

public class CookToolData
{
    /// <summary>
    /// Each value is used as the column index into cookToolCpsTbl and cookToolMoneyTbl, so the
    /// order must match those tables' columns; NONE is -1, which id 0 maps to in the constructor.
    /// </summary>
    public enum TYPE : int
    {
        NONE = -1,
        POT,
        CUTTING_BOARD,
        KITCHEN_KNIFE,
        FRYPAN,
        TURNER,
        CHOPSTICKS,
        LADLE,
        BOWL,
        STRAINER,
        MIXER,
        KETTLE,
        WOK,
        STOVE,
        OVEN,
        REFRIGERATOR,
    }

    /// <summary>
    /// Upper bound for level: SetLevel clamps to it, isLevelMax tests equality with it, and the
    /// bulk-cost checks treat it as the last level that can be bought.
    /// </summary>
    public const int MAX_LEVEL = 1000;

	public CookToolData() { }
	public CookToolData( int id )
    {
        this.id = Core.Instance.App.cookToolDb.getInt(id, (int)MST_COOK_TOOL_DATA.COLUMN.id);
        // The cast happens before the subtraction, so id 1 gives POT (0), id 15 gives REFRIGERATOR
        // (14) and id 0 gives NONE (-1).
        type = (CookToolData.TYPE)id - 1;
        name = Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.name);
        description = Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.description);
        // decimal.Parse throws on a cell that is not a number, so a bad table value stops
        // construction here.
        baseAmount = decimal.Parse(Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.base_amount));
        // The starting price is row 1 of the money table in this tool's type column, the same cell
        // SetLevel reads for needMoney when level is 0.
        initialPrice = decimal.Parse(Core.Instance.App.cookToolMoneyTbl.getStr(1, (int)type));
        iconRid = Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.iconRid);
        textRid = Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.textRid);
        telopRid = Core.Instance.App.cookToolDb.getStr(id, (int)MST_COOK_TOOL_DATA.COLUMN.telopRid);
        // Both values stay zero until SetLevel loads the real ones; the cps setter still applies
        // its MAX_CPS cap.
        cps = 0;
        nextAddCps = 0;
    }

    /// <summary>
    /// Base values as read from the tables; the public getters add passive bonuses on top and never
    /// write back here.
    /// </summary>
    private decimal _cps;
    public decimal _nextCps;
    private decimal _needMoney;
    private decimal _needMoney10;
    private decimal _needMoney100;

    public int id { get; private set; }
    public string name { get; private set; }
    public string description { get; private set; }
    public decimal baseAmount { get; private set; }
    public decimal initialPrice { get; private set; }
    public int[] publicSkillList { get; private set; }

    public string iconRid { get; private set; }
    public string textRid { get; private set; }
    public string telopRid { get; private set; }

    /// <summary>
    /// Reads and writes LocalData.I.cookToolLevelList at this id, so the level persists with local
    /// data and is shared by every instance with the same id.
    /// </summary>
    public int level {
        get { return LocalData.I.cookToolLevelList[id]; }
        private set { LocalData.I.cookToolLevelList[id] = value; }
    }
    public TYPE type { get; private set; }
    public decimal cps { 
        get {
            // Shared boost for all tools: the base times the sum of the TCpS and CpTandTCpS
            // percentages.
            decimal addCps = _cps * (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.TCpS)
                                     + Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpTandTCpS));

            decimal addPassiveParam = 0;
            // Each type adds its own percentage, CpT_01 for POT through CpT_15 for REFRIGERATOR in
            // declaration order; NONE matches no case and adds nothing.
            switch( type ) {
            case TYPE.POT:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_01);
                break;

            case TYPE.CUTTING_BOARD:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_02);
                break;

            case TYPE.KITCHEN_KNIFE:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_03);
                break;

            case TYPE.FRYPAN:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_04);
                break;

            case TYPE.TURNER:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_05);
                break;

            case TYPE.CHOPSTICKS:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_06);
                break;

            case TYPE.LADLE:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_07);
                break;

            case TYPE.BOWL:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_08);
                break;

            case TYPE.STRAINER:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_09);
                break;

            case TYPE.MIXER:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_10);
                break;

            case TYPE.KETTLE:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_11);
                break;

            case TYPE.WOK:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_12);
                break;

            case TYPE.STOVE:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_13);
                break;

            case TYPE.OVEN:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_14);
                break;

            case TYPE.REFRIGERATOR:
                addPassiveParam = _cps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_15);
                break;
            }
 
            // Example: base 100 with TCpS 0.2, CpTandTCpS 0.1 and a tool percentage of 0.05 gives
            // 100 + 30 + 5 = 135, which is then capped at AppConfig.MAX_CPS.
            decimal ret = _cps + addCps + addPassiveParam;
            if( ret >= AppConfig.MAX_CPS ) {
                ret = AppConfig.MAX_CPS;
            }

            return ret;
        }
        private set {
            // Only the base is capped here, so the getter caps again because the bonuses can push
            // a capped base past MAX_CPS.
            _cps = value;
            if( _cps >= AppConfig.MAX_CPS ) {
                _cps = AppConfig.MAX_CPS;
            }
        }
    }
    public decimal nextCps {
        get {
            // Applies the same bonus formula as cps to the next level's base value, so the
            // comparison in SetLevel compares two boosted figures.
            decimal addCps = _nextCps * (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.TCpS)
                                       + Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpTandTCpS));
            decimal addPassiveParam = 0;
            switch( type ) {
            case TYPE.POT:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_01);
                break;

            case TYPE.CUTTING_BOARD:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_02);
                break;

            case TYPE.KITCHEN_KNIFE:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_03);
                break;

            case TYPE.FRYPAN:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_04);
                break;

            case TYPE.TURNER:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_05);
                break;

            case TYPE.CHOPSTICKS:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_06);
                break;

            case TYPE.LADLE:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_07);
                break;

            case TYPE.BOWL:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_08);
                break;

            case TYPE.STRAINER:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_09);
                break;

            case TYPE.MIXER:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_10);
                break;

            case TYPE.KETTLE:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_11);
                break;

            case TYPE.WOK:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_12);
                break;

            case TYPE.STOVE:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_13);
                break;

            case TYPE.OVEN:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_14);
                break;

            case TYPE.REFRIGERATOR:
                addPassiveParam = _nextCps * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT_15);
                break;

            default: break;
            }
      
            decimal ret = _nextCps + addCps + addPassiveParam;
            if( ret >= AppConfig.MAX_CPS ) {
                ret = AppConfig.MAX_CPS;
            }

            return ret;
        }
        set {
            // Stored without a cap; the cap is applied only when the value is read.
            _nextCps = value;
        }
    }
    public decimal nextAddCps { get; private set; } // NEXTに上がると何ps上がるか
    /// <summary>
    /// Seconds stored toward the next gauge hit, kept in LocalData.I.cookToolIntervalList by id so
    /// progress persists with local data.
    /// </summary>
    public float interval {
        get { return LocalData.I.cookToolIntervalList[id]; }
        set { LocalData.I.cookToolIntervalList[id] = value; }
    }
    public decimal needMoney {
        // Cost after the LEVEL passive discount: a stored 1000 with a percentage of 0.1 reads as
        // 900. The discount is taken on every read, so the stored value stays the raw table
        // figure.
        get { return (_needMoney - (_needMoney * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney = value; }
    }
    public decimal needMoney10
    {
        // Same discount on the ten-level sum; a stored 0 still reads as 0, so the unavailable
        // marker survives the discount.
        get { return (_needMoney10 - (_needMoney10 * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney10 = value; }
    }
    public decimal needMoney100
    {
        get { return (_needMoney100 - (_needMoney100 * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney100 = value; }
    }
    public bool isLevelMax {
        // Exact equality is enough because SetLevel clamps any level above MAX_LEVEL down to it.
        get { return level == CookToolData.MAX_LEVEL; }
    }

    public void Update( UiManager uiManager )
    {
        // A tool that is not yet open in LocalData, or that has id 0, does not tick, so its
        // interval does not grow.
        if( LocalData.I.cookToolOpenList[id] && id != 0 ) {
            if( interval >= 1 ) {
                // Each full second of interval deals this tool's boosted cps to the gauge once. At
                // most one hit lands per frame, and any extra interval carries over to later
                // frames.
                uiManager.GaugeReduce(cps);

                // 剛力
                if( Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_03].isSkillActive ) {
  
                    // The effect plays only on frames where a hit lands.
                    CookingToolCtrl.Instance.OnPlayFireDance(id);
                }

                // Subtracting 1 rather than zeroing keeps the fraction past the second, so hits
                // stay on a one-second rhythm however long the frames are.
                interval--;
            }

            //　Skill剛力が発動中な速度をアップさせる
            if( Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_03].isSkillActive ) {
                // While the skill is active, the interval also grows by param percent of the frame
                // time: param 50 makes it grow 1.5 times as fast, so hits come about every 0.67 s.
                interval += UnityEngine.Time.deltaTime * (Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_03].param / 100.0f);
            }

            interval += UnityEngine.Time.deltaTime;
        }
    }
    public void LoadDataSet( int level, float interval )
    {
        // SetLevel runs first and writes the level list; the interval is set afterward even when
        // SetLevel returns early for type NONE.
        SetLevel( level );
        this.interval = interval;
    }

    public void SetLevel( int level )
    {
        // Type NONE (id 0) leaves every field unchanged, including the stored level.
        if( type == CookToolData.TYPE.NONE ) {
            return;
        }

        // The level is written to LocalData before the clamp, so an out-of-range value is stored
        // until the clamp writes MAX_LEVEL back.
        this.level = level;
         
        if(this.level > MAX_LEVEL) {
            this.level = MAX_LEVEL;
        }

        // Current cps comes from the row equal to the level and next cps from row level + 1, both
        // in this tool's type column.
        cps      = decimal.Parse(Core.Instance.App.cookToolCpsTbl.getStr(this.level, (int)type));
        nextCps = decimal.Parse(Core.Instance.App.cookToolCpsTbl.getStr(this.level + 1, (int)type));
        // When the next value is higher, nextAddCps is the gain (for example 150 - 120 = 30), or 0
        // at MAX_LEVEL. When it is not higher, the whole next value is used as the gain.
        if (nextCps > cps)
        {
            if (!isLevelMax) {
                nextAddCps = nextCps - cps;
            }
            else {
                nextAddCps = 0;
            }
        }
        else
        {
            nextAddCps = nextCps;
        }

        if (!isLevelMax)
        {
            // The cost of one level is the money-table row for the level being reached, level + 1;
            // at level 0 that is row 1, the same cell as initialPrice.
            needMoney = decimal.Parse(Core.Instance.App.cookToolMoneyTbl.getStr(this.level + 1, (int)type));
            // Bulk costs are offered only when ten more levels fit up to MAX_LEVEL; otherwise 0
            // marks the bulk purchase as unavailable.
            if (level + 10 <= CookToolData.MAX_LEVEL)
            {
                // Example: at level 5 the loop adds rows 6 through 15. Level 990 still qualifies
                // and reads rows up to 1000, while level 991 gets 0. The parameter level equals
                // this.level whenever this branch runs.
                decimal money = 0;
                for (int i = 0; i < 10; i++)
                {
                    // The ten-level sum starts at row level+1, the row needMoney reads.
                    money += decimal.Parse(Core.Instance.App.cookToolMoneyTbl.getStr(level + 1 + i, (int)type));
                }
                needMoney10 = money;
            }
            else
            {
                needMoney10 = 0;
            }

            // Same scheme over 100 rows: level 900 sums rows 901 through 1000, and any level above
            // 900 gets 0.
            if (level + 100 <= CookToolData.MAX_LEVEL)
            {
                decimal money = 0;
                for (int i = 0; i < 100; i++)
                {
                    money += decimal.Parse(Core.Instance.App.cookToolMoneyTbl.getStr(level + 1 + i, (int)type));
                }
                needMoney100 = money;
            }
            else
            {
                needMoney100 = 0;
            }
        }
        else
        {
            // At MAX_LEVEL every cost is 0, and the discount getters also return 0 for it.
            needMoney = 0;
            needMoney10 = 0;
            needMoney100 = 0;
        }
    }
}
