/*
 * Holds fixed game-wide constants: caps on level, stamps, skills, dishes, achievements, battle
 * phases, item types and stages, ceilings on currency and tap rates, scene names and the store
 * page addresses. Every value is const, so callers get it at compile time and it cannot change at
 * run time. The three decimal ceilings are 10^28, which is below decimal's own maximum of about
 * 7.9 × 10^28.
 */
using UnityEngine;

/// <summary>
/// マスタデータではなく基本的に値が不変の定数情報を管理する
/// ゲーム中にこのスクリプトの値が変更されるのは危険なので要注意！
/// </summary>
public class AppConfig : MonoBehaviour 
{

    #region const定数
    ///<summary>にゃち最大Lv</summary>
    public const int MAX_NYACHI_LV = 999;
    ///<summary>スタンプ最大数</summary>
    public const int MAX_STAMP_NUM = 67;
    ///<summary>スキルストア、スキル最大数</summary>
    public const int MAX_STORE_SKILL_NUM = 34;
    ///<summary>アクティブスキル最大数</summary>
    public const int MAX_ACTIVE_SKILL_NUM = 6;
    ///<summary>パッシブスキル最大数</summary>
    public const int MAX_PASSIVE_SKILL_NUM = 13;
    ///<summary>料理最大数(料理画面、料理エンチャント画面等で使う)</summary>
    public const int MAX_COOK_NUM = 16;
    ///<summary>実績最大数</summary>
    public const int MAX_ACHIEVE_TYPE_NUM = 15;
    ///<summary>バトルフェーズ最大数</summary>
    public const int MAX_PHASE_NUM = 10;
    ///<summary>アイテムタイプ最大数</summary>
    public const int MAX_ITME_TYPE = 4;
    ///<summary>ステージ最大数(最終ステージID)</summary>
    public const int MAX_STAGE_NUM = 2000;
    ///<summary>NP最大値</summary>
    public const int MAX_NP = 9999;
    ///<summary>にゃん最大値, たたく, CPT共通</summary>
    public const decimal MAX_NYAN = 10000000000000000000000000000M;
    ///<summary>自動たたく 最大値</summary>
    public const decimal MAX_CPT = 10000000000000000000000000000M;
    ///<summary>1秒あたりのたたく回数 最大値 </summary>
    public const decimal MAX_CPS = 10000000000000000000000000000M;

    #endregion

    #region シーン名
    public const string Loading = "SceneLoading";
    public const string GameMain = "SceneGameMain";
    public const string StampTool = "SceneStampTool";
    #endregion

    /// <summary>
    /// Store page addresses, one for iOS and one for Android.
    /// </summary>
    public const string IOS_SOTER_URL = "https://itunes.apple.com/app/id0000000000?mt=8";
    public const string ANDROID_STORE_URL = "https://play.google.com/store/apps/details?id=com.example.cookinggame";

}
