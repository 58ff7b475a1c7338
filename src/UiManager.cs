/*
 * Links the main game screen UI to the progress saved in LocalData: the current phase and stage,
 * the phase's HP gauge, and the boss and retry buttons. Start waits for the framework to finish
 * loading, sets the buttons from the saved state, loads the phase's cooking data and fills the
 * gauge. GaugeReduce subtracts damage from the phase HP. When the subtraction call returns false,
 * it records statistics and plays an icon animation whose callback runs PhaseInit and then
 * InitGauge to move on. PhaseInit moves the phase and stage forward through the NORMAL, BOSS and
 * LOOP states, and InitGauge recomputes maxHp from the cookData that PhaseInit selected.
 */
using UnityEngine;

public class UiManager : MonoBehaviour
{
    /// <summary>
    /// イベントUIコントローラー
    /// </summary>
    public EventUiCtrl eventUiCtrl;

    /// <summary>
    /// 金貨管理
    /// </summary>
    public CoinManager coinManager;

    /// <summary>
    /// スキルUI補助
    /// </summary>
    public SkillButtonCtrl skillBtnCtrl;

    /// <summary>
    /// タブコントローラー
    /// </summary>
    public TabCtrl tabCtrl;

    /// <summary>
    /// ゲージなど
    /// </summary>
    public PhaseUi phaseUi;

    /// <summary>
    /// 現在のフェーズHp
    /// </summary>
    public decimal maxHp
    {
        get;
        private set;
    }

    /// <summary>
    /// 初期化が完了しているか
    /// </summary>
    public bool isInitComp
    {
        get;
        private set;
    }

    /// <summary>
    /// 今修理している修理リスト
    /// </summary>
    private System.Collections.Generic.List<int> mNeedRepairIdList;

    /// <summary>
    /// 料理のデータ
    /// </summary>
    private CuisineData cookData;

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        // Cleared in Awake, so other scripts see false until Start has finished its loading wait.
        isInitComp = false;
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    System.Collections.IEnumerator Start()
    {
        isInitComp = false;

        while (!Framework.Core.Instance.App.isLoadedComp)
        {
            yield return null;
        }
		
		// Retry is hidden first; among the cases below, only LOOP before the game is cleared turns
		// it back on.
		eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, false);
        switch(LocalData.I.nowState)
        {
            case GameManager.STATE.BOSS:

                eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, false);
                eventUiCtrl.ChangeActiveBossUi(true);
                eventUiCtrl.StartBossBattle(true);

            break;

            case GameManager.STATE.LOOP:

                if(!LocalData.I.gameClear)
                {
                    
                    eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, true);
                    eventUiCtrl.ChangeActiveBossUi(false);
                }

            break;
        }

        // phaseList is zero-based while nowPhaseNum counts from 1, so phase 1 reads index 0.
        cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];

        InitGauge();
        phaseUi.SetPhaseLabel(LocalData.I.nowPhaseNum);
        isInitComp = true;
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// ボス専用UIアクティブ変更通知
    /// </summary>
    /// <param name="active"></param>
    public void ActiveBossUi(bool active)
    {
        if (active)
        {
            eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, false);
            eventUiCtrl.ChangeActiveBossUi(true);
            eventUiCtrl.StartBossBattle(true);
        }
        else
        {
            eventUiCtrl.ChangeActiveBossUi(false);
            eventUiCtrl.StartBossBattle(false);
        }
    }
    /// <summary>
    /// ボス専用UIアクティブ変更通知 ゲーム再挑戦モードに入ったときのみ
    /// </summary>
    public void ActiveBreakUi()
    {
        eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, true);
        eventUiCtrl.ChangeActiveBossUi(false);
    }
	
	public void ChangeBgColor(bool isBoss = false)
	{
        GameMainBgCtrl.Instance.ChangeBg();
        GameMainBgCtrl.Instance.ChangeBoss(isBoss);
	}

    /// <summary>
    /// フェーズ初期化
    /// </summary>
    public void PhaseInit()
    {


        switch(LocalData.I.nowState)
        {
            case GameManager.STATE.GAME_START:
            case GameManager.STATE.NORMAL:

                // Moves on from a normal phase; for example, phase 4 becomes 5 and reads
                // phaseList[4].
                LocalData.I.nowPhaseNum++;

                GameManager.Instance.ChangePhase(GameManager.STATE.NORMAL);
                cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
                // Reaching the last phase number switches to the boss state and shows the boss UI.
                if(LocalData.I.nowPhaseNum == AppConfig.MAX_PHASE_NUM)
                {
                    ProductionManager.Instance.BossHelpAlert();
                    GameManager.Instance.ChangePhase(GameManager.STATE.BOSS);

                    ActiveBossUi(true);
                }
            break;

            case GameManager.STATE.BOSS:
                // With tempState set, the phase number moves past the boss phase; with NONE, the
                // boss phase is set up again at the last phase number.
                if(LocalData.I.tempState != GameManager.STATE.NONE)
                {

                    LocalData.I.nowPhaseNum++;
                    
                    // Going past the last phase ends the stage: the phase resets to 1, the stage
                    // number goes up, and the stage data is updated before cookData is read from
                    // it.
                    if(LocalData.I.nowPhaseNum > AppConfig.MAX_PHASE_NUM)
                    {
                        ProductionManager.Instance.BossHelpAlertEnd();
                        Framework.Core.Instance.App.statisticsData.SetHighestNumberOfStages(LocalData.I.nowStageNum);
                        LocalData.I.nowPhaseNum = 1;

                        LocalData.I.nowStageNum++;
                        Framework.Core.Instance.App.stageData.UpdateData(LocalData.I.nowStageNum);
                        cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
                        
                        ProductionManager.Instance.StartWhiteFade(false);

                        //到達ステージ数の実績のために必須//
                        Framework.Core.Instance.App.userData.achiveData.reachingStageNum = LocalData.I.nowStageNum - 1;

                        //撃破数
                        Framework.Core.Instance.App.userData.achiveData.bossSubdueNum++;
                        //ボス撃破数
                        Framework.Core.Instance.App.statisticsData.AddBossCount();


                        GameManager.Instance.ChangePhase(GameManager.STATE.NORMAL);
                        ActiveBossUi(false);
                        //ゲームクリア
                        if(LocalData.I.nowStageNum > AppConfig.MAX_STAGE_NUM)
                        {
                            // A stage number beyond the maximum marks the game as cleared: play
                            // switches to LOOP on a random phase from 1 to 9, since the int
                            // overload of Random.Range excludes its maximum, and the stage is held
                            // at the maximum.
                            LocalData.I.gameClear = true;
                            LocalData.I.nowPhaseNum = UnityEngine.Random.Range(1, 10);
                            cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];

                            GameManager.Instance.ChangePhase(GameManager.STATE.LOOP);
                            LocalData.I.nowStageNum = AppConfig.MAX_STAGE_NUM;

                            // The clear time counts the seconds since the last reset time stored
                            // in LocalData.
                            float clearSeconds = (float)(System.DateTime.Now - LocalData.I.lastResetDateTime).TotalSeconds;
                            
                            //クリア時間が00:00:00で表示されてしまう端末に対策
                            if(clearSeconds > 3599999f)
                            {
                                clearSeconds = 3599999f;
                            }

                            Framework.Core.Instance.App.userData.achiveData.clearTime = clearSeconds;
                        
                            // Keeps the smaller of this clear time and the stored fastest time.
                            if(Framework.Core.Instance.App.userData.achiveData.clearTime < LocalData.I.statisticsFirstestClearTime)
                            {
                                LocalData.I.statisticsFirstestClearTime = Framework.Core.Instance.App.userData.achiveData.clearTime;
                            }
                            
                            // Saves at once, so the clear flag and the record are written out.
                            SaveLoad.I.Save();
                        }
                    }

                }
                else
                {
                    ProductionManager.Instance.BossHelpAlert();
                    LocalData.I.nowPhaseNum = AppConfig.MAX_PHASE_NUM;
                    cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
                    GameManager.Instance.ChangePhase(GameManager.STATE.BOSS);
                    ActiveBossUi(true);
                }
            break;
			
            case GameManager.STATE.LOOP:
                if(LocalData.I.tempState != GameManager.STATE.NONE)
				{
					// In LOOP, each new phase picks a random phase number from 1 to 9.
					LocalData.I.nowPhaseNum = UnityEngine.Random.Range(1, 10);
                	cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
				}
                else
                {
                    // With tempState NONE, the current phase number is kept and the LOOP state is
                    // applied again.
                    cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
                    GameManager.Instance.ChangePhase(GameManager.STATE.LOOP);
                }

                // In LOOP, the retry button is offered only until the game has been cleared.
                if(!LocalData.I.gameClear)
                {
                    ActiveBreakUi();
                }
            break;
        }
    }

    /// <summary>
    /// フロアリセット
    /// </summary>
    public void Reset()
	{
        coinManager.Reset();
		// InitGauge has to follow PhaseInit, because it reads the cookData that PhaseInit selects.
		PhaseInit();
		InitGauge();			
		eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, false);
		eventUiCtrl.ChangeActiveBossUi(false);
		skillBtnCtrl.Reset();
        tabCtrl.TabReset();
	}

    /// <summary>
    /// ゲージの初期化
    /// </summary>
    public void InitGauge()
    {
        // The gauge is first set full, then set again below from the stored HP.
        phaseUi.SetGauge(1f);

        switch(LocalData.I.nowState)
        {
            case GameManager.STATE.NORMAL:

            // A stored HP of 0 is refilled to the dish's full cost; any other value resumes a
            // partly cooked phase.
            if(LocalData.I.nowPhaseHp == 0)
            {
                LocalData.I.nowPhaseHp = cookData.cost;
            }
            break;

            case GameManager.STATE.BOSS:
            // Coming from LOOP or with HP at 0, the boss phase is forced to the last phase number,
            // reads index 9 of phaseList and starts at full cost.
            if(LocalData.I.tempState == GameManager.STATE.LOOP || LocalData.I.nowPhaseHp == 0)
            {
                LocalData.I.nowPhaseNum = AppConfig.MAX_PHASE_NUM;
                cookData = Framework.Core.Instance.App.stageData.phaseList[9];
                LocalData.I.nowPhaseHp = cookData.cost;
            }
            break;

 			case GameManager.STATE.LOOP:
            if(LocalData.I.tempState == GameManager.STATE.BOSS || LocalData.I.nowPhaseHp == 0)
            {
                LocalData.I.nowPhaseHp = cookData.cost;
            }
            break;

            case GameManager.STATE.FEVER:

            break;
        }
		// maxHp always follows cookData, and a stored HP above it is capped to it.
		maxHp = cookData.cost;

		if(LocalData.I.nowPhaseHp > maxHp)
		{
            LocalData.I.nowPhaseHp = maxHp;
		}

		// The ratio is worked out in decimal before the cast; HP 30 of a maximum of 120 gives a
		// gauge of 0.25.
		phaseUi.SetGauge((float)(LocalData.I.nowPhaseHp / maxHp));


		phaseUi.SetRestHPLabel(LocalData.I.nowPhaseHp, maxHp, cookData.baseCost);
        phaseUi.SetPhaseLabel(LocalData.I.nowPhaseNum);	
		phaseUi.UpdateLabel();

        
    }

    /// <summary>
    /// Gaugeを減らす
    /// </summary>
    /// <param name="damage">減らす値</param>
    public void GaugeReduce(decimal damage)
    {
        // Damage is dropped while the cooking icon plays, because the next phase is only set up
        // after that animation, and also during FEVER or a fade.
        if (phaseUi.IsPlayingCookinIconAnim() ||
            LocalData.I.nowState == GameManager.STATE.FEVER ||
            ProductionManager.Instance.isFade)
        {
            return;
        }

        // A true result keeps the phase going, and the label shows the remaining HP; false
        // finishes the dish.
        if(Framework.Core.Instance.App.SubNowPhaseHp(damage))
        {
            phaseUi.SetRestHPLabel(LocalData.I.nowPhaseHp, maxHp, cookData.baseCost);
        }
        else
        {
            phaseUi.SetRestHPLabel(0, maxHp, cookData.baseCost);

            Framework.Core.Instance.App.userData.achiveData.CuisineCount(cookData.id, cookData.type);
            // Dishes counted are maxHp divided by baseCost, rounded up; for example, 250 over 100
            // gives 3.
            Framework.Core.Instance.App.statisticsData.AddCookingNum(System.Math.Ceiling(maxHp / cookData.baseCost));
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.CookingFinish_Se);

            // The coin reward depends on the event counter, on whether the state is BOSS, and on
            // the boss battle time.
            var coin = cookData.GetPrice(eventUiCtrl.mCounter, (LocalData.I.nowState == GameManager.STATE.BOSS), eventUiCtrl.BossBattleTime);
            
            // InitPhase is passed as the animation's callback, so the next phase is set up only
            // after the animation.
            phaseUi.PlayCookinIconAnim(InitPhase, coin);
        }

        phaseUi.SetGauge((float)(LocalData.I.nowPhaseHp / maxHp));
    }
    
    /// <summary>
    /// Resets the icon scale, then selects the new phase and refills the gauge in that order.
    /// </summary>
    void InitPhase()
    {
        phaseUi.CookinIconScaleInit();
        PhaseInit();
        InitGauge();
    }
    
    /// <summary>
    /// Forces the NORMAL state and reloads cookData for the current phase number without changing
    /// that number.
    /// </summary>
    public void UpdateCookData()
    {
        GameManager.Instance.ChangePhase(GameManager.STATE.NORMAL);
        cookData = Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum - 1];
    }
}
