/// <summary>
/// Enums that name the columns, and for some tables the rows, of master and tuning data tables.
/// Members without an explicit value take consecutive integers from 0 in declaration order, so
/// inserting or moving a member shifts every later value. The row enums for active skills, sounds
/// and sound types keep 0 for a none entry. The achievement row enum instead holds spaced values,
/// which SaveLoad.Load matches against row indices of the achievement database.
/// </summary>
public class ACTIVE_SKILL_DATA
{
	public enum COLUMN
	{
		ID = 0,
		name,
		description,
		ac_param,
		denominator,
		min_time,
		max_time,
		delay,
		ac_price,
		min,
		max,
		min_level,
		max_level,
		nyatti_level,
		iconRid,
		textRid,
		teropRid,
	}
	/// <summary>
	/// NONE takes 0, so the five skills are 1 to 5, while the column enum starts ID at 0.
	/// </summary>
	public enum ROW
	{
		NONE = 0,
		ActiveSKill_01,
		ActiveSKill_02,
		ActiveSKill_03,
		ActiveSKill_04,
		ActiveSKill_05,
	}


}

public class DB_COEFFICIENT
{
	public enum COLUMN
	{
		COEFFICIENT_01,
		COEFFICIENT_02,
		COEFFICIENT_03,
	}
	/// <summary>
	/// Six rows, NYACHI_LEVEL = 0 through PHASE_PARAM = 5.
	/// </summary>
	public enum ROW
	{
		NYACHI_LEVEL,
		COOK_TOOL_LEVEL,
		NYACHI_POINT,
		NYACHI_ADD_CPT,
		ADD_ICPS_N,
		PHASE_PARAM,
	}
}

public class TOOL_STAMP_DATA
{
	public enum COLUMN
	{
		ID,
		NAME,
		ICON_FILE_NAME,
		FILE_NAME,
		DEFAULT_TEXT,
		X,
		Y,
		WIDTH,
		HEIGHT,
	}
}

public class MST_ACHIEVEMENT_DATA
{
	public enum COLUMN
	{
		id,
		name,
		description,
		param,
		type,
		measure,
		reset,
		reward,
		inventory_id,
		quantity,
	}
	/// <summary>
	/// Each member adds (n - 1) to the previous one, giving 0, 22, 43, 64, 85, 91, 105, 120, 130,
	/// 138, 146, 154, 162, 170 and 173.
	/// </summary>
	public enum ROW
	{
		Achevement01,
		/// <summary>
		/// For example, Achevement02 = 0 + (23 - 1) = 22. SaveLoad.Load builds an achievement entry
		/// only for database indices equal to one of these fifteen values and numbers those entries
		/// 0 to 14.
		/// </summary>
		Achevement02 = Achevement01 + ( 23 - 1 ),
		Achevement03 = Achevement02 + ( 22 -1 ),
		Achevement04 = Achevement03 + ( 22 -1 ),
		Achevement05 = Achevement04 + ( 22 -1 ),
		Achevement06 = Achevement05 + ( 7 -1 ),
		Achevement07 = Achevement06 + ( 15 -1 ),
		Achevement08 = Achevement07 + ( 16 -1 ),
		Achevement09 = Achevement08 + ( 11 -1 ),
		Achevement10 = Achevement09 + ( 9 -1 ),
		Achevement11 = Achevement10 + ( 9 -1 ),
		Achevement12 = Achevement11 + ( 9 -1 ),
		Achevement13 = Achevement12 + ( 9 -1 ),
		Achevement14 = Achevement13 + ( 9 -1 ),
		/// <summary>
		/// Changing any step shifts every member after it, and with them which database rows Load
		/// turns into achievements.
		/// </summary>
		Achevement15 = Achevement14 + ( 4 -1 ),

	}


}

/// <summary>
/// The four single-column enums for achievement measurement, reset, reward and type each give id
/// the value 0.
/// </summary>
public class MST_ACHIEVEMENT_MEASUREMENT {
	public enum COLUMN
	{
		id,
	}
}

public class MST_ACHIEVEMENT_RESET {
	public enum COLUMN
	{
		id,
	}
}

public class MST_ACHIEVEMENT_REWARD {
	public enum COLUMN
	{
		id,
	}
}

public class MST_ACHIEVEMENT_TYPE {
	public enum COLUMN
	{
		id,
	}
}

public class MST_COOK_TOOL_DATA
{
	public enum COLUMN
	{
		id, //ツールID
		name, //ツール名
		description,//説明
		base_amount,//表示調理数
		initial_price,//初期価格
		iconRid,
		textRid,
		telopRid,
	}
}

public class MST_CUISINE_DATA
{
	public enum COLUMN
	{
		id,		//料理ID
		name,	//料理名
		type,	//料理タイプ		
		base_price,	//料理金額
		base_cost,	//料理コスト
		open_flag,	//料理解放フラグ
		iconRid,
		feverRid,
		textRid,
	}

}

public class MST_CUISINE_TYPE {
	public enum COLUMN
	{
		id,		//料理タイプID
		textRid,		//テキストリソースID
	}
}


public class MST_ITEM_DATA
{
	public enum COLUMN
	{
		id,
		name,
		target,
		discription,
		iconRid,
		textRid,
		base_param,
		price,
		day,
	}
}

public class MST_ITEM_DAY
{
	public enum COLUMN
	{
		id,
	}
}

public class MST_ITEM_TARGET
{
	public enum COLUMN
	{
		id,
	}
}

public class MST_NYACHI_DATA
{
	public enum COLUMN
	{
		id,
		level,
		name,
		description,
	}
}
public class MST_PASSIVE_DATA
{
	public enum COLUMN
	{
		id,
		target,
		name,
		effect_description,
		param,
		denominator,
		min,
		max,
	}
}

public class MST_PASSIVE_TYPE
{
	public enum COLUMN
	{
		id,
	}
}

public class MST_SKILL_DATA
{
	public enum COLUMN
	{
		id,
		name,
		description,
		skill_01,
		skill_02,
		cost,
		max,
		iconRid,
		textRid,
		dialogRid,
	}

}

public class MST_SOUND_DATA
{
	public enum COLUMN
	{
		id,
		filename,
		type,
	}
	/// <summary>
	/// None is 0, so GameMain_Bgm is 1. DropMoney_Se, which CoinCtrl plays when a coin lands, is
	/// 13, and dropCooking_Se is 22.
	/// </summary>
	public enum ROW {
		None = 0,
		GameMain_Bgm,
		Fever_Bgm,
		StampTool_Bgm,
		Op_Bgm,
		Ed_Bgm,
		ItemGet_Jingle,
		FeverSuccess_Jingle,
		FeverFailed_Jingle,
		Decision_Se,
		Cancel_Se,
		Cut_Se,
		HighSpeedCut_Se,
		DropMoney_Se,
		Bell_Se,
		CookingFinish_Se,
		OpenTab_Se,
		CloseTab_Se,
		ToolBreak_Se,
		Buy_Se,
		Whistle_Se,
		FeverTap_Se,
		dropCooking_Se,
	}
}

public class MST_SOUND_TYPE
{
	public enum COLUMN {
		id,
	}

	/// <summary>
	/// None 0, then Bgm 1, Jingle 2, Se 3.
	/// </summary>
	public enum ROW
	{
		None =  0,
		Bgm,
		Jingle,
		Se,
	}
}

public class MST_STAGE_DATA
{
	public enum COLUMN
	{
		id,
		type,
		textRid,
		cost_coefficient,
		getNp,
	}

}

/// <summary>
/// Five columns, active_01 = 0 through active_05 = 4; each suffix is one more than its value.
/// </summary>
public class TBL_ACTIVE_SKILL_MONEY
{

	public enum COLUMN
	{
		active_01,        
		active_02,
		active_03,
		active_04,
		active_05,            
	}
}

/// <summary>
/// Fifteen columns, tool_id_01 = 0 through tool_id_15 = 14; each suffix is one more than its value.
/// </summary>
public class TBL_COOK_TOOL_CPS //ツール購入数成長量テーブル
{
	public enum COLUMN
	{
		tool_id_01,        
		tool_id_02,        
		tool_id_03,        
		tool_id_04,        
		tool_id_05,        
		tool_id_06,        
		tool_id_07,        
		tool_id_08,        
		tool_id_09,        
		tool_id_10,        
		tool_id_11,        
		tool_id_12,        
		tool_id_13,        
		tool_id_14,        
		tool_id_15,        
	}
}

/// <summary>
/// Same fifteen-member layout as TBL_COOK_TOOL_CPS, so the same member names carry the same values
/// in both.
/// </summary>
public class TBL_COOK_TOOL_MONEY
{
	public enum COLUMN
	{
		tool_id_01,        
		tool_id_02,        
		tool_id_03,        
		tool_id_04,        
		tool_id_05,        
		tool_id_06,        
		tool_id_07,        
		tool_id_08,        
		tool_id_09,        
		tool_id_10,        
		tool_id_11,        
		tool_id_12,        
		tool_id_13,        
		tool_id_14,        
		tool_id_15,        
	}
}

public class TBL_FEVER_DATA
{

	/// <summary>
	/// Seven columns, init_time = 0 through lot_skill = 6.
	/// </summary>
	public enum COLUMN
	{
		init_time,
		tap_rate,
		add_on_stage_num,
		lot_add,
		lot_nyan,
		lot_np,
		lot_skill,
	}

}

public class TBL_FEVER_FLAVOR
{
	public enum COLUMN
	{
		flavor,
	}
}

public class TBL_NYACHI_DATA
{
	public enum COLUMN
	{
		money,
		tap,
	}
}

/// <summary>
/// Thirty-four columns, skill_01 = 0 through skill_34 = 33.
/// </summary>
public class TBL_SKILL_MONEY
{
	public enum COLUMN
	{
		skill_01,             
		skill_02,       
		skill_03,       
		skill_04,       
		skill_05,     
		skill_06,       
		skill_07,       
		skill_08,       
		skill_09,         
		skill_10,      
		skill_11,       
		skill_12,        
		skill_13,       
		skill_14,      
		skill_15,      
		skill_16,      
		skill_17,       
		skill_18,        
		skill_19,         
		skill_20,        
		skill_21,             
		skill_22,            
		skill_23,            
		skill_24,            
		skill_25,            
		skill_26,            
		skill_27,            
		skill_28,            
		skill_29,            
		skill_30,            
		skill_31,            
		skill_32,            
		skill_33,            
		skill_34,            
	}

}

public class TBL_STAGE_MONEY
{

	/// <summary>
	/// Ten columns, cuisine_01 = 0 through cuisine_10 = 9.
	/// </summary>
	public enum COLUMN
	{
		cuisine_01,
		cuisine_02,
		cuisine_03,
		cuisine_04,
		cuisine_05,
		cuisine_06,
		cuisine_07,
		cuisine_08,
		cuisine_09,
		cuisine_10,
	}
}
