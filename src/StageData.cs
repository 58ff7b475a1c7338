/*
 * Picks and holds the ten cuisines of one stage. UpdateData reads the stage row, clamped to
 * AppConfig.MAX_STAGE_NUM. CreatPhaseList then draws dishes from the ten cuisineDb rows of the
 * stage type, builds CuisineData objects and records their ids in LocalData.I.phaseList.
 * SetLoadPhaseList rebuilds the same array from saved ids, and Reset returns to stage 1. The
 * constructor reads the row but leaves phaseList unfilled.
 */
using UnityEngine;

// ゲーム内のステージデータ格納用
public class StageData
{
    public StageData(){ 
    }

    public StageData(int id)
    {
        // ステージ数が2000以上ならそれ以上ステージは増えない
        if( AppConfig.MAX_STAGE_NUM <= id ){
            id = AppConfig.MAX_STAGE_NUM;
        }
        stageId = Framework.Core.Instance.App.stageDb.getInt(id,0);
        type = (CuisineData.TYPE)Framework.Core.Instance.App.stageDb.getInt(id,1);
        textRid = Framework.Core.Instance.App.stageDb.getStr(id,2);
    }

    /// <summary>
    /// データの格納
    /// </summary>
    /// <param name="id">ステージ数</param>
    public void UpdateData(int id)
    {
        // ステージ数が2000以上ならそれ以上ステージは増えない
        if( AppConfig.MAX_STAGE_NUM <= id ){
            id = AppConfig.MAX_STAGE_NUM;
        }
        stageId = Framework.Core.Instance.App.stageDb.getInt(id,0);
        type = (CuisineData.TYPE)Framework.Core.Instance.App.stageDb.getInt(id,1);
        textRid = Framework.Core.Instance.App.stageDb.getStr(id,2);

        CreatPhaseList(id);
    }

    /// <summary>作る料理を指定する</summary>
    /// <param name="stageNum">ステージ番号</param>
    public void CreatPhaseList(int stageNum)
    {
        phaseList = new CuisineData[10];

        // startNum is the first of the ten cuisineDb rows used for this stage type, and offsets 0
        // to 9 are added to it.
        int startNum = Framework.Core.Instance.App.cuisineDb.strInt(0,2, (int)type);

        int index = 0;
        int toolIndex = 0;

        // The loop runs until ten dishes are accepted, and n only counts attempts. A draw is kept
        // when its tool is open or its tool index is 0, and the same offset may be drawn more than
        // once.
        for(int n = 0; index < 10; n++){

            // Random.Range with ints excludes the upper bound, so offset is 0 to 9.
            int offset = UnityEngine.Random.Range(0,10);
            toolIndex = Framework.Core.Instance.App.cuisineDb.getInt(offset + startNum, 5);

            if(LocalData.I.cookToolOpenList[toolIndex] || toolIndex == 0){

                // 最後の料理は調理器具が公開されている中で一番後ろの料理を配置する
                if(index == 9){

                    // Scans offsets 9 down to 0 and keeps the first usable one, which replaces the
                    // random pick for the last slot.
                    for(int i = 10; i > 0; i--){

                        toolIndex = Framework.Core.Instance.App.cuisineDb.getInt((i-1) + startNum, 5);

                        if(LocalData.I.cookToolOpenList[toolIndex] || toolIndex == 0){
                            offset = i-1;
                            break;
                        }
                    }
                }
            

                phaseList[index] = new CuisineData(offset + startNum);
                phaseList[index].InitCuisineCost(stageNum, index == 9);
                // Storing the ids lets SetLoadPhaseList rebuild this list later.
                LocalData.I.phaseList[index] = phaseList[index].id;
                index++;
            }
        }
    }

    //セーブしたマイキッチンを表示する
    public void SetLoadPhaseList(int[] phase, int stageNum)
    {
        phaseList = new CuisineData[10];
        // phase must hold at least ten ids. The last dish gets true in InitCuisineCost, as it does
        // in CreatPhaseList.
        for(int i = 0; i < 10; i++){
            phaseList[i] = new CuisineData(phase[i]);
            phaseList[i].InitCuisineCost(stageNum, i == 9);
        }
    }

    public void Reset()
    {
        UpdateData(1);
    }
    
    // CuisineDataのポインタ配列 
    public CuisineData[] phaseList = new CuisineData[10];

    // ステージ番号格納
    public int stageId
    {get; private set;}

    // 料理のタイプ
    public CuisineData.TYPE type
    {get; private set;}

    public string textRid
    {get; private set;}
}
