using System.Linq;
using UnityEngine;

/// <summary>
/// 調理器具の開放とかレベルアップとか色々管理
/// 産れた時からシングルトン、死ぬまでシングルトン
/// </summary>
public class CookingToolCtrl : SingletonMonoBehaviour<CookingToolCtrl> {
	/// <summary>
	/// 調理器具リスト
	/// </summary>
	public GameObject[] cookingTools;
	/// <summary>
	/// お世話とレベルアップ実行スクリプト
	/// </summary>
	public CareLevelUpEffectScript careAndLevelUp;

	public enum ToolsType{
		POT,
		CUTTING_BOARD,
		KITCHEN_KNIFE,
		FRYPAN,
		TURNER,
		CHOPSTICKS,
		LADLE,
		BOWL,
		STRAINER,
		MIXER,
		KETTLE,
		WOK,
		STOVE,
		OVEN,
		REFRIGERATOR
	}

	void Awake(){
		if(!existInstance ()){
		}
	}

	void Start () {
		//初期設定
		Init();
	}

	/// <summary>
	/// 初期設定
	/// </summary>
	public void Init(){
		//初期状態の時の表示の設定
		for(int i = 0; i < cookingTools.Length; ++ i)
		{
			if( cookingTools[i] != null ){
				//LocalDataを参照して、開放されているかどうか
				bool active = LocalData.I.cookToolOpenList[i + 1];
				//アクティブ設定
				cookingTools[i].SetActive(active);
					// Animation setup runs even for tools still inactive, so a tool opened later
					// already has its index.
					if(cookingTools[i].GetComponent<CookingToolAnimCtrl>() != null)
					{
						cookingTools[i].GetComponent<CookingToolAnimCtrl>().Init(i);
					}
			}
		}
	}
	
	/// <summary>
	/// 調理器具を開放する。
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void Open(int id){
		// Ids are 1-based here as well: id 1 maps to cookingTools[0], and id 0 would index out of
		// range.
		if (cookingTools [id - 1] != null) {
			//UISpriteを所得
			UISprite sprite = cookingTools [id - 1].GetComponent<UISprite> ();
			//演出を見せるゲームオブジェクト
			GameObject openEffect = cookingTools [id - 1].transform.parent.FindChild ("ToolOpenEffect").gameObject;
			// The effect object is a sibling named "ToolOpenEffect" under the tool's parent; it is
			// activated before its script and animation are used.
			openEffect.SetActive (true);
			//演出スクリプトを所得して、新しい調理器具のsizeをセットして、対象を調理器具に設定
			openEffect.GetComponent<ToolOpenScript>().SetSize (sprite.width, sprite.height);
			openEffect.GetComponent<ToolOpenScript>().SetObject (cookingTools [id - 1]);
			//演出再生と位置設定
			openEffect.GetComponent<Animation>().PlayQueued ("ToolOpenAnim");
			openEffect.transform.localPosition = cookingTools [id - 1].transform.localPosition;
		}
		
	}

	/// <summary>
	/// レベルアップ演出実行関数
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void OnLevelUp(int id){
		//データの初期化
		careAndLevelUp.Set ((ToolsType)(id - 1));
		//Scaleバネアニメーション再生、位置設定
		careAndLevelUp.PlayLevelUpAnim (cookingTools[id - 1].transform.parent.localPosition);
	}

	/// <summary>
	/// お世話実行関数
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void OnCare(int id){
		//データの初期化
		careAndLevelUp.Set ((ToolsType)(id -1));
		//Scaleバネアニメーション再生、位置設定
		careAndLevelUp.PlayCareAnim (cookingTools[id - 1].transform.parent.localPosition);

	}

	/// <summary>
	/// ステージに入った時の調理器具オープンアニメーション。炎が踊る演出
	/// </summary>
	public void OnFireDanceActive(){
		var items = cookingTools.Select((obj, i) => new {obj, i});
		foreach(var item in items){
			// Empty tool slots are skipped.
			if(item.obj != null)
			{
				//開放情報を所得
				bool open = LocalData.I.cookToolOpenList[item.i + 1];
				//開放されているなら
				if(open)  {
					//踊るアニメーション実行
					item.obj.transform.FindChild("FireDanceEffe").GetComponent<FireDanceEffeCtrl>().OnActive();
				}
			}
		}
	}

	/// <summary>
	/// Raises the play fire dance event.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void OnPlayFireDance(int id){
		//開放情報取得
		bool open = LocalData.I.cookToolOpenList[id];

		// Unlike Open, this indexes the open list with id directly while the tool array takes id -
		// 1, matching the 1-based open list.
		if(open) {
			//踊るアニメーション実行
			cookingTools [id - 1].transform.FindChild ("FireDanceEffe").GetComponent<FireDanceEffeCtrl> ().OnActive ();
		}
	}
}
