/*
 * Manages the player's money and nyachi points in LocalData.I and, through the nested AchieveData,
 * the achievement counters. Money and point changes also feed StatisticsData and the achievement
 * totals, and money changes refresh the money label. Each AchieveData setter stores its value and
 * then marks the matching entry of achievementDataList complete once its parsed param threshold is
 * reached. Reset awards the points earned on the current stage, counts the reset, then clears
 * money, the clear flag and part of the achievement state.
 */
using System;
using System.Linq;
using UnityEngine;

// ユーザーの情報格納用
public class UserData
{
    /// <summary>
    /// achiveData is created once per UserData and is shared by the money and point methods.
    /// </summary>
    public AchieveData achiveData;

    public UserData()
    {
        // 実績関係
        achiveData = new AchieveData();
    }

    /// <summary> ユーザー情報初期化 </summary>
    public void Reset(){
        // Points are computed from the current stage row and awarded first, before money and flags
        // are cleared.
        AddNyachiPoint(CulcNaychiPoint());
        LocalData.I.lastResetDateTime = System.DateTime.Now;
        Framework.Core.Instance.App.statisticsData.AddResetCount();

        LocalData.I.moneyCount = 0;
        LocalData.I.gameClear = false;
        // AchieveData.Reset zeroes only the reached stage and the cooking speed, so the other
        // achievement totals carry over.
        achiveData.Reset();
    }

    /// <summary> ユーザー所持金追加 </summary>
    public void AddMoney(decimal add)
    {
        //小数点以下を切り上げ
        add = decimal.Ceiling(add);
        // A sum at or above the limit stores the limit itself. Example: with 100 held, adding 2.1
        // rounds to 3 and stores 103 when the limit is above that.
        decimal limit = AppConfig.MAX_NYAN;
        decimal result = LocalData.I.moneyCount + add;

        if(result >= limit ){
            LocalData.I.moneyCount = limit;
        }else{
            LocalData.I.moneyCount += add;
        }

        // The achievement and statistics totals receive the whole amount even when the balance was
        // capped.
        achiveData.totalNyan  +=  add;
        Framework.Core.Instance.App.statisticsData.AddNyan(add);

        LabelManager.Instance.UpDateMoneyLabel(true);

    }
    /// <summary> ユーザー所持金追加 </summary>
    public void AddMoney(int add)
    {
        // This int overload skips rounding but caps and records in the same way.
        decimal limit = AppConfig.MAX_NYAN;
        decimal result =LocalData.I.moneyCount + add;

        if(result >= limit ){
            LocalData.I.moneyCount = limit;
        }else{
            LocalData.I.moneyCount += add;
        }

        achiveData.totalNyan  +=  add;
        Framework.Core.Instance.App.statisticsData.AddNyan(add);
        LabelManager.Instance.UpDateMoneyLabel(true);
    }

    public bool CanSubMoney(decimal sub)
    {
         // Equal amounts pass, so a purchase may empty the balance.
         if (LocalData.I.moneyCount >= sub) {
            return true;
        }
        // 所持金が足りないのでreturn false;
        return false;
    }

    /// <summary> ユーザー所持金引き算 </summary>
    public bool SubMoney(decimal sub)
    {
        //小数点以下を切り上げ
        sub = decimal.Ceiling(sub);
        // Rounding up first means 10.2 needs 11 held. On failure nothing changes and the label is
        // not updated.
        if (LocalData.I.moneyCount >= sub) {
            LocalData.I.moneyCount -= sub;
            LabelManager.Instance.UpDateMoneyLabel(false);
            return true;
        }
        // 所持金が足りないのでreturn false;
        return false;
    }

    public void AddNyachiPoint(int add)
    {
        LocalData.I.nyachiPoint += add;
        // The achievement total takes the full amount before the balance is capped at
        // AppConfig.MAX_NP.
        achiveData.totalNyachiPoint += add;
        if(LocalData.I.nyachiPoint >= AppConfig.MAX_NP){
            LocalData.I.nyachiPoint = AppConfig.MAX_NP;
        }
        // The int amount is cast to ulong for the statistics total.
        Framework.Core.Instance.App.statisticsData.AddNyachiPoint((ulong)add);
    }

    public bool SubNyachiPoint(int sub)
    {
        // Unlike money, points are not rounded, and a failed check leaves the balance as it was.
        if (LocalData.I.nyachiPoint >= sub) {
            LocalData.I.nyachiPoint -= sub;
            return true;
        }
        // 所持金にが足りないのでreturn false;
        return false;
    }

    /// <summary> ユーザーリセットで獲得できるニャチポイント計算 </summary>
    public int CulcNaychiPoint()
    {
        int sum = 0;
        // Reads the reward from the getNp column of the current stage, then adds the NYACHI_POINT
        // percentage, truncated to int.
        sum = Framework.Core.Instance.App.stageDb.getInt(LocalData.I.nowStageNum,(int)MST_STAGE_DATA.COLUMN.getNp);
        // Example: a getNp of 100 with a passive fraction of 0.25 gives 125. The int cast
        // truncates, so 0.255 would also give 125.
        sum = (int)(sum + (sum * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.NYACHI_POINT)));

        return sum;
    }



// ゲーム内の実績に関するデータ格納用のクラス
public class AchieveData{

    // 獲得した総額
    public decimal totalNyan{
        get{ return LocalData.I.achieveTotalNyan; }
        set{ 
            LocalData.I.achieveTotalNyan = value;
            // Every achievement setter parses its param string on each write. isComp is only set
            // true here, so lowering a value does not clear it.
            if(LocalData.I.achieveTotalNyan >= decimal.Parse(Framework.Core.Instance.App.achievementDataList[0].param)){
                Framework.Core.Instance.App.achievementDataList[0].isComp = true;
            }
        }
    }

    // 到達したステージ
    public int reachingStageNum{
        get{ return LocalData.I.achieveReachingStage; }
        set{ 
            LocalData.I.achieveReachingStage = value; 

             // List indexes 0 to 7, 13 and 14 belong to single counters, and indexes 8 to 12
             // belong to the five cuisine types.
             if(LocalData.I.achieveReachingStage >= int.Parse(Framework.Core.Instance.App.achievementDataList[1].param)){
                Framework.Core.Instance.App.achievementDataList[1].isComp = true;
            }
        }
    }

    // ボスを倒した回数
    public int bossSubdueNum{
        get{ return LocalData.I.achieveBossSubdue; }
        set{ 
            LocalData.I.achieveBossSubdue = value; 

            if(LocalData.I.achieveBossSubdue >= int.Parse(Framework.Core.Instance.App.achievementDataList[2].param)){
                Framework.Core.Instance.App.achievementDataList[2].isComp = true;
            }
        }
    }

    // 料理速度上昇実績
    public decimal cookingSpeed{
        get{ return LocalData.I.achieveCookSpeed; }
        set{ 
            LocalData.I.achieveCookSpeed = value;

            if(LocalData.I.achieveCookSpeed >= decimal.Parse(Framework.Core.Instance.App.achievementDataList[3].param)){
                Framework.Core.Instance.App.achievementDataList[3].isComp = true;
            }
        }
    }

    // 取得したスキル数
    public int learningSkillNum{
        get{ return LocalData.I.achieveLearningSkill; }
        set{ 
            LocalData.I.achieveLearningSkill = value;

            if(LocalData.I.achieveLearningSkill >= int.Parse(Framework.Core.Instance.App.achievementDataList[4].param)){
                Framework.Core.Instance.App.achievementDataList[4].isComp = true;
            }
        }
    }

    // 取得した猫ちポイント
    public decimal totalNyachiPoint{
        get{ return LocalData.I.achieveTotalNyachiPont; }
        set{ 
            LocalData.I.achieveTotalNyachiPont = value; 
            if(LocalData.I.achieveTotalNyachiPont >= decimal.Parse(Framework.Core.Instance.App.achievementDataList[5].param)){
                Framework.Core.Instance.App.achievementDataList[5].isComp = true;
            }
        }
    }

    // タップ数
    public decimal totalTapCount{
        get{ return LocalData.I.achieveTotalTap; }
        set{ 
            LocalData.I.achieveTotalTap = value; 

            if(LocalData.I.achieveTotalTap >= decimal.Parse(Framework.Core.Instance.App.achievementDataList[6].param)){
                Framework.Core.Instance.App.achievementDataList[6].isComp = true;
            }
        }
    }

    // フィーバー数
    public decimal totalFeverCount{
        get{ return LocalData.I.achieveTotalFever; }
        set{ 
            LocalData.I.achieveTotalFever = value; 

            if(LocalData.I.achieveTotalFever >= int.Parse(Framework.Core.Instance.App.achievementDataList[7].param)){
                Framework.Core.Instance.App.achievementDataList[7].isComp = true;
            }
        }
    }

    // 料理の数(JP)
    public int totalCuisineJP{
        // Counts the ids marked true, so entries still false are not counted.
        get{ return LocalData.I.achieveTotalJp.Sum(x => x.Value == true ? 1 : 0); }
    }

    // 料理の数(CHINA)
    public int totalCuisineCHINA{
        get{ return LocalData.I.achieveTotalChina.Sum(x => x.Value == true ? 1 : 0); }
    }

    // 料理の数(WESTERN)
    public int totalCuisineWESTERN{
        get{ return LocalData.I.achieveTotalWestern.Sum(x => x.Value == true ? 1 : 0); }
    }

    // 料理の数(NOODLES)
    public int totalCuisineNOODLES{
        get{ return LocalData.I.achieveTotaNoodles.Sum(x => x.Value == true ? 1 : 0); }
    }

    // 料理の数(DESSERT)
    public int totalCuisineDESSERT{
        get{ return LocalData.I.achieveTotalDessert.Sum(x => x.Value == true ? 1 : 0); }
    }

    // リセット数
    public decimal totalRestCount{
        get{ return LocalData.I.achieveResetCount; }
        set{ 
            LocalData.I.achieveResetCount = value; 
            if(LocalData.I.achieveResetCount >= int.Parse(Framework.Core.Instance.App.achievementDataList[13].param)){
                Framework.Core.Instance.App.achievementDataList[13].isComp = true;
            }
        }
    }

    // クリアにかかった時間
    public float clearTime{
        get{ return LocalData.I.achieveCrearTime; }
        set{ 
            LocalData.I.achieveCrearTime = value; 
            // The threshold is read as hours and compared against the stored time as seconds, and
            // a smaller time qualifies. A param of 2 allows up to 7200.
            if(LocalData.I.achieveCrearTime <= (float.Parse(Framework.Core.Instance.App.achievementDataList[14].param) * 60f * 60f )){
                Framework.Core.Instance.App.achievementDataList[14].isComp = true;
            }
        }
    }

    // 料理実績カウント用
    public void CuisineCount(int id, CuisineData.TYPE type) {
        // Each cuisine id counts once: it is added as false, flipped to true the first time it is
        // seen, and only that flip triggers the threshold check. Types outside the five are
        // ignored.
        switch(type){
            case CuisineData.TYPE.JP:
                if(!LocalData.I.achieveTotalJp.ContainsKey( id )){
                    LocalData.I.achieveTotalJp.Add(id, false);
                }
                
                if(LocalData.I.achieveTotalJp[id] == false){
                    LocalData.I.achieveTotalJp[id] = true;

                    if( totalCuisineJP >= int.Parse(Framework.Core.Instance.App.achievementDataList[8].param)){
                        Framework.Core.Instance.App.achievementDataList[8].isComp = true;
                    }
                }
                break;

            case CuisineData.TYPE.CHINA:

                if(!LocalData.I.achieveTotalChina.ContainsKey( id )){
                    LocalData.I.achieveTotalChina.Add(id, false);
                }
                
                if(LocalData.I.achieveTotalChina[id] == false){
                    LocalData.I.achieveTotalChina[id] = true;

                    if( totalCuisineCHINA >= int.Parse(Framework.Core.Instance.App.achievementDataList[9].param)){
                        Framework.Core.Instance.App.achievementDataList[9].isComp = true;
                    }
                }
                break;

            case CuisineData.TYPE.WESTERN:

                if(!LocalData.I.achieveTotalWestern.ContainsKey( id )){
                    LocalData.I.achieveTotalWestern.Add(id, false);
                }
                
                if(LocalData.I.achieveTotalWestern[id] == false){
                    LocalData.I.achieveTotalWestern[id] = true;

                    if( totalCuisineWESTERN >= int.Parse(Framework.Core.Instance.App.achievementDataList[10].param)){
                        Framework.Core.Instance.App.achievementDataList[10].isComp = true;
                    }
                }
                break;
            case CuisineData.TYPE.NOODLES:

                if(!LocalData.I.achieveTotaNoodles.ContainsKey( id )){
                    LocalData.I.achieveTotaNoodles.Add(id, false);
                }
                
                if(LocalData.I.achieveTotaNoodles[id] == false){
                    LocalData.I.achieveTotaNoodles[id] = true;

                    if( totalCuisineNOODLES >= int.Parse(Framework.Core.Instance.App.achievementDataList[11].param)){
                        Framework.Core.Instance.App.achievementDataList[11].isComp = true;
                    }
                }
                break;
            case CuisineData.TYPE.DESSERT:

                if(!LocalData.I.achieveTotalDessert.ContainsKey( id )){
                    LocalData.I.achieveTotalDessert.Add(id, false);
                }
                
                if(LocalData.I.achieveTotalDessert[id] == false){
                    LocalData.I.achieveTotalDessert[id] = true;

                    if( totalCuisineDESSERT >= int.Parse(Framework.Core.Instance.App.achievementDataList[12].param)){
                        Framework.Core.Instance.App.achievementDataList[12].isComp = true;
                    }
                }
                break;
        }
    }

    // 値の初期化
    public void Reset(){
        // 到達したステージ
        reachingStageNum = 0;

        // 料理速度
        cookingSpeed = 0;
    }

    }

}
