/*
 * Models one achievement whose current tier is a row of the achievement table, found as a base row
 * plus the number of times the achievement has been claimed. The claim count lives in
 * LocalData.I.achieveCompList at this object's index, so it outlasts the object, and the
 * constructor and UpdateData read every column of the row it selects. CompCheck compares the
 * player's tracked totals in achiveData against the row's param to set isComp. GetReward applies
 * the row's reward, advances the count and reloads, so the next tier is read and checked at once.
 */
using Framework;
using UnityEngine;

public class AchievementData
{
    //実績の計測タイプ
    public enum MEASURE
    {
        NONE = 0,     //計測しない
        INSTANT = 1,    //瞬時間計測
        ACCUMULATION = 2    //累積計測
    };

    //リセット
    public enum RESET
    {
        NONE = 0,  //なし
        TRUE = 1,   //リセット時に消える
        FALSE = 2   //リセット時に消えない
    };

    //条件タイプ
    public enum TYPE
    {
        /// <summary>
        /// A NONE row makes param read as "0", makes isComp read false and is passed over by every
        /// comparison in CompCheck.
        /// </summary>
        NONE = -1,
        NYAN = 0,     //手持ちにんねんを参照
        STAGE = 1,      //最高到達フロアを参照
        BOSS = 2,          //倒したクエスト数
        COOK_SPEED = 3,   //作成速度
        SKILL_COUNT = 4,      //獲得スキル数
        NYACHI_POINT = 5,       //ニャチポイント
        TAP_COUNT = 6,      //タップ回数
        FEVER_COUNT = 7,      //フィーバー回数
        JP_COUNT = 8,      //和食のモンスターを倒す
        CHINA_COUNT = 9,      //中華のモンスターを倒す
        WESTERN_COUNT = 10,      //洋食のモンスターを倒す
        NOODLES_COUNT = 11,      //麺類のモンスターを倒す
        DESSERT_COUNT = 12,      //デザートと喫茶のモンスターを倒す
        RESET_COUNT = 13,      //リセット回数
        /// <summary>
        /// This is the only type checked with "at most" rather than "at least", and its param
        /// counts hours.
        /// </summary>
        CLEAR_TIME = 14,          //クリア時間(時間以内にゲーム最終クエストをクリア)
    };

    /// <summary>
    /// Cast from the reward column; GetReward acts only on STAMP, NYAN and NYACHI_POINT, yet
    /// returns whichever value the row held.
    /// </summary>
    public enum REWARD
    {
        NONE = 0,
        DIAMOND = 1,        //ダイヤ
        STAMP = 2,          //スタンプ
        NYAN = 3,           //にゃん
        NYACHI_POINT = 4,   //ニャチポイント
    }

    private string _param;
    /// <summary>
    /// Backing flag written by CompCheck, GetReward and the public setter; the getter masks it to
    /// false for NONE rows.
    /// </summary>
    private bool _isComp;

    /// <summary>
    /// Slot in LocalData.I.achieveCompList that holds this achievement's claim count.
    /// </summary>
    public int index { get; private set; }
    public int id { get; private set; }

    //実績名
    public string name { get; private set; }

    //実績説明
    public string description { get; private set; }

    /// <value>計測タイプ(0:対象なし 1:瞬時間計測 2:累積計測)</value>
    public MEASURE isMeasure { get; private set; }

    /// <value>リセット判定(0:対象なし 1:リセットで消える 2:リセットで消えない)</value>
    public RESET isReset { get; private set; }

    /// <value>条件タイプ(-1:対象なし 0:手持ちにんねん 1:最高到達フロア 2:倒したクエスト数 3:作成速度以上 4:獲得スキル数 5:ニャチポイント 6:タップ回数 7:フィーバー回数 8:和食のモンスターを討伐 9:中華のモンスターを討伐 10:洋食のモンスターを討伐 11:麺類のモンスターを討伐 12:デザートと喫茶のモンスターを討伐 13:リセット回数 14:クリア時間)</value>
	public TYPE type{get; private set;}

    /// <value>数値条件(条件の数値として扱う　条件タイプが対象なしの場合いらない)</value>
    public string param{
        get
        {
            // For a NONE row the stored text is ignored and callers get "0", which parses as zero
            // with both int.Parse and decimal.Parse.
            if (type == TYPE.NONE) { return "0"; }
            return _param;
        }
        private set { _param = value; }
    }

    /// <value>実績アイコンのリソースID</value>
    public string iconRid { get; private set; }

    /// <value>報酬の種類 0:報酬なし 1:ダイヤ 2:スタンプ 3:にゃん 4:ニャチポイント</value>
	public REWARD reward_type{ get; private set; }

    /// <value>報酬配布対象ID</value>
    public int inventory_id { get; private set; }

    /// <value>数量</value>
    public decimal quantity { get; private set; }

    /// <value>達成しているかどうか</value>
    public bool isComp
    {
        get
        {
            // A NONE row never reports as complete, even if _isComp was set through the public
            // setter.
            if( type == TYPE.NONE ) { return false; }
            return _isComp;
        }
        set { _isComp = value; }
    }

    /// <summary>
    /// The claim count is read from and written to the shared LocalData list on every access, so
    /// two objects with the same index share it; adding 1 moves every table lookup one row down.
    /// </summary>
    public int clear_num
    {
        get
        {
            return LocalData.I.achieveCompList[index];
        }
        private set
        {
            LocalData.I.achieveCompList[index] = value;
        }
    }

    /// <summary>
    /// Base row of the tier chain; every lookup adds clear_num to it, so base row 20 with clear_num
    /// 3 reads row 23.
    /// </summary>
    private MST_ACHIEVEMENT_DATA.ROW row;

    /// <summary>
    /// The clear_num argument is written into LocalData here, replacing whatever count was stored
    /// at index before any column is read.
    /// </summary>
    public AchievementData( int index, MST_ACHIEVEMENT_DATA.ROW row, int clear_num )
    {
        this.index = index;
        this.row = row;
        this.clear_num = clear_num;
        // Every lookup uses the row stored above plus clear_num, so both must be assigned before
        // this point.
        id = Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.id);
        name = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.name);
        description = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.description);
        param = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.param);
        isMeasure = (MEASURE)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.measure);
        isReset = (RESET)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.reset);
        type = (TYPE)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.type);
        reward_type = (REWARD)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.reward);
        inventory_id = Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.inventory_id);
        var quantityStr = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.quantity);
        // An empty quantity cell means 0; any other text goes through decimal.Parse, which throws
        // on text that is not a number.
        quantity = string.IsNullOrEmpty(quantityStr) ? 0 : decimal.Parse(quantityStr);
    }

    /// <summary>
    /// Reloads every column for the row at base plus the current clear_num and then reruns
    /// CompCheck, so it must follow any change to clear_num or to the totals the checks read.
    /// </summary>
    public void UpdateData()
    {
        //初期化
        isComp = false;

        //ゲーム通して現在見れる情報
        id = Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.id);
        name = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.name);
        description = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.description);
        param = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.param);
        isMeasure = (MEASURE)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.measure);
        isReset = (RESET)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.reset);
        type = (TYPE)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.type);
        reward_type = (REWARD)Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.reward);
        inventory_id = Framework.Core.Instance.App.achievementDb.getInt((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.inventory_id);
        var quantityStr = Framework.Core.Instance.App.achievementDb.getStr((int)row + clear_num, (int)MST_ACHIEVEMENT_DATA.COLUMN.quantity);
        quantity = string.IsNullOrEmpty(quantityStr) ? 0 : decimal.Parse(quantityStr);

        // Completion is recomputed from the freshly loaded type and param, so an advanced tier is
        // judged against its own threshold.
        CompCheck();
    }

    /// <summary>
    /// 報酬の取得・内容の反映
    /// </summary>
    public REWARD GetReward()
    {
        // Captured before UpdateData, which replaces reward_type with the next row's value; the
        // caller gets the reward just granted, not the next one.
        REWARD grantedReward = reward_type;

        switch (reward_type)
        {
            case REWARD.NONE:
                break;

            case REWARD.DIAMOND:    //※未実装
                break;

            case REWARD.STAMP:      //開放：スタンプ
                // inventory_id indexes both the saved open list and the app's stamp data, so both
                // must have that slot.
                LocalData.I.stampOpenList[inventory_id] = 1;
                Framework.Core.Instance.App.stampDataList[inventory_id].openState = 1;
                // Raising clear_num moves this achievement to its next row when UpdateData runs
                // below.
                clear_num++;
            break;

            case REWARD.NYAN:
                Framework.Core.Instance.App.userData.AddMoney(quantity);
                clear_num++;
                break;

            case REWARD.NYACHI_POINT:
                // The cast drops any fraction of quantity, so 2.9 adds 2 points.
                Framework.Core.Instance.App.userData.AddNyachiPoint((int)quantity);
                clear_num++;
                break;
            default: break;
        }

        isComp = false;

        // For NONE and DIAMOND clear_num is unchanged, so this reloads and rechecks the same row.
        UpdateData();

        return(grantedReward);
    }

    /// <summary>
    /// 条件クリアしているか判定
    /// </summary>
    public void CompCheck()
    {
        //初期化
        isComp = false;

        // Each case compares one achiveData total with param, parsed as int or decimal to suit
        // that total; a param that is not a number throws from the Parse call.
        switch (type)
        {
            //対象なし
            case TYPE.NONE:
                isComp = false;
                break;

            //条件タイプ：手持ちのにゃん
            case TYPE.NYAN:
                if (Framework.Core.Instance.App.userData.achiveData.totalNyan >= decimal.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：最高到達フロア
            case TYPE.STAGE:
                if (Framework.Core.Instance.App.userData.achiveData.reachingStageNum >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：倒したボスの数
            case TYPE.BOSS:
                if (Framework.Core.Instance.App.userData.achiveData.bossSubdueNum >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：料理作成速度
            case TYPE.COOK_SPEED:
                if (Framework.Core.Instance.App.userData.achiveData.cookingSpeed >= decimal.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：獲得スキル数
            case TYPE.SKILL_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.learningSkillNum >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：ニャチポイント
            case TYPE.NYACHI_POINT:
                if (Framework.Core.Instance.App.userData.achiveData.totalNyachiPoint >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：タップ数 
            case TYPE.TAP_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalTapCount >= decimal.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：フィーバー数
            case TYPE.FEVER_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalFeverCount >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：和食店を倒した数
            case TYPE.JP_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalCuisineJP >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：中華店を倒した数
            case TYPE.CHINA_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalCuisineCHINA >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：洋食店を倒した数
            case TYPE.WESTERN_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalCuisineWESTERN >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：麺類作った数
            case TYPE.NOODLES_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalCuisineNOODLES >= int.Parse(param))
                    isComp = true;
                break;

            //条件タイプ：デザートと喫茶店を倒した数
            case TYPE.DESSERT_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalCuisineDESSERT >= int.Parse(param))
                    isComp = true;
                break;
            //条件タイプ：リセット回数
            case TYPE.RESET_COUNT:
                if (Framework.Core.Instance.App.userData.achiveData.totalRestCount >= int.Parse(param))
                    isComp = true;
                break;
            //条件タイプ：指定時間以内にクリアタイム
            case TYPE.CLEAR_TIME:
                // param is taken as hours and converted to seconds before the comparison: "2"
                // gives 2 × 60 × 60 = 7200, so a clearTime of 7200 or less completes it.
                if (Framework.Core.Instance.App.userData.achiveData.clearTime <= (float)ulong.Parse(param) * 60f * 60f)
                    isComp = true;
                break;
        }
    }

    /// <summary>
    /// 実績情報をデバッグ用の文字列にまとめる
    /// </summary>
    public void PrintDebug()
    {
        // Gathers index, row, clear_num and every loaded field into one text block, one bracketed
        // label per line.
        string templog = string.Empty;

        templog += "[" + index + "]\n";
        templog += "[row]:" + row + "\n";
        templog += "[clear_num]:" + clear_num + "\n";
        templog += "[id]:" + id + "\n";
        templog += "[Name]:" + name + "\n";
        templog += "[name]:" + description + "\n";
        templog += "[param]:" + param + "\n";
        templog += "[isMeasure]:" + isMeasure + "\n";
        templog += "[isReset]:" + isReset + "\n";
        templog += "[type]:" + type + "\n";
        templog += "[reward_type]:" + reward_type + "\n";
        templog += "[inventory_id]:" + inventory_id + "\n";
        templog += "[quantity]:" + quantity + "\n";
    }
}
