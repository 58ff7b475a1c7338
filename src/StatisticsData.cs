/*
 * Keeps play statistics in LocalData.I. The Add methods raise stored counters, the properties
 * derive values from live state such as the start date, open tools and passiveDic, and the Get
 * methods format stored seconds as hours, minutes and seconds. CountPlayTime advances both timers
 * only while SceneGameMain is loaded, and Reset clears just the time since the last reset.
 */
using System;
using UnityEngine;

public class StatisticsData
{
    /// <summary>
    /// Members up to statisCookingNum carry explicit values 0 to 13, and the rest continue from 14
    /// in order.
    /// </summary>
    public enum TYPE
    {
        statisNyan              = 0,  // 獲得した総額
        statisTapCount          = 1,  // タップ数
        highestNumberOfStages   = 2,  // 到達した最高のステージ数
        statisPlayDays          = 3,  // プレイ日数
        statisPlayTime          = 4,  // 遊んでいる時間
        statisResetCount        = 5,  // リセットした回数  
        lastResetElapsedTime    = 6,  // 前回リセットから経過した時間
        firstestClearTime       = 7,  // 最初にゲームをクリアした時間
        statisFeverSuccessCount = 8,  // フィーバーに成功した回数
        statisFeverFailedCount  = 9,  // フィーバーに失敗した回数
        statisNyachiPoint       = 10,  // 獲得した猫ちポイント
        statisBossCount         = 11,  // ボスを倒した回数
        statisCookToolNum       = 12,  // 料理器具の所持数
        statisCookingNum        = 13,  // 料理した数
        openJpCuisineNum,              // 公開している和料理の数
        openChinaCuisineNum,           // 公開している中料理の数
        openWsternCuisineNum,          // 公開している洋料理の数
        openNoodlesCuisineNum,          // 公開している麺料理の数
        openDessertCuisineNum,          // 公開しているスイーツ料理の数
        statisUseItemCount,              // アイテムを使用した回数
        statisSkillCount,               // スキルを取得した回数
        totalSkillUpToCpS,              // CpS以下のパッシブ効果を持つスキルレベルの数
        totalSkillUpToNyan              // CpT以下のパッシブ効果を持つスキルレベルの数
    }

    public StatisticsData(){}

    //参照するときはプロパティを
    public int statisPlayDays
    {
        get {
            // TimeSpan.Days counts whole days only, so 47 hours since start gives 1.
            return (DateTime.Now - LocalData.I.startUpDateTime).Days;
        }
    }

    public int statisCookToolNum
    {
        get {
            int openCount = 0;
            // Counts the true entries of cookToolOpenList.
            foreach(var isOpen in LocalData.I.cookToolOpenList){
                if(isOpen){
                    openCount ++;
                }
            }
            return openCount;
        }
    }

    public int totalSkillUpToCpS
    {
        get{
            int total = 0;
            // Only positive totals are added, so a negative passive sum contributes nothing.
            if(Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.TCpS] > 0){
                total += Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.TCpS];
            }
            if(Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.CpTandTCpS] > 0){
                total += Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.CpTandTCpS];
            }
            return total;
        }
    }

    public int totalSkillUpToNyan
    {
        get{
            int total = 0;
            if(Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.NYAN] > 0){
                total += Framework.Core.Instance.App.passiveDic[PassiveSkillData.TARGET.NYAN];
            }
            return total;
        }
    }

    /// <summary>
    /// For types 1 to 5 it counts how many of the type's ten cuisine rows are usable, meaning their
    /// tool is open or their tool index is 0. This is the same test StageData uses.
    /// </summary>
    public void CuisineNum()
    {
        int num ; 
        for(num = 1; num < 6; num++)
        {
            int openCount = 0;
            int startNum = Framework.Core.Instance.App.cuisineDb.strInt(0,2, num);
            CuisineData.TYPE type = (CuisineData.TYPE)num;
            for(int n = 0; n < 10; n++){
                int toolIndex = Framework.Core.Instance.App.cuisineDb.getInt(n + startNum, 5);
                if(LocalData.I.cookToolOpenList[toolIndex] || toolIndex == 0){
                    openCount++;
                    // The stored count is written on each match, so it ends at the type's total. A
                    // type with no match keeps its earlier stored value.
                    switch(type){
                        case CuisineData.TYPE.JP:
                            LocalData.I.statisticsOpenJpCuisineNum = openCount;
                            break;
                        case CuisineData.TYPE.CHINA:
                            LocalData.I.statisticsOpenChinaCuisineNum = openCount;
                            break;
                        case CuisineData.TYPE.WESTERN:
                            LocalData.I.statisticsOpenWsternCuisineNum = openCount;
                            break;
                        case CuisineData.TYPE.NOODLES:
                            LocalData.I.statisticsOpenNoodlesCuisineNum = openCount;
                            break;
                        case CuisineData.TYPE.DESSERT:
                            LocalData.I.statisticsOpenDessertCuisineNum = openCount;
                            break;
                    }
                }
            }
        }
        
    }
    /// <summary> nyan添加 </summary>
    public void AddNyan(decimal add)
    {
        // UserData.AddMoney passes the amount here before any cap is applied.
        LocalData.I.statisticsNyan += add;
    }
    /// <summary> タップ添加 </summary>
    public void addTapCount()
    {
        LocalData.I.statisticsTap++;
    }
    
    /// <summary> nyachi添加 </summary>
    public void AddNyachiPoint(ulong add)
    {
        LocalData.I.statisticsNyachiPoint += add;
    }
    
    /// <summary> プレイ回数 </summary>
    public void AddResetCount()
    {
        LocalData.I.statisticsResetCount++;
    }
    
    /// <summary> フィーバーせいこう添加 </summary>
    public void AddFeverSuccessCount()
    {
        LocalData.I.statisticsFeverSuccessCount++;
    }
    
     /// <summary> フィーバー失敗添加 </summary>
    public void AddFeverFailrueCount()
    {
        LocalData.I.statisticsFeverFailedCount++;
    }
    
    //一番進んだステージ数を記録
    public void SetHighestNumberOfStages(int num)
    {
        // Only a larger stage number replaces the record.
        if(LocalData.I.statisticsHighestStage < num)
            LocalData.I.statisticsHighestStage = num;
    }

    /// <summary> ボスと戦った加算 </summary>
    public void AddBossCount()
    {
        LocalData.I.statisticsBossCount++;
    }
    
    /// <summary> 料理した数 </summary>
    public void AddCookingNum(decimal cook)
    {
        LocalData.I.statisticsCookingNum += cook;
    }

    /// <summary> アイテム使った回数 </summary>
    public void AddUseItemCount()
    {
        LocalData.I.statisticsUseItemCount++;
    }
        
         /// <summary> スキル取った回数 </summary>
    public void AddSkillCount()
    {
        LocalData.I.statisticsSkillCount++;
    }

     /// <summary> ゲームプレイ時間 </summary>
    public string GetStatisPlayTime()
    {
        // The stored seconds are cast to int, dropping the fraction, before forming a TimeSpan.
        TimeSpan ts = new TimeSpan(0,0,(int)LocalData.I.statisticsPlayTime);
        return CulcTime(ts);
    }

     /// <summary> リセットからの時間 </summary>
    public string GetLastResetElapsedTime()
    {
        TimeSpan ts = new TimeSpan(0,0,(int)LocalData.I.statisticsLastResetElapsedTime);
        return CulcTime(ts);
    }

    /// <summary> 最初にクリアした時間 </summary>
    public string GetFirstestClearTime()
    {
        TimeSpan ts = new TimeSpan(0,0,(int)LocalData.I.statisticsFirstestClearTime);
        return CulcTime(ts);
    }

    /// <summary> 時間計算 </summary>
    public string CulcTime(TimeSpan ts)
    {
        // Hours come from TotalHours, so they can pass 24 and show at least three digits. For
        // example, 3725 seconds prints 001：02：05.
        return String.Format("{0:000}：{1:00}：{2:00}", Mathf.FloorToInt((float)ts.TotalHours), ts.Minutes, ts.Seconds);
    }

    public void CountPlayTime()
    {
        // Both timers grow by the frame's deltaTime, and only while the loaded scene is
        // SceneGameMain.
        if(Application.loadedLevelName == "SceneGameMain"){
            LocalData.I.statisticsLastResetElapsedTime += Time.deltaTime;
            LocalData.I.statisticsPlayTime += Time.deltaTime;
        }
    }

    public void Reset()
    {
        //リセットからの時間を初期化
        LocalData.I.statisticsLastResetElapsedTime = 0;
    }
}
