/*
 * Describes one dish: its fixed fields come from a cuisineDb row, and its cost and sale price for
 * a stage are worked out on request. InitCuisineCost fills the public work and cost fields for a
 * given stage. GetPrice recomputes price from the current stage's money row and stores it on each
 * call. Both read passive-skill percentages from the app at call time.
 */
using Framework;

public class CuisineData
{
    public enum TYPE : int
    {
        NONE = 0,
        JP,
        CHINA,
        WESTERN,
        NOODLES,
        DESSERT,
    }
    
    private const float COEFFICIENT_01 = 1.0f;
    private const float COEFFICIENT_02 = 1.125f;
    private const float COEFFICIENT_03 = 0.2f;

    public decimal work;              //作業量
    public decimal cost;              //コスト
    public decimal price;

	public CuisineData()
    {
    }
	public CuisineData( int id )
    {
        // Columns are read by fixed index: 0 id, 1 name, 2 genre, 3 base price, 4 base cost, 5
        // tool flag, 6 icon, 7 fever text, 8 text resource.
        this.id          = Core.Instance.App.cuisineDb.getInt(id, 0);
        name        = Core.Instance.App.cuisineDb.getStr(id, 1);
        type        = (CuisineData.TYPE)Core.Instance.App.cuisineDb.getInt(id, 2);
        flagTool    = Core.Instance.App.cuisineDb.getInt(id, 5);
        iconRid     = Core.Instance.App.cuisineDb.getStr(id, 6);
        baseCost    = Core.Instance.App.cuisineDb.getInt(id, 4);
        basePrice   = Core.Instance.App.cuisineDb.getInt(id, 3);
        textRid     = Core.Instance.App.cuisineDb.getStr(id, 8);
        feverRid    = Core.Instance.App.cuisineDb.getStr(id, 7);
    }
    public int id { get; private set; }                 // ID
    public string name { get; private set; }            // 料理名
    public decimal basePrice { get; private set; }         // 基礎売値
    public decimal baseCost { get; private set; }          // 基礎コスト
    public int flagTool { get; private set; }           // ツールのフラグ
    public TYPE type { get; private set; }              // 料理ジャンル
    public string iconRid { get; private set; }         // リソースで使用する名前
    public string textRid { get; private set; }        // リソースで使用する名前
    public string feverRid { get; private set; }        // 今の勢いを伝える文言

    /// <summary>
    /// Re-reads the same columns as the constructor for another row, so one instance can be pointed
    /// at a different dish without being recreated.
    /// </summary>
    public void UpdateParam( int id )
    {
        this.id          = Core.Instance.App.cuisineDb.getInt(id, 0);
        name        = Core.Instance.App.cuisineDb.getStr(id, 1);
        type        = (CuisineData.TYPE)Core.Instance.App.cuisineDb.getInt(id, 2);
        flagTool    = Core.Instance.App.cuisineDb.getInt(id, 5);
        iconRid     = Core.Instance.App.cuisineDb.getStr(id, 6);
        baseCost    = Core.Instance.App.cuisineDb.getInt(id, 4);
        basePrice   = Core.Instance.App.cuisineDb.getInt(id, 3);
        textRid     = Core.Instance.App.cuisineDb.getStr(id, 8);
        feverRid    = Core.Instance.App.cuisineDb.getStr(id, 7);
    }

    public void InitCuisineCost(int stage, bool isboss) {
        // decimal.Round with no mode rounds halves to even, so a coefficient of 2.5 gives 2 and
        // 3.5 gives 4.
        work = decimal.Round(decimal.Parse(Core.Instance.App.stageDb.getStr(stage, (int)MST_STAGE_DATA.COLUMN.cost_coefficient)));
        cost = work * baseCost;
        // Boss example: cost 100 with BOSS_COST 0.2 becomes (100 - 20) × 3 = 240; without that
        // passive the cost is simply tripled.
        if(isboss) {
            if (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.BOSS_COST) > 0)
                cost = ((cost - (cost * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.BOSS_COST)))) * 3;
            else
                cost *= 3;
        }
        else {
            if (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.COOK_COST) > 0)
                cost -= (cost * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.COOK_COST));
        }
        
    }

    public decimal GetPrice( float time_left = 0, bool isboss = false, float time_limit = 30)
    {
        // The column is id % 10, so id 23 reads column 3 of the current stage's row, the same
        // column as id 3 and id 13.
        price = decimal.Parse(Core.Instance.App.stageMoneyDb.getStr( LocalData.I.nowStageNum, id % 10));
        if (isboss)
        {
            double coefficient = 1;
            if (time_left > 0)
            {
                // Remaining time adds a proportional bonus: 15 s left of a 30 s limit gives 1.5,
                // so the boss price is 3 × 1.5 = 4.5 times the table value.
                coefficient += ((time_left / time_limit) * 1);
            }
            price *= 3;
            price *= (decimal)coefficient;
        }

        // NYAN adds its percentage after the boss multiplier; the result is also kept in the
        // public price field.
        if (Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.NYAN) > 0)
            price += (price * Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.NYAN));

        return price;
    }
}
