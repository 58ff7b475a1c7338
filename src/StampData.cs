/*
 * Holds one decoration stamp read from a row of the StampData table. The constructor copies each
 * column named by TOOL_STAMP_DATA.COLUMN into a property, and openState is taken from the caller.
 */
using UnityEngine;

// ゲーム内のデコレーションスタンプデータ格納用
public class StampData
{
    public StampData(){ }

    public StampData(int id, int openState)
    {
        this.openState      = openState;
        // id comes from the row's ID column, so it need not equal the row argument passed in.
        this.id             = Framework.Core.Instance.App.StampData.getInt(id, (int)TOOL_STAMP_DATA.COLUMN.ID);
        name                = Framework.Core.Instance.App.StampData.getStr(id, (int)TOOL_STAMP_DATA.COLUMN.NAME);
        iconRid             = Framework.Core.Instance.App.StampData.getStr(id, (int)TOOL_STAMP_DATA.COLUMN.ICON_FILE_NAME);
        filename            = Framework.Core.Instance.App.StampData.getStr(id, (int)TOOL_STAMP_DATA.COLUMN.FILE_NAME);
        posX                = Framework.Core.Instance.App.StampData.getInt(id, (int)TOOL_STAMP_DATA.COLUMN.X);
        posY                = Framework.Core.Instance.App.StampData.getInt(id, (int)TOOL_STAMP_DATA.COLUMN.Y);
        width               = Framework.Core.Instance.App.StampData.getInt(id, (int)TOOL_STAMP_DATA.COLUMN.WIDTH);
        height              = Framework.Core.Instance.App.StampData.getInt(id, (int)TOOL_STAMP_DATA.COLUMN.HEIGHT);
        defaultText            = Framework.Core.Instance.App.StampData.getStr(id, (int)TOOL_STAMP_DATA.COLUMN.DEFAULT_TEXT);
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
