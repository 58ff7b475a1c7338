using UnityEngine;

// ゲーム内のデコレーションスタンプデータ格納用
public class StampData
{
    public StampData(){ }

    public StampData(int id, int openState)
    {
        // openState is stored as given; the rest comes from the StampData table row.
        this.openState      = openState;
        this.id             = Framework.Core.Instance.App.StampData.getInt(id, 0);
        name                = Framework.Core.Instance.App.StampData.getStr(id, 1);
        iconRid             = Framework.Core.Instance.App.StampData.getStr(id, 2);
        filename            = Framework.Core.Instance.App.StampData.getStr(id, 3);
        posX                = Framework.Core.Instance.App.StampData.getInt(id, 5);
        posY                = Framework.Core.Instance.App.StampData.getInt(id, 6);
        width               = Framework.Core.Instance.App.StampData.getInt(id, 7);
        height              = Framework.Core.Instance.App.StampData.getInt(id, 8);
        defaultText            = Framework.Core.Instance.App.StampData.getStr(id, 4);
    }

    // スタンプが表示されるか
    public int openState;
    
    public int id
    {get; private set;}

    public string name
    {get; private set;}

    public string iconRid
    {get; private set;}

    // ファイル名
    public string filename
    {get; private set;}

    //ポジションX
    public int posX
    {get; private set;}
    //ポジションY
    public int posY
    {get; private set;}
    //サイズ横
    public int width
    {get; private set;}
    //サイズ縦
    public int height
    {get; private set;}

    public string defaultText
    {get; private set;}
}
