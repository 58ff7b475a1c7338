/*
 * A debug panel for inspecting and overwriting game state: the level held in nyachiData, the
 * current stage, cooking tool levels, money, nyachiPoint and the remaining fever time. Start and
 * OnOpen fill the input fields and labels from Framework.Core.Instance.App and LocalData.I. Each
 * On... button handler parses a field or resets a counter, writes the value back, then asks
 * UiManager or LabelManager to refresh the game's own labels. OnOpen pauses the game by setting
 * Time.timeScale to 0 and OnClose sets it back to 1, while Update keeps the fever time label
 * current in both states.
 */
using UnityEngine;
using System;

/// <summary>
/// Pairs an NGUI input field with a label, so each editable value can be wired in the inspector as
/// one serializable unit.
/// </summary>
[System.Serializable]
public class InputObj
{
	public UIInput input;
	public UILabel label;
}

public class DebugScript : MonoBehaviour
{
	/// <summary>
	/// Root of the panel; Start hides it, and OnOpen and OnClose show and hide it.
	/// </summary>
	public GameObject Object;

	public UiManager uiManager;

	public InputObj inputNyachi;
	
	public InputObj inputStage;

	public InputObj inputCookTool;
	
	public UIPopupList popList;
	public UILabel toolLabel;

	public UILabel nowMoney;
	public UILabel nowNp;

	public UILabel feverNayn;
	public UILabel feverTime;

/// <summary>
/// Shared scratch value used to format feverFreeTime as minutes and seconds.
/// </summary>
System.TimeSpan ts;
	// Use this for initialization
	void Start ()
	{
		Object.gameObject.SetActive( false );

		inputNyachi.input.value = Framework.Core.Instance.App.nyachiData.level.ToString();

		inputStage.input.value = LocalData.I.nowStageNum.ToString();
		
		// The cook tool field starts on cookToolList[0], while popup selections map to index + 1
		// (see OnPopSelect).
		inputCookTool.input.value = Framework.Core.Instance.App.cookToolList[ 0 ].level.ToString();

		nowMoney.text = LocalData.I.moneyCount.ToString();
		nowNp.text = LocalData.I.nyachiPoint.ToString();

		// Shows the price of phaseList[9], formatted through UnitChange; OnStageOk recomputes this
		// label after it reloads the stage data.
		feverNayn.text = Framework.Core.Instance.App.UnitChange( Framework.Core.Instance.App.stageData.phaseList[ 9 ].GetPrice(0,true,30 ), true );

		ts = new TimeSpan( 0,0,( int )LocalData.I.feverFreeTime );
		// TotalMinutes is cast to int so minutes do not wrap at an hour: 125 seconds shows as 2:05
		// and 3725 seconds as 62:05.
		feverTime.text = string.Format("{0:0}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
	}

	void Update()
	{
		// Runs every frame because feverFreeTime changes outside this class; Update still runs
		// with timeScale 0, so the label keeps moving while the panel is open.
		ts = new TimeSpan( 0,0,( int )LocalData.I.feverFreeTime );
		feverTime.text = string.Format("{0:0}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
	}

	public void OnNyachiLevelOk()
	{
		// Only positive levels are applied; zero or a negative value leaves the level unchanged.
		if( int.Parse( inputNyachi.input.value ) > 0 )
		{
			Framework.Core.Instance.App.nyachiData.UpdateParam( int.Parse( inputNyachi.input.value ) );
			LabelManager.Instance.UpDateNukoCpsLabel();
			
		}
	}

	public void OnStageOk()
	{
		int target = int.Parse( inputStage.input.value );
		// Clamps to 1..AppConfig.MAX_STAGE_NUM, so 0 becomes 1 and anything above the maximum
		// becomes the maximum.
		if( target <= 0 ){ target = 1; }
		if( target > AppConfig.MAX_STAGE_NUM ){ target = AppConfig.MAX_STAGE_NUM; }
		
		// Phase, phase HP and state are reset before the stage data reloads. The following UI
		// calls then redraw cook data, gauge, phase label, Retry button and labels so they match
		// the new stage.
		LocalData.I.nowStageNum = target;
		LocalData.I.nowPhaseNum = 1;
		LocalData.I.nowPhaseHp = 0;
		LocalData.I.nowState = GameManager.STATE.NORMAL;
		Framework.Core.Instance.App.stageData.UpdateData( target );
		uiManager.UpdateCookData();
		uiManager.InitGauge();
		uiManager.phaseUi.SetPhaseLabel( LocalData.I.nowPhaseNum );
		uiManager.eventUiCtrl.ChangeActiveButton( EventUiCtrl.EventButtonType.Retry, false );
		LabelManager.Instance.UpdateLabel();
		
		feverNayn.text = Framework.Core.Instance.App.UnitChange( Framework.Core.Instance.App.stageData.phaseList[ 9 ].GetPrice(0,true,30 ), true );
	}

	public void OnPopSelect()
	{
		toolLabel.text = popList.value.ToString();
		// FindIndex gives -1 when the value is not in items, which becomes index 0; otherwise the
		// nth popup item maps to cookToolList[n + 1].
		int index = popList.items.FindIndex( x => x == popList.value ) + 1;
		inputCookTool.input.value = Framework.Core.Instance.App.cookToolList[ index ].level.ToString();
	}
	
	public void OnCookToolOk()
	{
		// Uses the same popup-to-list mapping as OnPopSelect.
		int index = popList.items.FindIndex( x => x == popList.value ) + 1;
		int target = int.Parse( inputCookTool.input.value );
		if( target <= 0 ){ target = 1; }
		// Clamps the level to 1..1000.
		if( target > 1000 ){ target = 1000; }
		// Opens the tool and marks it open in LocalData before its level is set.
		CookingToolCtrl.Instance.Open( index );
		LocalData.I.cookToolOpenList[ index ] = true;
		Framework.Core.Instance.App.cookToolList[ index ].SetLevel( target );
	}

	//ニャンゼロ
	public void OnNyanZero()
	{
		LocalData.I.moneyCount = 0;
		nowMoney.text = LocalData.I.moneyCount.ToString();
		LabelManager.Instance.UpDateMoneyLabel( false );
	}

	public void OnNpZero()
	{
		LocalData.I.nyachiPoint = 0;
		nowNp.text = LocalData.I.nyachiPoint.ToString();
		LabelManager.Instance.UpDateNyachiPointLabel();
	}

	//ニャン入手
	public void OnFeverGet()
	{
		// Adds the same phaseList[9] price that feverNayn displays, then refreshes the money
		// labels.
		Framework.Core.Instance.App.userData.AddMoney( Framework.Core.Instance.App.stageData.phaseList[ 9 ].GetPrice(0,true,30 ) );
		nowMoney.text = LocalData.I.moneyCount.ToString();
		LabelManager.Instance.UpDateMoneyLabel( false );
	}

	//条件0
	public void OnFeverTimeZero()
	{
		// The label then reads 0:00.
		LocalData.I.feverFreeTime = 0;
		ts = new TimeSpan( 0,0,( int )LocalData.I.feverFreeTime );
		feverTime.text = string.Format("{0:0}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
		LabelManager.Instance.UpDateFeverCountLabel();
	}

	public void OnOpen()
	{
		// Pauses game time while the panel is shown; the fields are refilled so they show current
		// values, not the ones from the last time the panel was open.
		Time.timeScale = 0;
		Object.gameObject.SetActive( true );
		inputNyachi.input.value = Framework.Core.Instance.App.nyachiData.level.ToString();
		inputStage.input.value = LocalData.I.nowStageNum.ToString();
		inputCookTool.input.value = Framework.Core.Instance.App.cookToolList[ 0 ].level.ToString();

		nowMoney.text = LocalData.I.moneyCount.ToString();
		nowNp.text = LocalData.I.nyachiPoint.ToString();

		feverNayn.text = Framework.Core.Instance.App.UnitChange( Framework.Core.Instance.App.stageData.phaseList[ 9 ].GetPrice(0,true,30 ), true );
		
		ts = new TimeSpan( 0,0,( int )LocalData.I.feverFreeTime );
		feverTime.text = string.Format("{0:0}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
	}

	public void OnClose()
	{
		Time.timeScale = 1;
		Object.gameObject.SetActive( false );
	}

}
