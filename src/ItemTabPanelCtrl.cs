/*
 * Sets up the item tab. The first four panels get itemDataList entries 0 to 3 in order. Every
 * later panel gets a fixed debug label, indexed by the DebugPanel values. All panels from index 4
 * on are then deactivated and the UIGrid is repositioned. The public handlers hold the debug
 * actions: zeroing fever tickets, clearing the static debugMode flag, adding points or money,
 * reopening every stamp, starting the white fade-out, opening the debug script and playing an ad
 * movie.
 */
using UnityEngine;
using Framework;

public class ItemTabPanelCtrl : MonoBehaviour
{
	public BaseItemPanel[] itemPanels;

	/// <summary>
	/// アイテムのタイプ数
	/// </summary>
	const int ItemTypeNum = 4;

	public FeverCtrl fever;

	public UiManager uiManager;

	public DeleteDataDialog deleteData;

	public DebugScript debugScript;

	void Start()
	{
		Init();
	}

	/// <summary>
	/// Static, so the value is shared by every instance and outlives the panel.
	/// </summary>
	public static bool debugMode = false;

	/// <summary>
	/// デバッグパネル
	/// </summary>
	enum DebugPanel {
		/// <summary>
		/// Starting at ItemTypeNum makes the values run 4 to 13. They index itemPanels right after
		/// the four item panels, so itemPanels needs at least 14 entries.
		/// </summary>
		TicketZero = ItemTypeNum,
		FeverCheck,
		DeleteData,
		AddNp,
		AllStamp,
		StageClear,
		Nyan,
		Debug,
		PhaseSkip,
		PlayMove,
	}

	public void Init()
	{
		IAPScript.Instance.Initialize();
		//アイテムの名前がリソースにないから、直打ちする.
		for (int i = 0; i < ItemTypeNum; i++) {
			itemPanels [i].SetItemData(Core.Instance.App.itemDataList [i]);
			itemPanels [i].Init();
		}
		//デバッグ用.
		itemPanels [(int)DebugPanel.TicketZero].SetItemData("TicketZero", "チケットを0にする", 0);
		itemPanels [(int)DebugPanel.FeverCheck].SetItemData("CheckFever", "フィーバー確認", 0);
		itemPanels [(int)DebugPanel.DeleteData].SetItemData("DeleteData", "セーブデータ削除", 0);
		itemPanels [(int)DebugPanel.AddNp].SetItemData("AddNP", "にゃっちポイント追加", 0);
		itemPanels [(int)DebugPanel.AllStamp].SetItemData("AllStamp", "スタンプ全開放", 0);
		itemPanels [(int)DebugPanel.StageClear].SetItemData("StageClearAnim", "ステージクリアの報酬演出", 0);
		itemPanels [(int)DebugPanel.Nyan].SetItemData("AddNyan", "にゃん追加", 0);
		itemPanels [(int)DebugPanel.Debug].SetItemData("DebugPanel", "デバッグパネルを開く", 0);

		itemPanels [(int)DebugPanel.PhaseSkip].SetItemData("PhaseSkip", "現在の料理を一瞬で片づける", 0);
		itemPanels [(int)DebugPanel.PlayMove].SetItemData("PlayMove", "動画再生", 0);

		//デバッグ用.
		for (int i = (int)DebugPanel.TicketZero; i < itemPanels.Length; i++) {
			// Every panel from index 4 to the end of the array is hidden, including any past
			// PlayMove. The debug entries are labelled but never shown here.
			itemPanels [i].gameObject.SetActive(false);
		}

		// The repositioning runs after the activation changes so the grid lays out the panels in
		// their final state.
		GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// フィーバーチケット０にする.
	/// </summary>
	public void OnFeverTicketZero()
	{
		//持っていたら0枚にする.
		if (LocalData.I.feverTicketNum > 0) {
			// Only a positive count is overwritten; a negative value is left as is.
			LocalData.I.feverTicketNum = 0;
		}
	}

	/// <summary>
	/// フィーバーチェックモードを解除する.
	/// </summary>
	public void OnCheckFever()
	{
		// This only clears the shared static flag; it does not touch fever state.
		debugMode = false;
	}

	/// <summary>
	/// デバッグセーブデータ削除
	/// </summary>
	public void DeleteData()
	{
	}

	/// <summary>
	/// にゃっちポイント追加
	/// </summary>
	public void AddNP()
	{
		// The label refresh follows so the displayed total includes the added 9999.
		Core.Instance.App.userData.AddNyachiPoint(9999); 
		LabelManager.Instance.UpdateLabel();
	}

	/// <summary>
	/// スタンプ全開放
	/// </summary>
	public void OpenAllStamp()
	{
		// The loop is bounded by stampOpenList, but the same index is used on stampDataList, so
		// that list needs at least as many entries. Any stamp not already New, including Opened
		// ones, is set to New in both the save list and the runtime data. StampIcon.IsNew then
		// shows the badge once per stamp.
		for (int i = 0; i < LocalData.I.stampOpenList.Length; i++) {
			if (Core.Instance.App.stampDataList [i].openState != (int)StampIcon.State.New) {
				LocalData.I.stampOpenList [i] = (int)StampIcon.State.New;
				Core.Instance.App.stampDataList [i].openState = (int)StampIcon.State.New;
			}
		}
	}

	public void StageClear()
	{

		// Passing false plays the white-out clip, and ProductionManager.StartWhiteFade also saves
		// before playing it.
		ProductionManager.Instance.StartWhiteFade(false);
	}
	/// <summary>
	/// にゃん追加
	/// </summary>
	public void AddNyan()
	{
		Core.Instance.App.userData.AddMoney(AppConfig.MAX_NYAN); 
	}

	public void DebugOpen()
	{
		debugScript.OnOpen();
	}

	public void DebugPlayMove()
	{
		UnityAdsScript.Instance.PlayAdMovie();
	}
}
