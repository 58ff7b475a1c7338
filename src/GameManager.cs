/*
 * Runs the game's phase state machine and per-frame simulation, keeping the current and previous
 * phase in LocalData.I.nowState and tempState. Start waits for loading and any scene change to
 * finish, then starts sound and the tutorial, and enters GAME_START if no phase is stored. Update
 * advances timers and, outside FEVER, ticks the cooking tools and the character data. ChangePhase
 * runs the transition effects and saves. The pause handler saves on suspend and, on resume, moves
 * the game out of FEVER or BOSS.
 */
using System.Collections;
using Framework;
using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager>
{
    public enum STATE
    {
        NONE,
        GAME_START,
        NORMAL,
        BOSS,
        LOOP,
        FEVER
    }

    public UiManager uiManager;

    public TapAction tapAction;

    public PhaseUi phaseUi;

    public FeverCtrl feverCtrl;

    public NyachiCtrl nyachiCtrl;

    [SerializeField]
    private ShareDialog shareDialog;

    private float timer;

    public bool isUseTicket;

    private void Awake()
    {
        if (!existInstance())
        {
        }
    }

    private IEnumerator Start()
    {
        while (!Core.Instance.App.isLoadedComp || Core.Instance.IsChangeScene)
        {
            yield return null;
        }
        TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_01, 1f);
        SoundCtrl.Init();
        SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.GameMain_Bgm);
        if (LocalData.I.nowState == STATE.NONE)
        {
            ChangePhase(STATE.GAME_START);
        }
        yield return new WaitForSeconds(0.1f);
        // The share dialog opens only when the game is cleared and the player has just come from
        // the ending scene, and only after a short delay.
        if (LocalData.I.gameClear && string.Equals(Core.Instance.PrevSceneName, "SceneEnding"))
        {
            shareDialog.Init(AppConfig.MAX_STAGE_NUM);
        }
    }

    private void Update()
    {
        if (LocalData.I.nowState == STATE.NONE)
        {
            return;
        }
        Core.Instance.App.statisticsData.CountPlayTime();
        if (Core.Instance.App.itemParam.isMoneyTree)
        {
            // This countdown uses scaled time, so it slows or stops with Time.timeScale. The
            // free-fever countdown below uses unscaled time and keeps running.
            LocalData.I.itemMoneyTime -= Time.deltaTime;
        }
        if (LocalData.I.feverFreeTime != 0f)
        {
            LocalData.I.feverFreeTime -= Time.unscaledDeltaTime;
            // Clamping to exactly 0 stops the countdown on the next frame and lets
            // UpDateFeverCountLabel count the free fever as available.
            if (LocalData.I.feverFreeTime < 0f)
            {
                LocalData.I.feverFreeTime = 0f;
            }
            LabelManager.Instance.UpDateFeverCountLabel();
        }
        if (phaseUi.IsPlayingCookinIconAnim() || ProductionManager.Instance.isFade)
        {
            return;
        }
        if (LocalData.I.nowState != STATE.FEVER && uiManager.isInitComp)
        {
            foreach (var cookToolData in Core.Instance.App.cookToolList)
            {
                // The guard is checked again for each tool. If a tool update starts the icon
                // animation or a fade, the remaining tools and the character update wait for a
                // later frame.
                if (phaseUi.IsPlayingCookinIconAnim() || ProductionManager.Instance.isFade)
                {
                    return;
                }
                cookToolData.Update(uiManager);
            }
            Core.Instance.App.nyachiData.Update(uiManager, tapAction);
        }
        if (LocalData.I.moneyCount >= 30m)
        {
            TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_02, 1f);
        }
    }

    public void ChangePhase(STATE next)
    {
        // tempState holds the phase that was active before this call, and nested calls below
        // overwrite it.
        LocalData.I.tempState = LocalData.I.nowState;
        LocalData.I.nowState = next;
        if (LocalData.I.nowState != STATE.FEVER)
        {
            SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.GameMain_Bgm);
        }
        // Re-entering the current phase only repeats the BGM request. No transition runs and
        // nothing is saved.
        if (LocalData.I.tempState == next)
        {
            return;
        }
        switch (next)
        {
            case STATE.NONE:
                ChangePhase(STATE.GAME_START);
                break;
            // GAME_START is transient. The nested call moves straight to NORMAL and saves, then
            // this outer call resets the background and saves again.
            case STATE.GAME_START:
                ProductionManager.Instance.StartAlert(ProductionManager.ALERT.GAME_START);
                ChangePhase(STATE.NORMAL);
                uiManager.ChangeBgColor(false);
                break;
            case STATE.NORMAL:
                uiManager.ChangeBgColor(false);
                SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.GameMain_Bgm);
                break;
            case STATE.BOSS:
                // Entering BOSS normally shows the boss alert. The gauge and phase UI are reset
                // only when the previous phase was something other than NORMAL, such as LOOP.
                if (LocalData.I.tempState != STATE.FEVER)
                {
                    ProductionManager.Instance.StartAlert(ProductionManager.ALERT.APPER_BOSS);
                    uiManager.ChangeBgColor(true);
                    if (LocalData.I.tempState != STATE.NORMAL)
                    {
                        uiManager.PhaseInit();
                        uiManager.InitGauge();
                    }
                    break;
                }
                // Coming from FEVER, the boss fight is dropped and the game settles in LOOP with
                // tempState left as FEVER. The retry button is then shown and the boss UI hidden.
                uiManager.ChangeBgColor(false);
                ProductionManager.Instance.BossHelpAlertEnd();
                // The nested call takes nowState as its tempState, so FEVER reaches the LOOP case.
                LocalData.I.nowState = STATE.FEVER;
                ChangePhase(STATE.LOOP);
                uiManager.eventUiCtrl.ChangeActiveButton(EventUiCtrl.EventButtonType.Retry, true);
                uiManager.eventUiCtrl.ChangeActiveBossUi(false);
                uiManager.eventUiCtrl.StartBossBattle(false);
                break;
            case STATE.LOOP:
                // The lose-boss alert is skipped after FEVER, and also once the stage number
                // passes MAX_STAGE_NUM.
                if (LocalData.I.tempState != STATE.FEVER)
                {
                    uiManager.ChangeBgColor(false);
                    if (LocalData.I.nowStageNum <= AppConfig.MAX_STAGE_NUM)
                    {
                        ProductionManager.Instance.StartAlert(ProductionManager.ALERT.LOSE_BOSS);
                    }
                    ProductionManager.Instance.BossHelpAlertEnd();
                }
                if (LocalData.I.tempState != STATE.LOOP)
                {
                    uiManager.ChangeBgColor(false);
                    uiManager.PhaseInit();
                    uiManager.InitGauge();
                }
                break;
            case STATE.FEVER:
                break;
        }
        if (SaveLoad.I.isLoaded)
        {
            SaveLoad.I.Save();
        }
    }

    /// <summary>
    /// GAME_START cascades into NORMAL before the UI and the character controller are reset.
    /// </summary>
    public void Reset()
    {
        ChangePhase(STATE.GAME_START);
        uiManager.Reset();
        nyachiCtrl.Reset();
    }

    private void OnApplicationPause(bool pause)
    {
        Screen.orientation = ScreenOrientation.Portrait;
        if (pause)
        {
            SaveLoad.I.Save();
        }
        else
        {
            SaveLoad.I.BackToResume();
            // A resume never continues FEVER or BOSS. A fever started with a ticket gives the
            // ticket back, and BOSS resumes as LOOP, whose transition then shows the lose alert.
            // Otherwise the stored earlier phase is restored, with NONE or GAME_START treated as
            // NORMAL. For example, a fever started during a boss fight stores tempState BOSS, and
            // ChangePhase(BOSS) coming from FEVER then lands in LOOP.
            if (LocalData.I.nowState == STATE.FEVER || LocalData.I.nowState == STATE.BOSS)
            {
                if (LocalData.I.nowState == STATE.FEVER && isUseTicket)
                {
                    isUseTicket = false;
                    LocalData.I.feverTicketNum++;
                }
                if (LocalData.I.nowState == STATE.BOSS)
                {
                    LocalData.I.tempState = STATE.LOOP;
                }
                if (LocalData.I.tempState == STATE.NONE || LocalData.I.tempState == STATE.GAME_START)
                {
                    LocalData.I.tempState = STATE.NORMAL;
                }
                feverCtrl.gameObject.SetActive(false);
                ChangePhase(LocalData.I.tempState);
            }
            InterstitialAdManager.Instance.Reload();
            UnityAdsScript.Instance.Initialize();
            // If an ad video is flagged as playing and the time scale is below 1, time returns to
            // normal speed and the flag is cleared.
            if (UnityAdsScript.Instance.isMovePlay && Time.timeScale < 1f)
            {
                Time.timeScale = 1f;
                UnityAdsScript.Instance.isMovePlay = false;
            }
            if (SaveLoad.I.isLoaded)
            {
                SaveLoad.I.Save();
            }
        }
        Screen.orientation = ScreenOrientation.Portrait;
    }

    private void OnApplicationQuit()
    {
        if (SaveLoad.I.isLoaded)
        {
            SaveLoad.I.Save();
        }
    }
}
