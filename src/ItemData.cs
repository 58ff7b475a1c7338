/*
 * Holds one shop item's row from itemDb, with a description built by inserting base_param into the
 * row's format text. It also tells whether the item is on sale today. The weekday check is the
 * only value computed after construction, and it reads the device clock on every access.
 */
using System;
using Framework;

public class ItemData
{
    public enum TARGET : int
    {
        NONE = 0,
		NYAN,
		AUTO_TAP,
		PHASE_SKIP,
		TOOL_DURABILITY,
		COOL_TIME,
    }

	/// <summary>
	/// Numbering is Sunday-first and starts at 1, while System.DayOfWeek puts Sunday at 0, so
	/// isOpenDay matches each value by name instead of casting.
	/// </summary>
	public enum DAY : int
	{
		ALL = 0,
		Sunday = 1,
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
	}

    public ItemData()
    {
    }
    public ItemData( int id )
    {
        this.id             = Core.Instance.App.itemDb.getInt(id, 0);
        name           = Core.Instance.App.itemDb.getStr(id, 1);
		price		   = Core.Instance.App.itemDb.getInt(id, 7);
		base_param	   = Core.Instance.App.itemDb.getInt(id, 6);
		target	   	   = (TARGET) Core.Instance.App.itemDb.getInt(id, 2);
		// The text cell is a format string, and base_param fills its {0} placeholder; a cell with
		// mismatched braces makes string.Format throw.
		discription    = string.Format ( Core.Instance.App.itemDb.getStr(id, 3), base_param );
        day            = (DAY)Core.Instance.App.itemDb.getInt(id, 8);
        iconRid        = Core.Instance.App.itemDb.getStr(id, 4);
        textRid       = Core.Instance.App.itemDb.getStr(id, 5);
	}

    private DAY day;

    public int id { get; private set; }                 // ID
    public string name { get; private set; }            // アイテム名
    public string iconRid { get; private set; }         // アイコンリソースで使用する名前
    public string textRid { get; private set; }         // テキストリソースで使用する名前
    public TARGET target { get; private set; }        // 処理内容
	public string discription { get; private set; }	   // 説明文
    public int price { get; private set; }            // 値段
    public int base_param { get; private set; }

    // 変動データ
    public bool isOpenDay {
        get {
            // Uses DateTime.Now, the device's local time, so availability changes at local
            // midnight; a table value outside 0 to 7 returns false.
            switch (day) {
            case DAY.ALL:
                return true;

            case DAY.Monday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday;

            case DAY.Tuesday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Tuesday;

            case DAY.Wednesday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Wednesday;

            case DAY.Thursday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Thursday;

            case DAY.Friday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Friday;

            case DAY.Saturday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday;

            case DAY.Sunday:
                return System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday;

            default:
                return false;
            }
        }
    }
}
