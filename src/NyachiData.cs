/*
 * Tracks a levelled per-tap value (CpT) together with its next-level value, its upgrade costs and
 * a timer that triggers taps. The level lives in LocalData.I.nyachiLevel. The constructor and
 * UpdateParam both pick the id row from nyachiDb by level, then call CulcCpt, which loads tap
 * values and costs from nyachiMoneyTbl. The getters add passive-skill percentages on each read.
 * Update taps through the given TapAction on a timer while an active skill is on, and Reset
 * returns to level 1.
 */
using System;
using Framework;

public class NyachiData
{
    /// <summary>
    /// Top level: UpdateParam clamps to it, isLevelMax tests equality with it, and the bulk costs
    /// must stay within it.
    /// </summary>
    private const int MAX_LEVEL = 999;
    private decimal _CpT  = 0;
    private decimal _nextCpt = 0;
    private decimal _needMoney = 0;
    private decimal _needMoney10 = 0;
    private decimal _needMoney100 = 0;
    /// <summary>
    /// Seconds since the last automatic tap. It is an instance field, so unlike the level it is not
    /// kept in LocalData and restarts at 0 on construction and on Reset.
    /// </summary>
    private float interval;

    public NyachiData( int level )
    {
        isOneShot = false;
        interval = 0;
        // Stored without the clamp that UpdateParam applies.
        this.level = level;

        // Keeps the id of the last row whose threshold in column 1 is at most the level, and stops
        // at the first higher one, so rows must be in ascending threshold order. With thresholds
        // 1, 10 and 50, level 12 picks the row with threshold 10. If the first threshold is
        // already above the level, id stays at its default 0.
        for( int i = 0; i < Core.Instance.App.nyachiDb.count; i++ ) {
            int lv = Core.Instance.App.nyachiDb.getInt(i, 1);
            if( this.level >= lv ) {
                id = Core.Instance.App.nyachiDb.getInt(i, 0);
            }
            else {
                break;
            }
        }

        // The id read from column 0 is used as the row number here.
        name = Core.Instance.App.nyachiDb.getStr(id, 2);
        description = Core.Instance.App.nyachiDb.getStr(id, 3);

        CulcCpt( this.level );
    }

    
    public int id { get; private set; }
    public string name { get; private set; }
    public string description { get; private set; }

    public int level {
        get { return LocalData.I.nyachiLevel; }
        private set { LocalData.I.nyachiLevel = value; }
    }

    // tap率は常にかかっていい
    public decimal CpT {
        get {
            // The bonus is rounded up to a whole number: base 10 with a combined percentage of
            // 0.15 gives 1.5, rounded up to 2, so CpT reads 12; the total is capped at
            // AppConfig.MAX_NYAN.
            decimal addCpT = Decimal.Ceiling(_CpT * (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT) + Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpTandTCpS)));
            if( (_CpT + addCpT) >= AppConfig.MAX_NYAN ) {
                return AppConfig.MAX_NYAN;
            }
            return _CpT + addCpT; 
        }
        private set {
            if( value >= AppConfig.MAX_NYAN ) {
                _CpT = AppConfig.MAX_NYAN;
            }
            else {
                _CpT = value;
            }
        }
    }
    // tap率は常にかかっていい
    public decimal nextCpt {
        get {
            decimal addNextCpt = Decimal.Ceiling(_nextCpt * (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpT) + Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.CpTandTCpS)));
            if( (_nextCpt + addNextCpt) >= AppConfig.MAX_NYAN ) {
                return AppConfig.MAX_NYAN;
            }
            return _nextCpt + addNextCpt;
        }
        private set {
            if( value > AppConfig.MAX_NYAN ) {
                _nextCpt = value;
            }
            else {
                _nextCpt = value;
            }
        }
    }
    public decimal nextAddCpt { get; private set; }
    public decimal needMoney {
        // LEVEL passive discount taken on each read: a stored 500 with a percentage of 0.2 reads
        // as 400.
        get { return (_needMoney - (_needMoney * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney = value; }
    }
    public decimal needMoney10
    {
        get { return (_needMoney10 - (_needMoney10 * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney10 = value; }
    }
    public decimal needMoney100
    {
        get { return (_needMoney100 - (_needMoney100 * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL))); }
        private set { _needMoney100 = value; }
    }
    public bool isLevelMax {
        get { return level == MAX_LEVEL; }
    }
    public bool isOneShot { get; private set; }

    public void Update( UiManager uiManager, TapAction tapAction )
    {// ニャン達人がONの時毎秒タップ
        if( Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_04].isSkillActive ) {
            // Taps happen every 1/param seconds, so param 4 fires every 0.25 s. The timer is
            // zeroed rather than reduced, so leftover time is dropped, and it only advances while
            // the skill is active.
            if( interval >= (1.0f / Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_04].param) ) {
                tapAction.OnPressTapArea();
                // The gauge is reduced by tapAction.damage as read after OnPressTapArea has run.
                uiManager.GaugeReduce(tapAction.damage);
                interval = 0;
            }
            interval += UnityEngine.Time.deltaTime;
        }
    }

    public void UpdateParam( int level )
    {
        if( level > NyachiData.MAX_LEVEL ) {
            this.level = NyachiData.MAX_LEVEL;
        }
        else {
            this.level = level;
        }
        // Same threshold scan as the constructor, but a level below every threshold keeps the
        // previous id instead of 0.
        for( int i = 0; i < Core.Instance.App.nyachiDb.count; i++ ) {
            int lv = Core.Instance.App.nyachiDb.getInt(i, 1);
            if( this.level >= lv ) {
                id = Core.Instance.App.nyachiDb.getInt(i, 0);
            }
            else {
                break;
            }
        }

        name = Core.Instance.App.nyachiDb.getStr(id, 2);
        description = Core.Instance.App.nyachiDb.getStr(id, 3);

        CulcCpt( this.level );
    }

    public void CulcCpt( int lv )
    {
        // Column 1 of nyachiMoneyTbl holds the tap value and column 0 the cost, both read at row
        // lv.
        CpT = decimal.Parse(Core.Instance.App.nyachiMoneyTbl.getStr(lv, 1));
        // isLevelMax checks the stored level, not lv, so callers pass this.level to keep the two
        // in step.
        if( !isLevelMax ) {
            nextCpt = decimal.Parse(Core.Instance.App.nyachiMoneyTbl.getStr(lv + 1, 1));
            // Both values come through the boosted getters, so the passive bonus and its rounding
            // up apply to each one before subtracting.
            nextAddCpt = nextCpt - CpT;
            // Unlike the cooking tools, the cost is read from row lv itself rather than lv + 1.
            needMoney = decimal.Parse(Core.Instance.App.nyachiMoneyTbl.getStr(lv, 0));
            // Bulk costs are offered only while lv plus 10 or plus 100 stays within 999; otherwise
            // 0 means they are unavailable.
            if (lv + 10 <= MAX_LEVEL)
            {
                decimal money = 0;
                for (int i = 0; i < 10; i++)
                {
                    // Example: lv 5 sums rows 5 through 14; lv 989 is the last that qualifies
                    // (rows up to 998), and lv 990 gets 0.
                    money += decimal.Parse(Core.Instance.App.nyachiMoneyTbl.getStr(lv + i, 0));
                }
                needMoney10 = money;
            }
            else
            {
                needMoney10 = 0;
            }

            if (lv + 100 <= MAX_LEVEL)
            {
                decimal money = 0;
                for (int i = 0; i < 100; i++)
                {
                    // lv 899 sums rows 899 through 998; any higher lv gets 0.
                    money += decimal.Parse(Core.Instance.App.nyachiMoneyTbl.getStr(lv + i, 0));
                }
                needMoney100 = money;
            }
            else
            {
                needMoney100 = 0;
            }
        }
        else {
            // At MAX_LEVEL, CpT is still loaded above, but the gain and every cost are 0.
            nextAddCpt = 0;
            needMoney = 0;
            needMoney10 = 0;
            needMoney100 = 0;
        }
    }

    public void Reset() {
        isOneShot = false;
        interval = 0;
        // Writes 1 to LocalData before UpdateParam reloads the row, name and all derived values
        // for level 1.
        level = 1;
        UpdateParam(level);
    }
}
