/*
 * Holds one active skill built from a row of the active skill table, with its level and remaining
 * cool time stored in LocalData lists keyed by the skill id so they persist outside the object.
 * SetLevel turns a level into effect value, duration, next-level gains and upgrade costs by linear
 * interpolation between the table's min and max columns, and Reset returns the skill to level 0.
 * The getters for param, time, delay and the costs apply passive-skill percentages each time they
 * are read, so the stored values stay unmodified and passive changes show without calling SetLevel
 * again.
 */
using Framework;
using UnityEngine;

public class ActiveSkillData
{
    //スキルのタイプ
    public enum TYPE
    {
        NONE = 0,
        TAP_UP = 1,     //一定時間の間、手動操作時の入手にゃん増加
        ONE_SHOT = 2,    //料理完成後、経験値加算
        COOK_RATE_UP = 3,    //一定時間の間、料理作成ゲージの上昇率が上がる
        AUTO_TAP = 4,    //一定時間の間、料理が勝手に作成される
        GET_NYAN = 5    //一定時間の間、にゃんを入手し続ける
    }

    /// <summary>
    /// Format string with {0} for the effect value and {1} for the duration, filled in by the
    /// description getter.
    /// </summary>
    private string _description;
    /// <summary>
    /// Raw upgrade costs as set by SetLevel; the getters subtract the LEVEL passive share, so 1000
    /// with a passive value of 0.1 reads as 900.
    /// </summary>
    private decimal _needMoney;
    private decimal _needMoney10;
    private decimal _needMoney100;
    private int _param;
    private int _time;
    private int _delay;
    /// <summary>
    /// Public flag; within this class only the constructor and Reset change it.
    /// </summary>
    public bool isSkillActive;
    /// <summary>
    /// Set once the level is clamped to max_level and cleared only by the constructor and Reset;
    /// while set, SetLevel reports zero gains and zero costs.
    /// </summary>
    private bool isLevelMax;

    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// Stored in LocalData.I.activeSkillLevelList at id, so reading or writing level touches the
    /// persisted value directly.
    /// </summary>
    public int level
    {
        get
        {
            return LocalData.I.activeSkillLevelList[id];
        }
        private set { LocalData.I.activeSkillLevelList[id] = value; }
    }
    public int min_level { get; private set; }
    public int max_level { get; private set; }
    public string description
    {
        get
        {
            // At level 0 the text shows initial_param, the value the skill gets once learned,
            // instead of param.
            if (level == 0)
                return string.Format(_description, (float)initial_param, time);
            return string.Format(_description, (float)param, time);
        }
        private set { _description = value; }
    }
    public decimal needMoney
    {
        get
        {
            return _needMoney - _needMoney * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL);
        }
        private set { _needMoney = value; }
    }
    public decimal needMoney10
    {
        get
        {
            return _needMoney10 - _needMoney10 * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL);
        }
        private set { _needMoney10 = value; }
    }
    public decimal needMoney100
    {
        get
        {
            return _needMoney100 - _needMoney100 * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL);
        }
        private set { _needMoney100 = value; }
    }
    public int initial_price { get; private set; }
    /// <summary>
    /// Only ONE_SHOT scales its value by a passive, and the increase is truncated: 15 with 0.25
    /// becomes 15 + 3 = 18.
    /// </summary>
    public int param
    {
        get
        {
            switch (type)
            {
                case TYPE.TAP_UP:
                    return (_param);
                case TYPE.ONE_SHOT:
                    return (_param + (int)(_param * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_2_UP)));
                case TYPE.COOK_RATE_UP:
                    return (_param);
                case TYPE.AUTO_TAP:
                    return (_param);
                case TYPE.GET_NYAN:
                    return (_param);
                default:
                    return _param;
            }
        }
        private set { _param = value; }
    }
    public int initial_param { get; private set; }
    public int min_param { get; private set; }
    public int max_param { get; private set; }
    public float denominator { get; private set; }
    public string iconRid { get; private set; }
    public string textRid { get; private set; }
    public string telopRid { get; private set; }
    /// <summary>
    /// Every type except ONE_SHOT lengthens its duration by its own passive, with the added part
    /// truncated to a whole number.
    /// </summary>
    public int time
    {
        get
        {
            switch (type)
            {
                case TYPE.TAP_UP:
                    return (_time + (int)(_time * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_TIME_01)));
                case TYPE.ONE_SHOT:
                    return (_time);
                case TYPE.COOK_RATE_UP:
                    return (_time + (int)(_time * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_TIME_03)));
                case TYPE.AUTO_TAP:
                    return (_time + (int)(_time * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_TIME_04)));
                case TYPE.GET_NYAN:
                    return (_time + (int)(_time * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_TIME_05)));
                default:
                    return _time;
            }
        }
        private set { _time = value; }
    }
    /// <summary>
    /// Each type shortens its delay by its matching passive, so 60 with 0.1 becomes 60 − 6 = 54.
    /// </summary>
    public int delay
    {
        get
        {
            switch (type)
            {
                case TYPE.TAP_UP:
                    return (_delay - (int)(_delay * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_COOL_01)));
                case TYPE.ONE_SHOT:
                    return (_delay - (int)(_delay * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_COOL_02)));
                case TYPE.COOK_RATE_UP:
                    return (_delay - (int)(_delay * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_COOL_03)));
                case TYPE.AUTO_TAP:
                    return (_delay - (int)(_delay * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_COOL_04)));
                case TYPE.GET_NYAN:
                    return (_delay - (int)(_delay * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.ACTIVE_COOL_05)));
                default:
                    return _delay;
            }
        }
        private set { _delay = value; }
    }
    public int needNyachiLevel { get; private set; }
    /// <summary>
    /// Stored in LocalData.I.activeSkillCoollList at id; SetCoolTime clamps negatives to 0, while
    /// this setter stores any value.
    /// </summary>
    public float coolTime
    {
        get
        {
            return LocalData.I.activeSkillCoollList[id];
        }
        set { LocalData.I.activeSkillCoollList[id] = value; }
    }
    public TYPE type { get; private set; }
    /// <summary>
    /// Gain in effect from the next level, already divided by denominator; addTime is the matching
    /// gain in duration.
    /// </summary>
    public float addParam { get; private set; }
    public int addTime { get; private set; }

    public ActiveSkillData(int id, int level)
    {
        isSkillActive = false;
        isLevelMax = false;
        this.id = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.ID);
        // The skill type is the id itself, so id 1 is TAP_UP and 5 is GET_NYAN, and the money
        // table column (int)type - 1 starts at 0.
        type = (TYPE)this.id;
        name = Framework.Core.Instance.App.activeSkillData.getStr(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.name);
        denominator = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.denominator);
        min_level = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.min_level);
        max_level = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.max_level);
        description = Framework.Core.Instance.App.activeSkillData.getStr(id, (int)ACTIVE_SKILL_DATA.COLUMN.description);
        initial_param = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.ac_param);
        initial_price = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.ac_price);
        min_param = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.min);
        max_param = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.max);
        iconRid = Framework.Core.Instance.App.activeSkillData.getStr(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.iconRid);
        textRid = Framework.Core.Instance.App.activeSkillData.getStr(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.textRid);
        telopRid = Framework.Core.Instance.App.activeSkillData.getStr(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.teropRid);
        needNyachiLevel = Framework.Core.Instance.App.activeSkillData.getInt(this.id, (int)ACTIVE_SKILL_DATA.COLUMN.nyatti_level);
        // SetLevel runs last because its formulas need max_level, the param bounds, initial_param
        // and denominator loaded above.
        SetLevel(level);

    }

    /// <summary>
    /// アクティブスキルのクールタイム設定
    /// </summary>
    public void SetCoolTime(float coolTime)
    {
        if (coolTime >= 0)
            this.coolTime = coolTime;
        else
            this.coolTime = 0;
    }

    /// <summary>
    /// アクティブスキルのレベル設定 レベルに適した値を出力する
    /// </summary>
    public void SetLevel(int level)
    {
        // NONE rows keep whatever level is stored and get no derived values.
        if (type == TYPE.NONE) return;

        this.level = level;

        //レベルが最大値を超えてしまった時に最大値にしておく
        if (level >= max_level)
        {
            // A request at or above max_level stores max_level, so 120 with a max of 100 stores
            // 100; reaching exactly max_level also sets the flag.
            this.level = max_level;
            isLevelMax = true;
        }

        if (this.level > 0)
        {
            // Linear step from initial_param: with min_param 10, max_param 100, max_level 10,
            // initial_param 10 and level 4, (4 − 1) × 90 / 9 = 30, plus 10 gives 40; level 1
            // always yields initial_param.
            param = Mathf.FloorToInt((this.level - 1) * ((float)(max_param - min_param) / (max_level - 1))) + initial_param;
            var initial_time = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.min_time);
            var max_time = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.max_time);
            // Duration follows the same scheme between min_time and max_time.
            time = Mathf.FloorToInt((this.level - 1) * ((float)(max_time - initial_time) / (max_level - 1))) + initial_time;
            if (!isLevelMax)
            {
                // Next level's value minus the current one, over denominator: continuing the
                // example, level 5 gives 50, so (50 − 40) / 10 = 1 with a denominator of 10.
                addParam = ((float)(Mathf.FloorToInt((this.level) * ((float)(max_param - min_param) / (max_level - 1))) + initial_param - _param) / denominator);
                addTime = Mathf.FloorToInt((this.level) * ((float)(max_time - initial_time) / (max_level - 1))) + initial_time - _time;
                // The next level's cost is row level + 1 of the money table, in the column for
                // this type, parsed with decimal.Parse.
                needMoney = decimal.Parse(Framework.Core.Instance.App.tblActiveSkillMoney.getStr(level + 1, (int)type - 1));
                // The bulk costs are filled only while the 10 or 100 levels all fit up to max;
                // otherwise they are 0.
                if (level + 10 <= max_level)
                {
                    // Sums the next ten rows of the money table, so from level 3 this adds rows 4
                    // to 13.
                    decimal sum = 0;
                    for (var i = 0; i < 10; i++)
                    {
                        sum += decimal.Parse(Framework.Core.Instance.App.tblActiveSkillMoney.getStr(level + 1 + i, (int)type - 1));
                    }
                    needMoney10 = sum;
                }
                else needMoney10 = 0;
                if (level + 100 <= max_level)
                {
                    decimal sum = 0;
                    for (var i = 0; i < 100; i++)
                    {
                        sum += decimal.Parse(Framework.Core.Instance.App.tblActiveSkillMoney.getStr(level + 1 + i, (int)type - 1));
                    }
                    needMoney100 = sum;
                }
                else needMoney100 = 0;
            }
            else
            {
                // At max level there is nothing left to buy, so the gains and every cost read as
                // 0.
                addParam = 0;
                addTime = 0;
                needMoney = 0;
                needMoney10 = 0;
                needMoney100 = 0;
            }
        }
        else
        {
            // From level 0 the gain shown is the whole initial value, since learning the skill
            // takes it from nothing to initial_param.
            addParam = (float)initial_param / denominator;
            var initial_time = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.min_time);
            var max_time = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.max_time);
            // Level 0 duration is initial_time plus max_time over max_level − 1, truncated; with
            // 10, 100 and 10 that gives 10 + 11 = 21.
            time = initial_time + (int)(max_time / (max_level - 1f));
            // With this.level at 0 the floor term is 0, so addTime is initial_time minus the
            // duration just set.
            addTime = Mathf.FloorToInt((this.level) * ((float)(max_time - initial_time) / (max_level - 1))) + initial_time - _time;
            // When level is 0 this reads row 1 of the money table, the price of learning the
            // skill.
            needMoney = decimal.Parse(Framework.Core.Instance.App.tblActiveSkillMoney.getStr(level + 1, (int)type - 1));
        }
        // Delay is reloaded from the table on every call, whatever the level.
        delay = Framework.Core.Instance.App.activeSkillData.getInt(id, (int)ACTIVE_SKILL_DATA.COLUMN.delay);

    }

    /// <summary>
    /// Clears both flags, zeroes the stored cool time and writes level 0 back to LocalData;
    /// clearing isLevelMax lets a later SetLevel compute next-level costs again.
    /// </summary>
    public void Reset()
    {
        isSkillActive = false;
        isLevelMax = false;
        SetCoolTime(0);
        SetLevel(0);
    }
}
