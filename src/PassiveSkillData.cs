/*
 * Holds one passive effect of a skill. Its row in passiveDb supplies the target, the scaling range
 * and the base value, and the current level turns these into param, the amount this effect adds to
 * the shared passiveDic total for its target. SetLevel is the path that changes param, and the
 * param setter keeps passiveDic in step by swapping the old contribution for the new one.
 * Dismantling withdraws the contribution and returns the effect to level 0.
 */
using UnityEngine;

public class PassiveSkillData
{
    public PassiveSkillData(){}

    /// <summary>
    /// Every column is read before SetLevel runs, because the level formula needs min, max and
    /// initial_param, and the param setter needs target to pick the passiveDic entry.
    /// </summary>
    public PassiveSkillData(int id, int level){
        this.id = Framework.Core.Instance.App.passiveDb.getInt(id, 0);
        name = Framework.Core.Instance.App.passiveDb.getStr(id, 2);
        target = (TARGET)Framework.Core.Instance.App.passiveDb.getInt(id, 1);
        initial_param = Framework.Core.Instance.App.passiveDb.getInt(id, 6);
        denominator = Framework.Core.Instance.App.passiveDb.getInt(id, 5);
        min = Framework.Core.Instance.App.passiveDb.getInt(id, 6);
        max = Framework.Core.Instance.App.passiveDb.getInt(id, 7);
        SetLevel(level);
    }

    public int id
    { get; private set; }
    public string name
    { get; private set; }
    public int level
    { get; private set; }
    public TARGET target
    { get; private set; }
    public int initial_param
    { get; private set; }

    /// <summary>
    /// _param mirrors what this instance has added to passiveDic[target], and Dismantling subtracts
    /// it directly.
    /// </summary>
    private int _param;
    public int param
    {
        get { return _param; }
        private set
        {
            // At level 1 or below the old value is not taken back, so only levels above 1 swap
            // contributions. SetLevel assigns level before param, so this test sees the new level.
            if(level > 1)
                Framework.Core.Instance.App.passiveDic[target] -= _param;
            Framework.Core.Instance.App.passiveDic[target] += value;
            _param = value;
        }
    }
    public int next_param { get; private set; }
    public int denominator { get; private set; }
    public int min { get; private set; }
    public int max { get; private set; }

    private bool invert {
        get { return initial_param < 0; }
    }

    public void SetLevel(int lv){
        level = lv;
        // At level 0 the active value is zero and next_param is the level 1 value, initial_param.
        if(lv == 0){
            param = 0;
            next_param =  Mathf.FloorToInt(level * ((max - min)/9f)) + initial_param;
        }else{
            // Each level past 1 adds a step of (max - min)/9, and the floor is taken over the
            // whole product, so level 10 gets nine steps. Example: min 10, max 28 and
            // initial_param 10 give a step of 2, so level 3 gives floor(2*2)+10 = 14 and level 10
            // gives 28.
            param = Mathf.FloorToInt((level - 1) * ((max - min)/9f)) + initial_param;
            if(level < SkillData.MAX_LEVEL){
                next_param = Mathf.FloorToInt(level * ((max - min)/9f)) + initial_param;
            }else{
                // At SkillData.MAX_LEVEL there is no following level, so next_param is 0.
                next_param = 0;
            }
        }
    }

    /// <summary>
    /// The contribution is subtracted first. SetLevel(0) then sets param to 0 without subtracting
    /// again because level is 0, so the amount is removed once.
    /// </summary>
    public void Dismantling(){
        Framework.Core.Instance.App.passiveDic[target] -= _param;
        SetLevel(0);
    }

    /// <summary>
    /// Each value is a key of passiveDic, which holds the per-target sum of param values.
    /// </summary>
    public enum TARGET {
        NONE,               //な
        ACTIVE_TIME,        //アクティブスキル効果時間
        ACTIVE_COOL,        //アクティブスキルクールタイム短縮
        CpT,                //秒間タップ数
        NYAN,               //こーじとんの単価増加
        TCpS,               //秒間作業増加
        CpTandTCpS,         //秒間作業増加とタップの割合増加
        LEVEL,              //スキルのコスト減少
        COOK_COST,          //料理アップグレード単価減少
        TOOL_DURABILITY,    //調理用具の耐久度減少
        BOSS_COST,          //ボスに請求される単価減少
        NYACHI_POINT,       //猫ちポイント増量
        FEVER_TIME,         //フィーバー時間の増加
        BOSS_TIME,          //ボスに出会うまでの時間の増加
        ACTIVE_TIME_01,     //アクティブスキル02の持続時間
        ACTIVE_TIME_02,     //アクティブスキル03の持続時間
        ACTIVE_TIME_03,     //アクティブスキル04の持続時間
        ACTIVE_TIME_04,     //アクティブスキル05の持続時間
        ACTIVE_TIME_05,     //アクティブスキル06の持続時間
        ACTIVE_COOL_01,     //アクティブスキル02のクールタイム
        ACTIVE_COOL_02,     //アクティブスキル03のクールタイム
        ACTIVE_COOL_03,     //アクティブスキル04のクールタイム
        ACTIVE_COOL_04,     //アクティブスキル05のクールタイム
        ACTIVE_COOL_05,     //アクティブスキル06のクールタイム
        CpT_01,             //スキル終了後秒間タップ上がる量（右クリック）
        CpT_02,             //スキル終了後秒間タップ上がる量（左クリック）
        CpT_03,             //スキル終了後秒間タップ上がる量（中洋和菓子の魂）
        CpT_04,             //スキル終了後秒間タップ上がる量（ランニング）
        CpT_05,             //スキル終了後秒間タップ上がる量（日本の魂）
        CpT_06,             //スキル終了後秒間タップ上がる量（日本インスタントの魂）
        CpT_07,             //スキル終了後秒間タップ上がる量（中華の魂）
        CpT_08,             //スキル終了後秒間タップ上がる量（洋風の魂）
        CpT_09,             //スキル終了後秒間タップ上がる量（イタリアンの魂）
        CpT_10,             //スキル終了後秒間タップ上がる量（エスニックの魂）
        CpT_11,             //スキル終了後秒間タップ上がる量（和菓子の魂）
        CpT_12,             //スキル終了後秒間タップ上がる量（洋菓子の魂）
        CpT_13,             //スキル終了後秒間タップ上がる量（コンビニの魂）
        CpT_14,             //スキル終了後秒間タップ上がる量（鍋料理の魂）
        CpT_15,             //スキル終了後秒間タップ上がる量（バイト）
        ACTIVE_2_UP,        //アクティブスキル02の増加量が倍増(1:倍増,0:通常)
        MAX
    }
}
