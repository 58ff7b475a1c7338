/// <summary>
/// Wraps one skill row of skillDb together with its two passive effects, and keeps the level in
/// LocalData.I.storeLevelList[id] so it lives outside the object. UpdateParam and Dismantling set
/// that level, push it to both PassiveSkillData objects, which update passiveDic, and refresh cost
/// from skillMoneyTbl row level+1, column id-1, with 0 once level reaches MAX_LEVEL. The cost
/// getter adds the LEVEL passive percentage. Id 0 returns early, leaving both passives null.
/// GetDismantlCost truncates 1.55 * 1.05^(level * 1.45): level 0 gives 1, and level 10 gives about
/// 3.14, so 3.
/// </summary>
public class SkillData
{
    // Max Skill Level
    public const int MAX_LEVEL = 10;
    public int id
    { get; private set; }
    public string name
    { get; private set; }
    public int level
    {
        get { return LocalData.I.storeLevelList[id]; }
        private set { LocalData.I.storeLevelList[id] = value; }
    }
    public string description
    { get; private set; }
    public string iconRid
    { get; private set; }
    public string textRid
    { get; private set; }
    public string dialogRid
    { get; private set; }

    public PassiveSkillData passive_01
    { get; private set; }
    public PassiveSkillData passive_02
    { get; private set; }

    private int _cost;
    public int cost
    {
        get{
            return _cost + (int)(_cost * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.LEVEL));
        }
        private set { _cost = value; }
    }

    public SkillData(){}

    public SkillData(int id){

        if(id == 0){
            return;
        }
            
        this.id = Framework.Core.Instance.App.skillDb.getInt(id,0);

        name = Framework.Core.Instance.App.skillDb.getStr(this.id ,1);

        passive_01 = new PassiveSkillData(Framework.Core.Instance.App.skillDb.getInt(this.id, 3), level);

        passive_02 = new PassiveSkillData(Framework.Core.Instance.App.skillDb.getInt(this.id, 4), level);

        cost = (level < MAX_LEVEL)? Framework.Core.Instance.App.skillMoneyTbl.getInt(level+1, this.id-1) : 0;

        description = Framework.Core.Instance.App.skillDb.getStr(this.id, 2);

        iconRid = Framework.Core.Instance.App.skillDb.getStr(this.id,7);

        textRid = Framework.Core.Instance.App.skillDb.getStr(this.id,8);

        dialogRid = Framework.Core.Instance.App.skillDb.getStr(this.id,9);
    }

    public void UpdateParam(int level){
        this.level = level;
        passive_01.SetLevel(level);
        passive_02.SetLevel(level);
        cost = (this.level < MAX_LEVEL)? Framework.Core.Instance.App.skillMoneyTbl.getInt(level+1, this.id-1) : 0;
    }

    public void Dismantling(){
        if(level > 0){
            level = 0;
            passive_01.Dismantling();
            passive_02.Dismantling();
            cost = (level < MAX_LEVEL)? Framework.Core.Instance.App.skillMoneyTbl.getInt(level+1, this.id-1) : 0;
        }
    }

    public int GetDismantlNp(){
        return level;
    }

    public int GetDismantlCost(){
        int p1 = 155;   
        int p2 = 105;   
        int p3 = 145;
        return (int)((p1/100f) * UnityEngine.Mathf.Pow(p2/100f, level * (p3/100f)));
    }
}
