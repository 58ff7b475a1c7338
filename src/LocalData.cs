/*
 * Keeps the game's saved state in nine string-keyed dictionaries, one for each DATA_TYPE, behind
 * one shared instance that is created lazily through I. Init fills every dictionary with default
 * values, and the typed properties each read or write a single entry, converting the stored object
 * with Convert or a cast. LoadData swaps one dictionary for the bytes read from its file, and
 * SaveData writes one dictionary back to its file. Each file sits in a folder under
 * Application.persistentDataPath named after the DATA_TYPE. When the loaded main dictionary's
 * version entry is missing or below SAVE_DATA_VER, all nine dictionaries are reset to defaults and
 * the load reports failure.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using System.IO;

public class LocalData
{

    //----------------------------
    //    メンバ変数
    //----------------------------

    private static LocalData Instance;
    
    /// <summary>
    /// Values are boxed objects of mixed types (int, bool, DateTime, enums, arrays and a nested
    /// dictionary). Because of that, each property below picks its own conversion, either
    /// Convert.To* or a direct cast.
    /// </summary>
    private Dictionary<string, object> mMainData;                                   // ローカルデータ格納用   
    /// <summary>
    /// Holds only the BGM and SE levels. It is saved and loaded on its own through
    /// DATA_TYPE.GAME_OPTION.
    /// </summary>
    private Dictionary<string, object> mOptionData;
    /// <summary>
    /// Each of these dictionaries is replaced as a whole by DoLoad, so any reference a caller took
    /// to an array inside it stops being the stored one after a load.
    /// </summary>
    private Dictionary<string, object> mNyachiData;                                 // ローカルデータ格納用二チ   
    private Dictionary<string, object> mCookToolData;                               // ローカルデータ格納用クックツール   
    private Dictionary<string, object> mStoreData;                                  // ローカルデータ格納用ストア   
    private Dictionary<string, object> mStampData;                                  // ローカルデータ格納用スタンプ   
    private Dictionary<string, object> mAchieveData;                                // ローカルデータ格納用実績   
    private Dictionary<string, object> mItemData;                                   // ローカルデータ格納用アイテム   
    private Dictionary<string, object> mStatisticsData;                             // ローカルデータ格納用統計   


    //----------------------------
    //    定数
    //----------------------------

    /// <summary>
    /// セーブデータのバージョン名
    /// </summary>
    readonly string SAVE_DATA_VERSION = "version";

    /// <summary>
    /// セーブデータのバージョン番号
    /// </summary>
    readonly int SAVE_DATA_VER = 2;

    /// <summary>
    /// 本体データキー	約束された世界
    /// </summary>
    readonly string MAIN_DATA_KEY_NOW_DATE = "now_date";
    /// <summary>
    /// The string values, not the constant names, are the keys written into save files. If a value
    /// is changed, files saved earlier no longer contain that key, and the getter throws
    /// KeyNotFoundException after they load.
    /// </summary>
    readonly string MAIN_DATA_KEY_START_UP_DATE = "start_up_date";
    readonly string MAIN_DATA_KEY_LAST_RESET_DATE = "last_reset_date";
    readonly string MAIN_DATA_KEY_FIRST_ACTIVE = "first_active";
    readonly string MAIN_DATA_KEY_COLLECT_MONEY = "collect_money";
    readonly string MAIN_DATA_KEY_MONEY_COUNT = "money_count";
    readonly string MAIN_DATA_KEY_NYACHI_POINT = "nyachi_point";
    readonly string MAIN_DATA_KEY_NOW_STAGE = "now_stage";
    readonly string MAIN_DATA_KEY_NOW_PHASE = "now_phase";
    readonly string MAIN_DATA_KEY_NOW_PHASE_HP = "now_phase_hp";
    readonly string MAIN_DATA_KEY_NOW_STATE = "now_state";
    readonly string MAIN_DATA_KEY_TEMP_STATE = "temp_state";
    readonly string MAIN_DATA_KEY_TEMP_STAGE_TYPE = "temp_stage_type";
    readonly string MAIN_DATA_KEY_PHASE_LIST = "phase_list";
    readonly string MAIN_DATA_KEY_FEVER_PROBABILITY = "fever_probability";
    /// <summary>
    /// The stored key text is "claer_time". Existing saves contain exactly this string, so it has
    /// to stay as written for them to keep loading.
    /// </summary>
    readonly string MAIN_DATA_KEY_CLEAR_TIME = "claer_time";
    readonly string MAIN_DATA_KEY_GAME_CLEAR_FLG = "game_clear";
    readonly string MAIN_DATA_KEY_FEVER_FREE_TIME = "fever_free_time";


    readonly string MAIN_DATA_KEY_TUTORIAL_FLAG = "tutorial_flag";
    /// <summary>
    /// Joined in GetFileName with the shared uniqueID suffix and ".bytes" to give the main save
    /// file's name. Every other *_FILE_NAME constant is used the same way for its own DATA_TYPE.
    /// </summary>
    readonly string MAIN_DATA_FILE_NAME = "hnJbTL87xjNU";

    /// <summary>
    /// オプションデータキー	いままでありがとうの風へ 
    /// </summary>
    readonly string OPT_DATA_KEY_BGM_LEVEL = "bgm_level";
    readonly string OPT_DATA_KEY_SE_LEVEL = "se_level";
    /// <summary>
    /// File name stem for the option data. If it changes, the earlier option file is no longer
    /// found and the defaults from Init stay in use.
    /// </summary>
    readonly string OPT_DATA_FILE_NAME = "XGQyySH7";

    /// <summary>
    /// ナチデータキー	灼熱の留学
    /// </summary>
    readonly string NYACHI_DATA_KEY_LEVEL = "nyachi_level";
    readonly string NYACHI_DATA_KEY_ACTIVE_SKILL_LEVEL_LIST = "active_skill_level_list";
    readonly string NYACHI_DATA_KEY_ACTIVE_SKILL_COOL_TIME_LIST = "active_skill_cool_time_list";
    readonly string NYACHI_DATA_KEY_ACTIVE_OPEN_LIST = "active_open_list";
    readonly string NYACHI_DATA_FILE_NAME = "sMcjdCA9";

    /// <summary>
    /// クックツールデータキー	―Revival1st
    /// </summary>
    readonly string COOK_TOOL_DATA_KEY_OPEN_LIST = "cook_open_list";
    readonly string COOK_TOOL_DATA_KEY_LEVEL_LIST = "cook_level_list";
    /// <summary>
    /// The key text starts with "cool_" while the other cook keys start with "cook_". Saved files
    /// store this exact text, so it must stay unchanged.
    /// </summary>
    readonly string COOK_TOOL_DATA_KEY_DURABLE_LIST = "cool_durable_list";
    readonly string COOK_TOOL_DATA_KEY_REPAIRE_LIST = "cook_repaire_list";
    readonly string COOK_TOOL_DATA_KEY_INTERVAL_LIST = "cook_inteval_list";
    readonly string COOK_TOOL_DATA_FILE_NAME = "k2ng9wTp";

    /// <summary>
    /// ストアデータキー　開拓者はもはやそこが好き
    /// </summary>
    readonly string STORE_DATA_KEY_LEVEL_LIST = "store_level_list";
    readonly string STORE_DATA_KEY_OPEN_LIST = "store_open_list";
    readonly string STORE_DATA_FILE_NAME = "jh2C8kck";

    /// <summary>
    /// スタンプデータキー	−so long.
    /// </summary>
    readonly string STAMP_DATA_KEY_OPEN_LIST = "stamp_open_list";
    readonly string STAMP_DATA_FILE_NAME = "NdZD7un5";

    /// <summary>
    /// 実績データキー	100 years of Loneliness
    /// </summary>
    readonly string ACHIEVEMENT_DATA_KEY_COMP_LIST = "comp_list";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_NYAN = "total_nyan";
    readonly string ACHIEVEMENT_DATA_KEY_REACHING_STAGE = "reaching_stage";
    readonly string ACHIEVEMENT_DATA_KEY_BOSS_SUBDUE = "boss_subdue";
    readonly string ACHIEVEMENT_DATA_KEY_COOK_SPEED = "cook_speed";
    readonly string ACHIEVEMENT_DATA_KEY_LEARNING_SKILL = "learning_skill";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_NYACHI = "total_nyachi";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_TAP = "total_tap";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_FEVER = "total_fever";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_JP = "total_jp";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_CHINA = "total_china";
    /// <summary>
    /// The stored text "total_westen" is the real key in saved achievement files. The constant's
    /// name does not matter there.
    /// </summary>
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_WESTERN = "total_westen";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_NOODLES = "total_noodles";
    readonly string ACHIEVEMENT_DATA_KEY_TOTAL_DESSERT = "total_dessert";
    readonly string ACHIEVEMENT_DATA_KEY_RESET_COUNT = "reset_count";
    /// <summary>
    /// This key lives in mAchieveData, so it cannot clash with the main data's "claer_time" key,
    /// which sits in a different dictionary.
    /// </summary>
    readonly string ACHIEVEMENT_DATA_KEY_CLEAR_TIME = "crear_time";
    readonly string ACHIEVEMENT_DATA_FILE_NAME = "udrR9DKW";

    /// <summary>
    /// アイテムデータ	   空虚な始まり
    /// </summary>
    readonly string ITEM_DATA_KEY_DEFENCE_TIME = "item_defence_time";
    readonly string ITEM_DATA_KEY_MONEY_TIME = "item_money_time";
    readonly string ITEM_DATA_KEY_AD_TIME = "item_ad_time";
    readonly string ITEM_DATA_KEY_FEVER_TICKET_NUM = "item_ticket_num";
    readonly string ITEM_DATA_FILE_NAME = "rGZrssgU";

    /// <summary>
    /// 統計データ キエスの惰眠へ
    /// </summary>
    readonly string STATISTICS_DATA_KEY_NYAN = "statis_nyan";
    readonly string STATISTICS_DATA_KEY_TAP_COUNT = "statis_tap_count";
    readonly string STATISTICS_DATA_KEY_HIGHEST_NUMBER_OF_STAGES = "highest_number_of_stages";
    readonly string STATISTICS_DATA_KEY_PLAY_DAYS = "statis_play_days";
    readonly string STATISTICS_DATA_KEY_PLAY_TIME = "statis_play_time";
    readonly string STATISTICS_DATA_KEY_RESET_COUNT = "statis_reset_count";
    readonly string STATISTICS_DATA_KEY_LAST_RESET_ELAPSED_TIME = "last_reset_elapsed_time";
    readonly string STATISTICS_DATA_KEY_FIRSTEST_CLEAR_TIME = "firstest_clear_time";
    readonly string STATISTICS_DATA_KEY_FEVER_SUCCESS_COUNT = "statis_fever_success_count";
    readonly string STATISTICS_DATA_KEY_FEVER_FAILED_COUNT = "statis_fever_failed_count";
    readonly string STATISTICS_DATA_KEY_NYACHI_POINT = "statis_nyachi_point";
    readonly string STATISTICS_DATA_KEY_BOSS_COUNT = "statis_boss_count";
    readonly string STATISTICS_DATA_KEY_COOK_TOOL_NUM = "statis_cook_tool_num";
    readonly string STATISTICS_DATA_KEY_COOKING_NUM = "statis_cooking_num";
    readonly string STATISTICS_DATA_KEY_OPEN_JP_CUISINE_NUM = "open_jp_cuisine_num";
    readonly string STATISTICS_DATA_KEY_OPEN_CHINA_CUISINE_NUM = "open_china_cuisine_num";
    readonly string STATISTICS_DATA_KEY_OPEN_WSTERN_CUISINE_NUM = "open_wstern_cuisine_num";
    readonly string STATISTICS_DATA_KEY_OPEN_NOODLES_CUISINE_NUM = "open_noodles_cuisine_num";
    readonly string STATISTICS_DATA_KEY_OPEN_DESSERT_CUISINE_NUM = "open_dessert_cuisine_num";
    readonly string STATISTICS_DATA_KEY_USEITEM_COUNT = "statis_useitem_count";
    readonly string STATISTICS_DATA_KEY_SKILL_COUNT = "statis_skill_count";
    /// <summary>
    /// Last file name stem. Together with the eight above it gives one file per DATA_TYPE member.
    /// </summary>
    readonly string STATISTICS_DATA_FILE_NAME = "XmYyXKsG";

    // データ書き込み種別
    public enum DATA_TYPE
    {
        /// <summary>
        /// Each member selects one dictionary in DoLoad and DoSave and one file stem in
        /// GetFileName. Its ToString() text (e.g. "GAME_MAIN") also names the save folder, so
        /// renaming a member moves where that type is stored.
        /// </summary>
        GAME_MAIN = 0,
        GAME_OPTION,
        GAME_NYACHI,
        GAME_COOK_TOOL,
        GAME_STORE,
        GAME_STAMP,
        GAME_ACHIEVE,
        GAME_ITEM,
        /// <summary>
        /// A new member needs a case in DoLoad, DoSave and GetFileName. Without the DoSave case,
        /// bytes stays null and the write throws inside the try, so SaveData returns false.
        /// </summary>
        GAME_STATISTICS
    };

    //==============================
    //    コンストラクタ・初期化
    //==============================
    private LocalData()
    {
        // Defaults exist before any load happens. A missing file or a failed load therefore leaves
        // these values in place rather than empty dictionaries.
        Init();
    }

    /// <summary>
    /// インスタンスの取得
    /// </summary>
    public static LocalData I
    {
        get
        {
            if (Instance == null)
            {
                Instance = new LocalData();
            }
            return Instance;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    private void Init()
    {
        //----------------------------
        //    Mainデータ
        //----------------------------
        // ゲーム中データ
        Dictionary<string, object> main_data = new Dictionary<string, object>();
        // A freshly initialized main dictionary carries the current version (2), so saving it and
        // loading it back passes DoLoad's version check.
        main_data.Add(SAVE_DATA_VERSION, SAVE_DATA_VER);
        // The three date entries each read the clock separately, so they can differ by a few
        // ticks.
        main_data.Add(MAIN_DATA_KEY_NOW_DATE, DateTime.Now);
        main_data.Add(MAIN_DATA_KEY_START_UP_DATE, DateTime.Now); 
        main_data.Add(MAIN_DATA_KEY_LAST_RESET_DATE, DateTime.Now); 
        // Stays false until a caller sets isFirstActive; only the value stored in the saved file
        // carries it across runs.
        main_data.Add(MAIN_DATA_KEY_FIRST_ACTIVE, false);             
        // Stored as a boxed int even though collectMoney is decimal. Convert.ToDecimal accepts the
        // int, and after the first set the entry holds a boxed decimal instead.
        main_data.Add(MAIN_DATA_KEY_COLLECT_MONEY, 0);                
        main_data.Add(MAIN_DATA_KEY_MONEY_COUNT, 0);                  
        main_data.Add(MAIN_DATA_KEY_NYACHI_POINT, 0);                 
        // Stage and phase both start at -1, so nowStageNum and nowPhaseNum return -1 until a
        // caller stores another value.
        main_data.Add(MAIN_DATA_KEY_NOW_STAGE, -1);                    
        main_data.Add(MAIN_DATA_KEY_NOW_PHASE, -1);                    
        main_data.Add(MAIN_DATA_KEY_NOW_PHASE_HP, 0);                 
        // Boxed as the enum type. The nowState getter unboxes with a direct cast, so only a
        // GameManager.STATE value may be stored here; a plain int would throw InvalidCastException
        // on read.
        main_data.Add(MAIN_DATA_KEY_NOW_STATE, GameManager.STATE.NONE);
        main_data.Add(MAIN_DATA_KEY_TEMP_STATE, GameManager.STATE.NONE);
        // The array has length AppConfig.MAX_PHASE_NUM and all entries start at 0.
        main_data.Add(MAIN_DATA_KEY_PHASE_LIST, new int[AppConfig.MAX_PHASE_NUM]);
        main_data.Add(MAIN_DATA_KEY_FEVER_PROBABILITY, 0);
        // Boxed as CuisineData.TYPE. Like the state entries, tempStageType reads it with a direct
        // cast, so it must keep that exact type.
        main_data.Add(MAIN_DATA_KEY_TEMP_STAGE_TYPE, CuisineData.TYPE.NONE);
        main_data.Add(MAIN_DATA_KEY_GAME_CLEAR_FLG, false);
        main_data.Add(MAIN_DATA_KEY_CLEAR_TIME, 0);
        // Stored as a float literal, which feverFreeTime reads back through Convert.ToSingle.
        main_data.Add(MAIN_DATA_KEY_FEVER_FREE_TIME, 1800.0f);
        // Starts empty. tutorialFlag returns this same instance, so entries added through the
        // getter become part of the saved main data without any call to the setter.
        main_data.Add(MAIN_DATA_KEY_TUTORIAL_FLAG, new Dictionary<TutorialManager.TYPE, bool>());
        mMainData = main_data;

        //----------------------------
        //    Optionデータ
        //----------------------------
        Dictionary<string, object> option_data = new Dictionary<string, object>();
        // Both volume levels default to 1 and are stored as boxed ints.
        option_data.Add(OPT_DATA_KEY_BGM_LEVEL, 1);        // ローカルデータ格納用オプションBGM         
        option_data.Add(OPT_DATA_KEY_SE_LEVEL, 1);       // ローカルデータ格納用オプションSE    
        mOptionData = option_data;

        //----------------------------
        //    ナチデータ
        //----------------------------
        Dictionary<string, object> nyachi_data = new Dictionary<string, object>();
        nyachi_data.Add(NYACHI_DATA_KEY_LEVEL, 1);                                              // ローカルデータ格納用スキルレベル	
        // The three skill arrays are sized by AppConfig.MAX_ACTIVE_SKILL_NUM and start at 0, 0f
        // and false respectively.
        nyachi_data.Add(NYACHI_DATA_KEY_ACTIVE_SKILL_LEVEL_LIST, new int[AppConfig.MAX_ACTIVE_SKILL_NUM]); // ローカルデータ格納用アクティブスキルのリスト
        nyachi_data.Add(NYACHI_DATA_KEY_ACTIVE_SKILL_COOL_TIME_LIST, new float[AppConfig.MAX_ACTIVE_SKILL_NUM]); // ローカルデータ格納用アクティブスキルのクールタイム
        nyachi_data.Add(NYACHI_DATA_KEY_ACTIVE_OPEN_LIST, new bool[AppConfig.MAX_ACTIVE_SKILL_NUM]); // ローカルデータ格納用アクティブスキルの開放状態
        mNyachiData = nyachi_data;

        //----------------------------
        //    クックツールデータ
        //----------------------------
        Dictionary<string, object> cook_tool_data = new Dictionary<string, object>();
        // Open, level, repair and interval arrays are sized by AppConfig.MAX_COOK_NUM.
        cook_tool_data.Add(COOK_TOOL_DATA_KEY_OPEN_LIST, new bool[AppConfig.MAX_COOK_NUM]);            // ローカルデータ格納用解放状態
        cook_tool_data.Add(COOK_TOOL_DATA_KEY_LEVEL_LIST, new int[AppConfig.MAX_COOK_NUM]);            // ローカルデータ格納用レベル
        // This array's length comes from its literal (16 entries, each 100.0f), not from
        // AppConfig.MAX_COOK_NUM.
        cook_tool_data.Add(COOK_TOOL_DATA_KEY_DURABLE_LIST, new float[] {100.0f,100.0f,100.0f,100.0f ,100.0f ,
                                                                            100.0f,100.0f,100.0f,100.0f ,
                                                                            100.0f,100.0f,100.0f,100.0f ,
                                                                            100.0f,100.0f,100.0f,            });            // ローカルデータ格納用耐久力
        cook_tool_data.Add(COOK_TOOL_DATA_KEY_REPAIRE_LIST, new bool[AppConfig.MAX_COOK_NUM]);            // ローカルデータ格納用修復ボタンを押したか
        cook_tool_data.Add(COOK_TOOL_DATA_KEY_INTERVAL_LIST, new float[AppConfig.MAX_COOK_NUM]);            // ローカルデータ格納用インターバル
        mCookToolData = cook_tool_data;

        //----------------------------
        //    ストアデータ
        //----------------------------
        bool[] store_open_list = new bool[AppConfig.MAX_STORE_SKILL_NUM];
        for (int i = 0;i <  AppConfig.MAX_STORE_SKILL_NUM; i++)
        {
            store_open_list[i] = false;
        }

        Dictionary<string, object> store_data = new Dictionary<string, object>();
        store_data.Add(STORE_DATA_KEY_LEVEL_LIST, new int[AppConfig.MAX_STORE_SKILL_NUM]);             // ローカルデータ格納用ストアレベル
        // Clone returns a shallow copy typed as object. storeOpenList later casts it back to
        // bool[], so the stored value must stay a bool array.
        store_data.Add(STORE_DATA_KEY_OPEN_LIST, store_open_list.Clone());              // ローカルデータ格納用解放リスト
        mStoreData = store_data;

        //----------------------------
        //    スタンプデータ
        //----------------------------
        Dictionary<string, object> stamp_data = new Dictionary<string, object>();  
        // Stamps are tracked as ints, one per AppConfig.MAX_STAMP_NUM slot, rather than as bools
        // like the other open lists.
        stamp_data.Add(STAMP_DATA_KEY_OPEN_LIST, new int[AppConfig.MAX_STAMP_NUM]);         // ローカルデータ格納用スタンプ解放リスト
        mStampData = stamp_data;

        //----------------------------
        //    記録データ
        //----------------------------
        Dictionary<string, object> achieve_data = new Dictionary<string, object>();
        // One int per achievement type, sized by AppConfig.MAX_ACHIEVE_TYPE_NUM and starting at 0.
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_COMP_LIST, new int[AppConfig.MAX_ACHIEVE_TYPE_NUM]);    // ローカルデータ格納用達成済みリスト        
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_NYAN, 0);             // ローカルデータ格納用累計稼ぐニャン数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_REACHING_STAGE, 0);         // ローカルデータ格納用到達ステージ数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_BOSS_SUBDUE, 0);            // ローカルデータ格納用ボス討伐数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_COOK_SPEED, 0);             // ローカルデータ格納用調理速度
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_LEARNING_SKILL, 0);         // ローカルデータ格納用会得したスキル数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_NYACHI, 0);           // ローカルデータ格納用累計獲得ニャチポ
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_TAP, 0);              //〈実績〉累計タップ数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_FEVER, 0);            //〈実績〉累計フィーバー数
        // The five cuisine entries are empty Dictionary<int, bool> instances keyed by int. Their
        // properties hand out these same instances.
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_JP, new Dictionary<int,bool>());             //〈実績〉累計日本料理数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_CHINA, new Dictionary<int, bool>());         //〈実績〉累計中国料理数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_WESTERN, new Dictionary<int, bool>());        //〈実績〉累計洋食数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_NOODLES, new Dictionary<int, bool>());        //〈実績〉累計麺類数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_TOTAL_DESSERT, new Dictionary<int, bool>());       //〈実績〉累計スイーツ数
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_RESET_COUNT, 0);             //〈実績〉リセット回数
        // The value 3599999.0f serves as the "not yet cleared" best time, so any real clear time
        // compares as smaller. The same sentinel is the default of the statistics' first clear time below.
        achieve_data.Add(ACHIEVEMENT_DATA_KEY_CLEAR_TIME, 3599999.0f);        //〈実績〉最短クリア時間
        mAchieveData = achieve_data;

        //----------------------------
        //    アイテムデータ
        //----------------------------
        Dictionary<string, object> item_data = new Dictionary<string, object>();
        // The item times are float zeros, matching the Convert.ToSingle reads in the item
        // properties.
        item_data.Add(ITEM_DATA_KEY_DEFENCE_TIME, 0.0f);            // ローカルデータ格納用ガードアイテム所持時間
        item_data.Add(ITEM_DATA_KEY_MONEY_TIME, 0.0f);              // ローカルデータ格納用収入増加アイテム所持時間
        item_data.Add(ITEM_DATA_KEY_AD_TIME, 0.0f);              // ローカルデータ格納用広告非表示アイテム所持時間
        item_data.Add(ITEM_DATA_KEY_FEVER_TICKET_NUM, 0);           // ローカルデータ格納用フィーバーチケット所持枚数
        mItemData = item_data;

        //----------------------------
        //    統計データ
        //----------------------------
        Dictionary<string, object> statistics_data = new Dictionary<string, object>();
        // Cast to decimal here, while several other statistics entries start as plain ints. The
        // decimal properties convert either form, so both work.
        statistics_data.Add(STATISTICS_DATA_KEY_NYAN, (decimal)0);                          // ローカルデータ格納用統計稼ぐニャン
        statistics_data.Add(STATISTICS_DATA_KEY_TAP_COUNT, (decimal)0);                     // ローカルデータ格納用統計タップ数
        statistics_data.Add(STATISTICS_DATA_KEY_HIGHEST_NUMBER_OF_STAGES, 0);               // ローカルデータ格納用統計最高到達ステージ
        statistics_data.Add(STATISTICS_DATA_KEY_PLAY_DAYS, 0);                              // ローカルデータ格納用統計プレイ日数
        // Starts as an int 0 even though statisticsPlayTime is float. Convert.ToSingle turns it
        // into 0f, and the first set stores a float.
        statistics_data.Add(STATISTICS_DATA_KEY_PLAY_TIME, 0);                              // ローカルデータ格納用統計プレイ時間
        statistics_data.Add(STATISTICS_DATA_KEY_RESET_COUNT, 0);                            // ローカルデータ格納用統計転生回数
        statistics_data.Add(STATISTICS_DATA_KEY_LAST_RESET_ELAPSED_TIME, 0.0f);             // 最後のリセットから経過した時間 d
        statistics_data.Add(STATISTICS_DATA_KEY_FIRSTEST_CLEAR_TIME, 3599999.0f);// ゲーム開始から最初の転生までの時間 c
        statistics_data.Add(STATISTICS_DATA_KEY_FEVER_SUCCESS_COUNT, 0);                    // ローカルデータ格納用統計フィーバー成功回数
        statistics_data.Add(STATISTICS_DATA_KEY_FEVER_FAILED_COUNT, 0);                     // ローカルデータ格納用統計フィーバー失敗回数
        statistics_data.Add(STATISTICS_DATA_KEY_NYACHI_POINT, 0);                           // 　統計獲得ニャチポ
        statistics_data.Add(STATISTICS_DATA_KEY_BOSS_COUNT, 0);                             // 　統計ボス討伐数
        statistics_data.Add(STATISTICS_DATA_KEY_COOK_TOOL_NUM, 0);                          // 　統計取得ツール種類
        statistics_data.Add(STATISTICS_DATA_KEY_COOKING_NUM, (decimal)0);                   // 　統計調理した数
        statistics_data.Add(STATISTICS_DATA_KEY_OPEN_JP_CUISINE_NUM, 0);                    // 　統計解放した日本料理の種類数
        statistics_data.Add(STATISTICS_DATA_KEY_OPEN_CHINA_CUISINE_NUM, 0);                 // 　統計解放した中国料理の種類数
        statistics_data.Add(STATISTICS_DATA_KEY_OPEN_WSTERN_CUISINE_NUM, 0);                // 　統計解放した西洋料理の種類数
        statistics_data.Add(STATISTICS_DATA_KEY_OPEN_NOODLES_CUISINE_NUM, 0);               // 　統計解放した麺類料理の種類数
        statistics_data.Add(STATISTICS_DATA_KEY_OPEN_DESSERT_CUISINE_NUM, 0);               // 　統計解放したスイーツの種類数
        statistics_data.Add(STATISTICS_DATA_KEY_USEITEM_COUNT, 0);                          // 　使ったアイテム数
        statistics_data.Add(STATISTICS_DATA_KEY_SKILL_COUNT, 0);                            // 　アクティブスキル使用数
        mStatisticsData = statistics_data;
    }

    //==============================
    //    参照・操作
    //==============================
    
    #region 参照・操作

    #region 本体データ
    /// <summary>
    /// 初回起動済みフラグ
    /// </summary>
    public bool isFirstActive
    {
        // If a loaded file lacks this key, the indexer throws KeyNotFoundException. DoLoad's
        // version check is the only guard against older layouts, and it only looks at the main
        // dictionary.
        get { return Convert.ToBoolean(mMainData[MAIN_DATA_KEY_FIRST_ACTIVE]); }
        set { mMainData[MAIN_DATA_KEY_FIRST_ACTIVE] = value; }
    }

    /// <summary>
    /// ゲーム開始時刻
    /// </summary>
    public DateTime startUpDateTime
    {
        // The entry is a boxed DateTime, so Convert.ToDateTime simply unboxes it; a string entry
        // would be parsed instead.
        get { return Convert.ToDateTime(mMainData[MAIN_DATA_KEY_START_UP_DATE]); }
        set { mMainData[MAIN_DATA_KEY_START_UP_DATE] = value; }
    }

    /// <summary>
    /// 前回転生時刻
    /// </summary>
    public DateTime lastResetDateTime
    {
        get { return Convert.ToDateTime(mMainData[MAIN_DATA_KEY_LAST_RESET_DATE]); }
        set { mMainData[MAIN_DATA_KEY_LAST_RESET_DATE] = value; }
    }

    /// <summary>
    /// 最終更新時刻
    /// </summary>
    public DateTime lastDateTime
    {
        // Init sets this entry to the same moment as the startup and reset dates; it changes only
        // when a caller assigns lastDateTime.
        get { return Convert.ToDateTime(mMainData[MAIN_DATA_KEY_NOW_DATE]); }
        set { mMainData[MAIN_DATA_KEY_NOW_DATE] = value; }
    }

    /// <summary>
    ///　稼いだニャン
    /// </summary>
    public decimal collectMoney
    {
        // Example: right after Init the entry is an int 0, and this returns 0m. After collectMoney
        // = 1.5m the entry becomes a boxed decimal 1.5.
        get { return Convert.ToDecimal(mMainData[MAIN_DATA_KEY_COLLECT_MONEY]); }
        set { mMainData[MAIN_DATA_KEY_COLLECT_MONEY] = value; }
    }

    /// <summary>
    /// 所持ニャン
    /// </summary>
    public decimal moneyCount
    {
        get { return Convert.ToDecimal(mMainData[MAIN_DATA_KEY_MONEY_COUNT]); }
        set { mMainData[MAIN_DATA_KEY_MONEY_COUNT] = value; }
    }

    /// <summary>
    /// ニャチポ
    /// </summary>
    public int nyachiPoint
    {
        // Convert.ToInt32 returns a stored int as it is. If a decimal were stored, it would be
        // rounded to the nearest integer.
        get { return Convert.ToInt32(mMainData[MAIN_DATA_KEY_NYACHI_POINT]); }
        set { mMainData[MAIN_DATA_KEY_NYACHI_POINT] = value; }
    }

    /// <summary>
    /// ステージ番号
    /// </summary>
    public int nowStageNum
    {
        get { return Convert.ToInt32(mMainData[MAIN_DATA_KEY_NOW_STAGE]); }
        set { mMainData[MAIN_DATA_KEY_NOW_STAGE] = value; }
    }

    /// <summary>
    /// フェーズ番号
    /// </summary>
    public int nowPhaseNum
    {
        get { return Convert.ToInt32(mMainData[MAIN_DATA_KEY_NOW_PHASE]); }
        set { mMainData[MAIN_DATA_KEY_NOW_PHASE] = value; }
    }

    /// <summary>
    /// フェーズHP
    /// </summary>
    public decimal nowPhaseHp
    {
        get { return Convert.ToDecimal(mMainData[MAIN_DATA_KEY_NOW_PHASE_HP]); }
        set { mMainData[MAIN_DATA_KEY_NOW_PHASE_HP] = value; }
    }

    /// <summary>
    /// ゲーム状態
    /// </summary>
    public GameManager.STATE nowState
    {
        // A direct cast is used rather than Convert, so the stored object has to be a boxed
        // GameManager.STATE, not an int.
        get { return (GameManager.STATE)mMainData[MAIN_DATA_KEY_NOW_STATE]; }
        set { mMainData[MAIN_DATA_KEY_NOW_STATE] = value; }
    }

    /// <summary>
    /// テンポラリー用ゲーム状態
    /// </summary>
    public GameManager.STATE tempState
    {
        get { return (GameManager.STATE)mMainData[MAIN_DATA_KEY_TEMP_STATE]; }
        set { mMainData[MAIN_DATA_KEY_TEMP_STATE] = value; }
    }

    /// <summary>
    /// テンポラリー用ステージ種別
    /// </summary>
    public CuisineData.TYPE tempStageType
    {
        get { return (CuisineData.TYPE)mMainData[MAIN_DATA_KEY_TEMP_STAGE_TYPE]; }
        set { mMainData[MAIN_DATA_KEY_TEMP_STAGE_TYPE] = value; }
    }

    /// <summary>
    /// フェーズ番号リスト
    /// </summary>
    public int[] phaseList
    {
        // Returns the stored array itself, so writing an element changes the saved data in memory
        // without calling the setter.
        get { return (int[])mMainData[MAIN_DATA_KEY_PHASE_LIST]; }
        set { mMainData[MAIN_DATA_KEY_PHASE_LIST] = value; }
    }

    /// <summary>
    /// 　フィーバー確率
    /// </summary>
    public int feverProbability
    {
        get { return Convert.ToInt32(mMainData[MAIN_DATA_KEY_FEVER_PROBABILITY]); }
        set { mMainData[MAIN_DATA_KEY_FEVER_PROBABILITY] = value; }
    }
    
    /// <summary>
    /// クリア時間
    /// </summary>
    public int clearTime
    {
        // An int in the main data, unlike the achievement and statistics clear times, which are
        // floats.
        get { return Convert.ToInt32(mMainData[MAIN_DATA_KEY_CLEAR_TIME]); }
        set { mMainData[MAIN_DATA_KEY_CLEAR_TIME] = value; }
    }

    /// <summary>
    /// ゲームクリアフラグ
    /// </summary>
    public bool gameClear
    {
        get { return Convert.ToBoolean(mMainData[MAIN_DATA_KEY_GAME_CLEAR_FLG]); }
        set { mMainData[MAIN_DATA_KEY_GAME_CLEAR_FLG] = value; }
    }

    /// <summary>
    ///　フィーバー無料時間 
    /// </summary>
    public float feverFreeTime
    {
        // Returns 1800 until a caller stores another value.
        get { return Convert.ToSingle(mMainData[MAIN_DATA_KEY_FEVER_FREE_TIME]); }
        set { mMainData[MAIN_DATA_KEY_FEVER_FREE_TIME] = value; }
    }

    /// <summary>
    /// チュートリアルフラグ
    /// </summary>
    public Dictionary<TutorialManager.TYPE, bool> tutorialFlag
    {
        // The cast needs the exact Dictionary<TutorialManager.TYPE, bool> type. The returned
        // instance is the stored one, not a copy.
        get { return (Dictionary<TutorialManager.TYPE, bool>)mMainData[MAIN_DATA_KEY_TUTORIAL_FLAG]; }
        set { mMainData[MAIN_DATA_KEY_TUTORIAL_FLAG] = value; }
    }
    #endregion

    #region オプションデータ
    /// <summary>
    /// BGM音量
    /// </summary>
    public int bgmLevel
    {
        // Defaults to 1 from Init. Any int may be stored, because neither the getter nor the
        // setter checks a range.
        get { return Convert.ToInt32(mOptionData[OPT_DATA_KEY_BGM_LEVEL]); }
        set { mOptionData[OPT_DATA_KEY_BGM_LEVEL] = value; }
    }

    /// <summary>
    /// SE音量
    /// </summary>
    public int seLevel
    {
        get { return Convert.ToInt32(mOptionData[OPT_DATA_KEY_SE_LEVEL]); }
        set { mOptionData[OPT_DATA_KEY_SE_LEVEL] = value; }
    }
    #endregion

    #region ナチデータ
    /// <summary>
    /// ナチレベル
    /// </summary>
    public int nyachiLevel
    {
        get { return Convert.ToInt32(mNyachiData[NYACHI_DATA_KEY_LEVEL]); }
        set { mNyachiData[NYACHI_DATA_KEY_LEVEL] = value; }
    }

    /// <summary>
    /// スキルレベルリスト
    /// </summary>
    public int[] activeSkillLevelList
    {
        // Like every array property here, it returns the live array, so index writes go straight
        // into the nyachi data.
        get { return (int[])mNyachiData[NYACHI_DATA_KEY_ACTIVE_SKILL_LEVEL_LIST]; }
        set { mNyachiData[NYACHI_DATA_KEY_ACTIVE_SKILL_LEVEL_LIST] = value; }
    }

    /// <summary>
    /// クールタイムリスト
    /// </summary>
    public float[] activeSkillCoollList
    {
        // The cooldown values are floats, one per active skill slot.
        get { return (float[])mNyachiData[NYACHI_DATA_KEY_ACTIVE_SKILL_COOL_TIME_LIST]; }
        set { mNyachiData[NYACHI_DATA_KEY_ACTIVE_SKILL_COOL_TIME_LIST] = value; }
    }

    /// <summary>
    /// 解放リスト
    /// </summary>
    public bool[] activeSkillOpenList
    {
        get { return (bool[])mNyachiData[NYACHI_DATA_KEY_ACTIVE_OPEN_LIST]; }
        set { mNyachiData[NYACHI_DATA_KEY_ACTIVE_OPEN_LIST] = value; }
    }
    #endregion

    #region クックツールデータ
    /// <summary>
    /// 解放状態リスト
    /// </summary>
    public bool[] cookToolOpenList
    {
        get { return (bool[])mCookToolData[COOK_TOOL_DATA_KEY_OPEN_LIST]; }
        set { mCookToolData[COOK_TOOL_DATA_KEY_OPEN_LIST] = value; }
    }

    /// <summary>
    /// レベルリスト
    /// </summary>
    public int[] cookToolLevelList
    {
        get { return (int[])mCookToolData[COOK_TOOL_DATA_KEY_LEVEL_LIST]; }
        set { mCookToolData[COOK_TOOL_DATA_KEY_LEVEL_LIST] = value; }
    }

    /// <summary>
    /// 耐久力リスト
    /// </summary>
    public float[] cookToolDurableList
    {
        // The returned array has the 16 entries from Init unless a loaded file or a setter
        // supplied another array.
        get { return (float[])mCookToolData[COOK_TOOL_DATA_KEY_DURABLE_LIST]; }
        set { mCookToolData[COOK_TOOL_DATA_KEY_DURABLE_LIST] = value; }
    }

    /// <summary>
    /// 修復ボタンを押したかリスト
    /// </summary>
    public bool[] cookToolRepairList
    {
        // Entries start false and are written only by callers, through this array or the setter.
        get { return (bool[])mCookToolData[COOK_TOOL_DATA_KEY_REPAIRE_LIST]; }
        set { mCookToolData[COOK_TOOL_DATA_KEY_REPAIRE_LIST] = value; }
    }

    /// <summary>
    /// インターバルリスト
    /// </summary>
    public float[] cookToolIntervalList
    {
        get { return (float[])mCookToolData[COOK_TOOL_DATA_KEY_INTERVAL_LIST]; }
        set { mCookToolData[COOK_TOOL_DATA_KEY_INTERVAL_LIST] = value; }
    }
    #endregion

    #region ストアデータ
    /// <summary>
    /// ストアレベルリスト
    /// </summary>
    public int[] storeLevelList
    {
        get { return (int[])mStoreData[STORE_DATA_KEY_LEVEL_LIST]; }
        set { mStoreData[STORE_DATA_KEY_LEVEL_LIST] = value; }
    }

    /// <summary>
    /// 解放リスト
    /// </summary>
    public bool[] storeOpenList
    {
        // The stored object is the copy produced by Clone in Init, or whatever DoLoad read from
        // the file.
        get { return (bool[])mStoreData[STORE_DATA_KEY_OPEN_LIST]; }
        set { mStoreData[STORE_DATA_KEY_OPEN_LIST] = value; }
    }
    #endregion

    #region スタンプデータ
    /// <summary>
    /// 解放リスト
    /// </summary>
    public int[] stampOpenList
    {
        // The cast needs an int[], matching the type Init stores.
        get { return (int[])mStampData[STAMP_DATA_KEY_OPEN_LIST]; }
        set { mStampData[STAMP_DATA_KEY_OPEN_LIST] = value; }
    }
    #endregion

    #region 記録データ


    /// <summary>
    ///　実績　達成済みリスト
    /// </summary>
    public int[] achieveCompList
    {
        // Read or replaced as a whole. Individual achievements are tracked by writing into the
        // returned array.
        get { return (int[])mAchieveData[ACHIEVEMENT_DATA_KEY_COMP_LIST]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_COMP_LIST] = value; }
    }

    /// <summary>
    /// 〈実績〉累計稼ぐニャン数
    /// </summary>
    public decimal achieveTotalNyan
    {
        // The entry starts as an int 0 and is converted to decimal here. Setting it stores a
        // decimal.
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NYAN]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NYAN] = value; }
    }

    /// <summary>
    /// 〈実績〉到達ステージ数
    /// </summary>
    public int achieveReachingStage
    {
        get { return Convert.ToInt32(mAchieveData[ACHIEVEMENT_DATA_KEY_REACHING_STAGE]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_REACHING_STAGE] = value; }
    }

    /// <summary>
    /// 〈実績〉ボス討伐数
    /// </summary>
    public int achieveBossSubdue
    {
        get { return Convert.ToInt32(mAchieveData[ACHIEVEMENT_DATA_KEY_BOSS_SUBDUE]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_BOSS_SUBDUE] = value; }
    }

    /// <summary>
    /// 〈実績〉調理速度
    /// </summary>
    public decimal achieveCookSpeed
    {
        // Exposed as decimal although Init stores an int, so the first read converts 0 to 0m.
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_COOK_SPEED]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_COOK_SPEED] = value; }
    }

    /// <summary>
    /// 〈実績〉会得したスキル数
    /// </summary>
    public int achieveLearningSkill
    {
        get { return Convert.ToInt32(mAchieveData[ACHIEVEMENT_DATA_KEY_LEARNING_SKILL]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_LEARNING_SKILL] = value; }
    }

    /// <summary>
    /// 〈実績〉累計獲得ニャチポ
    /// </summary>
    public decimal achieveTotalNyachiPont
    {
        // The entry starts as an int 0, converted on read; after a set the entry holds a decimal.
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NYACHI]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NYACHI] = value; }
    }

    /// <summary>
    /// 〈実績〉累計タップ数
    /// </summary>
    public decimal achieveTotalTap
    {
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_TAP]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_TAP] = value; }
    }

    /// <summary>
    /// 〈実績〉累計フィーバー数
    /// </summary>
    public decimal achieveTotalFever
    {
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_FEVER]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_FEVER] = value; }
    }

    /// <summary>
    /// 〈実績〉累計日本料理数
    /// </summary>
    public Dictionary<int,bool> achieveTotalJp
    {
        // Returns the stored dictionary itself, so keys added by callers are saved with the
        // achievement data.
        get { return (Dictionary<int, bool>)mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_JP]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_JP] = value; }
    }

    /// <summary>
    /// 〈実績〉累計中国料理数
    /// </summary>
    public Dictionary<int, bool> achieveTotalChina
    {
        get { return (Dictionary<int, bool>)mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_CHINA]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_CHINA] = value; }
    }

    /// <summary>
    /// 〈実績〉累計洋食数
    /// </summary>
    public Dictionary<int, bool> achieveTotalWestern
    {
        get { return (Dictionary<int, bool>)mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_WESTERN]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_WESTERN] = value; }
    }

    /// <summary>
    /// 〈実績〉累計麺数
    /// </summary>
    public Dictionary<int, bool> achieveTotaNoodles
    {
        // Same pattern as the other cuisine dictionaries, keyed by int with bool values.
        get { return (Dictionary<int, bool>)mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NOODLES]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_NOODLES] = value; }
    }

    /// <summary>
    /// 〈実績〉累計スイーツ数
    /// </summary>
    public Dictionary<int, bool> achieveTotalDessert
    {
        get { return (Dictionary<int, bool>)mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_DESSERT]; }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_TOTAL_DESSERT] = value; }
    }

    /// <summary>
    /// 〈実績〉リセット回数
    /// </summary>
    public decimal achieveResetCount
    {
        // Exposed as decimal while the statistics reset count is an int; the two are separate
        // entries in separate files.
        get { return Convert.ToDecimal(mAchieveData[ACHIEVEMENT_DATA_KEY_RESET_COUNT]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_RESET_COUNT] = value; }
    }

    /// <summary>
    /// 〈実績〉クリア時間
    /// </summary>
    public float achieveCrearTime
    {
        // Returns 3599999 until a smaller time is stored.
        get { return Convert.ToSingle(mAchieveData[ACHIEVEMENT_DATA_KEY_CLEAR_TIME]); }
        set { mAchieveData[ACHIEVEMENT_DATA_KEY_CLEAR_TIME] = value; }
    }


    #endregion

    #region アイテムデータ
    /// <summary>
    /// ガードアイテム所持時間
    /// </summary>
    public float itemDefenceTime
    {
        // Read as a float whether the entry holds a float or a convertible number.
        get { return Convert.ToSingle(mItemData[ITEM_DATA_KEY_DEFENCE_TIME]); }
        set { mItemData[ITEM_DATA_KEY_DEFENCE_TIME] = value; }
    }

    /// <summary>
    /// 収入増加アイテム所持時間
    /// </summary>
    public float itemMoneyTime
    {
        get { return Convert.ToSingle(mItemData[ITEM_DATA_KEY_MONEY_TIME]); }
        set { mItemData[ITEM_DATA_KEY_MONEY_TIME] = value; }
    }

    /// <summary>
    /// 広告中を非表示アイテム所持時間
    /// </summary>
    public float itemAdTime
    {
        // Starts at 0f from Init and changes only when a caller assigns it.
        get { return Convert.ToSingle(mItemData[ITEM_DATA_KEY_AD_TIME]); }
        set { mItemData[ITEM_DATA_KEY_AD_TIME] = value; }
    }

    /// <summary>
    /// フィーバーチケット所持枚数
    /// </summary>
    public int feverTicketNum
    {
        // The ticket count is an int in the item data, separate from the float time entries.
        get { return Convert.ToInt32(mItemData[ITEM_DATA_KEY_FEVER_TICKET_NUM]); }
        set { mItemData[ITEM_DATA_KEY_FEVER_TICKET_NUM] = value; }
    }
    #endregion

    #region 統計データ
    /// <summary>
    /// 統計稼ぐニャン
    /// </summary>
    public decimal statisticsNyan
    {
        // Starts as a decimal 0 from Init, so no conversion changes the value.
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_NYAN]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_NYAN] = value; }
    }

    /// <summary>
    /// 統計タップ数
    /// </summary>
    public decimal statisticsTap
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_TAP_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_TAP_COUNT] = value; }
    }

    /// <summary>
    /// 統計最高到達ステージ
    /// </summary>
    public int statisticsHighestStage
    {
        // An int entry starting at 0.
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_HIGHEST_NUMBER_OF_STAGES]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_HIGHEST_NUMBER_OF_STAGES] = value; }
    }

    /// <summary>
    /// 統計プレイ日数
    /// </summary>
    public int statisticsPlayDays
    {
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_PLAY_DAYS]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_PLAY_DAYS] = value; }
    }

    /// <summary>
    /// 統計プレイ時間
    /// </summary>
    public float statisticsPlayTime
    {
        // The stored object is an int until the first set, after which it is a float.
        get { return Convert.ToSingle(mStatisticsData[STATISTICS_DATA_KEY_PLAY_TIME]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_PLAY_TIME] = value; }
    }

    /// <summary>
    /// 統計転生回数
    /// </summary>
    public int statisticsResetCount
    {
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_RESET_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_RESET_COUNT] = value; }
    }
    
    /// <summary>
    /// 最後のリセットから経過した時間
    /// </summary>
    public float statisticsLastResetElapsedTime
    {
        // Starts at 0.0f and changes only through this setter.
        get { return Convert.ToSingle(mStatisticsData[STATISTICS_DATA_KEY_LAST_RESET_ELAPSED_TIME]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_LAST_RESET_ELAPSED_TIME] = value; }
    }
    
    /// <summary>
    /// ゲーム開始から最初の転生までの時間
    /// </summary>
    public float statisticsFirstestClearTime
    {
        // Returns the 3599999 default until a caller stores a real time.
        get { return Convert.ToSingle(mStatisticsData[STATISTICS_DATA_KEY_FIRSTEST_CLEAR_TIME]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_FIRSTEST_CLEAR_TIME] = value; }
    }
    
    /// <summary>
    /// 統計フィーバー成功回数
    /// </summary>
    public int statisticsFeverSuccessCount
    {
        // The success and failure counts are kept as two separate int entries.
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_FEVER_SUCCESS_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_FEVER_SUCCESS_COUNT] = value; }
    }
    /// <summary>
    /// 統計フィーバー失敗回数
    /// </summary>
    public int statisticsFeverFailedCount
    {
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_FEVER_FAILED_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_FEVER_FAILED_COUNT] = value; }
    }
    
    /// <summary>
    /// 統計獲得ニャチポ
    /// </summary>
    public decimal statisticsNyachiPoint
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_NYACHI_POINT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_NYACHI_POINT] = value; }
    }

    /// <summary>
    /// 統計ボス討伐数
    /// </summary>
    public decimal statisticsBossCount
    {
        // Exposed as decimal although Init stores an int 0. After a set, the entry holds a boxed
        // decimal.
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_BOSS_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_BOSS_COUNT] = value; }
    }

    /// <summary>
    /// 統計取得ツール種類
    /// </summary>
    public int statisticsCookToolOpenNum
    {
        // An int entry, while the five opened-cuisine counts below are exposed as decimal.
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_COOK_TOOL_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_COOK_TOOL_NUM] = value;  }
    }

    /// <summary>
    /// 統計調理した数
    /// </summary>
    public decimal statisticsCookingNum
    {
        // Starts as a decimal 0 from Init.
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_COOKING_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_COOKING_NUM] = value; }
    }
    /// <summary>
    /// 統計解放した日本料理数
    /// </summary>
    public decimal statisticsOpenJpCuisineNum
    {
        // The five opened-cuisine counts start as ints and are read as decimal. Setting one stores
        // a decimal.
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_OPEN_JP_CUISINE_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_OPEN_JP_CUISINE_NUM] = value; }
    }

    /// <summary>
    /// 統計解放した中国料理数
    /// </summary>
    public decimal statisticsOpenChinaCuisineNum
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_OPEN_CHINA_CUISINE_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_OPEN_CHINA_CUISINE_NUM] = value; }
    }

    /// <summary>
    /// 統計解放した西洋料理数
    /// </summary>
    public decimal statisticsOpenWsternCuisineNum
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_OPEN_WSTERN_CUISINE_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_OPEN_WSTERN_CUISINE_NUM] = value; }
    }

    /// <summary>
    /// 統計解放した麺類料理数
    /// </summary>
    public decimal statisticsOpenNoodlesCuisineNum
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_OPEN_NOODLES_CUISINE_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_OPEN_NOODLES_CUISINE_NUM] = value; }
    }

    /// <summary>
    /// 統計解放したスイーツ数
    /// </summary>
    public decimal statisticsOpenDessertCuisineNum
    {
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_OPEN_DESSERT_CUISINE_NUM]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_OPEN_DESSERT_CUISINE_NUM] = value; }
    }

    /// <summary>
    /// 統計アイテム使用数
    /// </summary>
    public int statisticsUseItemCount
    {
        // An int entry starting at 0.
        get { return Convert.ToInt32(mStatisticsData[STATISTICS_DATA_KEY_USEITEM_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_USEITEM_COUNT] = value; }
    }

    /// <summary>
    /// 統計アクティブスキル使用数
    /// </summary>
    public decimal statisticsSkillCount
    {
        // Exposed as decimal although Init stores an int 0.
        get { return Convert.ToDecimal(mStatisticsData[STATISTICS_DATA_KEY_SKILL_COUNT]); }
        set { mStatisticsData[STATISTICS_DATA_KEY_SKILL_COUNT] = value; }
    }

    #endregion
    #endregion

    //==============================
    //    ローカルデータ関連
    //==============================
    #region ローカルデータ関連
    /// <summary>
    /// ローカルデータの読み込み
    /// </summary>
    public bool LoadData(DATA_TYPE data_type)
    {
        // Returns false in four cases: the file is missing, reading or converting throws, the
        // version is outdated, or the version text cannot be parsed. In each case the current
        // in-memory values stay in use.
        if (!DoLoad(data_type)) { return false; }
        return true;
    }

    /// <summary>
    /// ローカルデータの読み込み(内部処理)
    /// </summary>
    private bool DoLoad(DATA_TYPE data_type)
    {
        try
        {
            // The path is built from GetDirPath and GetFileName, so it is the same path SaveData
            // writes to for the same DATA_TYPE.
            string filePath = GetFilePath(data_type);

            FileInfo fileinfo = new FileInfo(filePath);

            // A missing file returns false without touching any dictionary, so the Init defaults
            // remain.
            if (fileinfo.Exists)
            {
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // The buffer is sized to the whole file, and a single Read call fills it.
                    Byte[] bytes = new Byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);

                    // The whole dictionary for the chosen type is replaced by Converter's result.
                    // Keys that are absent from the file are absent afterwards, because the Init
                    // defaults for that type are gone.
                    switch (data_type)
                    {
                        case DATA_TYPE.GAME_MAIN: mMainData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;              // ローカルデータ格納用   
                        case DATA_TYPE.GAME_OPTION: mOptionData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;          // ローカルデータ格納用オプション
                        case DATA_TYPE.GAME_NYACHI: mNyachiData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;          // ローカルデータ格納用ナチ   
                        case DATA_TYPE.GAME_COOK_TOOL: mCookToolData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;          // ローカルデータ格納用クックツール   
                        case DATA_TYPE.GAME_STORE: mStoreData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;      // ローカルデータ格納用ストア    
                        case DATA_TYPE.GAME_STAMP: mStampData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;      // ローカルデータ格納用スタンプ   
                        case DATA_TYPE.GAME_ACHIEVE: mAchieveData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;      // ローカルデータ格納用実績   
                        case DATA_TYPE.GAME_ITEM: mItemData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;　// ローカルデータ格納用アイテム   
                        case DATA_TYPE.GAME_STATISTICS: mStatisticsData = Converter.ByteArrayToObject<Dictionary<string, object>>(bytes); break;    // ローカルデータ格納用統計
                    }

                    fileStream.Close();
                }
                // The version check always looks at mMainData, whatever data_type was loaded.
                // Example: a main file saved with version 1 gives 1 < 2, so everything resets. If
                // the stored text does not parse, the FormatException is caught and the method
                // returns false without Init.
                if (!mMainData.ContainsKey(SAVE_DATA_VERSION) || int.Parse(mMainData[SAVE_DATA_VERSION].ToString()) < SAVE_DATA_VER)  //後から追加された要素へのエラーの原因
                {
                    int oldVer = mMainData.ContainsKey(SAVE_DATA_VERSION) ? int.Parse(mMainData[SAVE_DATA_VERSION].ToString()) : 0;
                    // Init rebuilds all nine dictionaries, so any other type loaded earlier in the
                    // session also goes back to its defaults.
                    Init();
                    return false;
                }
            }
            else
            {
                // Same result as a failed read: the caller gets false and the current data stays
                // as it is.
                return false;
            }
        }
        catch
        {
            // 読み込み失敗
            return false;
        }

        // Reached only when the file existed, its bytes were converted, and the main version is at
        // least 2.
        return true;
    }

    /// <summary>
    /// ローカルデータの書き出し
    /// </summary>
    public bool SaveData(DATA_TYPE data_type)
    {
        // セーブ用ディレクトリの作成    
        try
        {
            // Each DATA_TYPE gets its own folder, created on the first save if it does not already
            // exist.
            DirectoryInfo dir_info = new DirectoryInfo(GetDirPath(data_type));
            if (!dir_info.Exists)
            {
                dir_info.Create();
            }
        }
        catch
        {
            // 失敗
            return false;
        }	// ここでの失敗は呼び出し元で致命的なエラーとして処理してください


        // データ保存
        if (!DoSave(data_type)) { return false; }

        // True means the dictionary's bytes were written in full to the type's file.
        return true;
    }

    /// <summary>
    /// ローカルデータの書き出し(内部処理)
    /// </summary>
    private bool DoSave(DATA_TYPE data_type)
    {
        try
        {
            string filePath = GetFilePath(data_type);

            // FileMode.Create replaces any existing contents as soon as the stream opens, which
            // happens before the bytes are produced.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                // Stays null if no case matches; bytes.Length then throws inside the try, and
                // DoSave returns false.
                byte[] bytes = null;

                switch (data_type)
                {
                    case DATA_TYPE.GAME_MAIN: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mMainData); break;              // ゲーム中データ
                    case DATA_TYPE.GAME_OPTION: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mOptionData); break;         // オプションデータ
                    case DATA_TYPE.GAME_NYACHI: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mNyachiData); break;         // ナチデータ
                    case DATA_TYPE.GAME_COOK_TOOL: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mCookToolData); break;         // クックツールデータ
                    case DATA_TYPE.GAME_STORE: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mStoreData); break;      // ストアデータ
                    case DATA_TYPE.GAME_STAMP: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mStampData); break;      // スタンプデータ
                    case DATA_TYPE.GAME_ACHIEVE: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mAchieveData); break;      // 記録データ
                    case DATA_TYPE.GAME_ITEM: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mItemData); break;　// アイテムデータ
                    case DATA_TYPE.GAME_STATISTICS: bytes = Converter.ObjectToByteArray<Dictionary<string, object>>(mStatisticsData); break;    // 統計データ
                }

                // Writes the whole byte array from offset 0 in a single call.
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Close();
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// ローカルデータ保存パスの取得
    /// </summary>
    private string GetDirPath(DATA_TYPE data_type)
    {
        string dirPath = string.Empty;

        // /Android/data/パッケージ名/files/データ種別
        dirPath = Application.persistentDataPath;

        // Example: with data_type GAME_OPTION the folder is "<persistentDataPath>/GAME_OPTION",
        // using the enum member's name.
        return string.Format("{0}/{1}", dirPath, data_type);
    }

    /// <summary>
    /// ローカルデータ保存ファイルパスの取得
    /// </summary>
    private string GetFilePath(DATA_TYPE data_type)
    {
        return string.Format("{0}/{1}", GetDirPath(data_type), GetFileName(data_type));
    }

    /// <summary>
    /// ファイル名の指定
    /// </summary>
    private string GetFileName(DATA_TYPE data_type)
    {
        string name = string.Empty;
        // Every save file shares this suffix. Changing it means earlier files are not found, so
        // loads return false and the defaults stay.
        string uniqueID = "3gbDz2WD";// ユニークIDの設定

        // ファイル名を指定する
        switch (data_type)
        {
            case DATA_TYPE.GAME_MAIN: name = string.Format("{0}_{1}", MAIN_DATA_FILE_NAME, uniqueID); break;               // ゲーム中データ
            case DATA_TYPE.GAME_OPTION: name = string.Format("{0}_{1}", OPT_DATA_FILE_NAME, uniqueID); break;            // オプションデータ
            case DATA_TYPE.GAME_NYACHI: name = string.Format("{0}_{1}", NYACHI_DATA_FILE_NAME, uniqueID); break;            // ナチデータ
            case DATA_TYPE.GAME_COOK_TOOL: name = string.Format("{0}_{1}", COOK_TOOL_DATA_FILE_NAME, uniqueID); break;            // クックツールデータ
            case DATA_TYPE.GAME_STORE: name = string.Format("{0}_{1}", STORE_DATA_FILE_NAME, uniqueID); break;         // ストアデータ
            case DATA_TYPE.GAME_STAMP: name = string.Format("{0}_{1}", STAMP_DATA_FILE_NAME, uniqueID); break;         // スタンプデータ
            case DATA_TYPE.GAME_ACHIEVE: name = string.Format("{0}_{1}", ACHIEVEMENT_DATA_FILE_NAME, uniqueID); break;         // 記録データ
            case DATA_TYPE.GAME_ITEM: name = string.Format("{0}_{1}", ITEM_DATA_FILE_NAME, uniqueID); break;    // アイテムデータ
            case DATA_TYPE.GAME_STATISTICS: name = string.Format("{0}_{1}", STATISTICS_DATA_FILE_NAME, uniqueID); break;       // 統計データ
        }

        // The extension is appended after the switch. A data_type with no case would give a file
        // named just ".bytes".
        return name + ".bytes";
    }
    #endregion

    //==============================
    //    デバッグ用
    //==============================
    #region デバッグ用

    /// <summary>
    /// データの出力
    /// </summary>
    public string printDebug(DATA_TYPE data_type)
    {
        // Returns string.Empty for every data_type.
        string text = string.Empty;


        return text;
    }
    
    /// <summary>
    /// ファイル削除
    /// </summary>
    public void FileDelete(DATA_TYPE data_type)
    {
        // /Android/data/パッケージ名/files/データ種別
        DirectoryInfo dir_info = new DirectoryInfo(GetDirPath(data_type));
        // When the folder is absent the method returns before Init, so the in-memory data keeps
        // its current values.
        if (!dir_info.Exists) { return; }

        // Deletes the type's folder recursively, including its save file. The Init call that
        // follows resets all nine dictionaries, not only the deleted type.
        dir_info.Delete(true);

        // 初期化
        Init();
    }

    /// <summary>
    /// ファイルチェック
    /// </summary>
    public bool FileCheck(string file_path)
    {
        // Checks any path given by the caller; it does not build one with GetFilePath.
        FileInfo file_info = new FileInfo(file_path);
        return file_info.Exists;
    }


    #endregion

}
