/*
 * Drives the event screen buttons and the timed boss battle. The money button is shown only while
 * collected money exceeds zero. Collecting spawns particles and clears the amount. Starting a boss
 * battle switches the phase to BOSS and runs Init to fill the timer. Update then calls CountDown
 * each frame unless the game is in FEVER. Timing out or quitting returns to LOOP and shows the
 * retry button. mCounter and BossBattleTime hold the remaining and total seconds that the gauge
 * and label show. Most push handlers do nothing during a scene change or while the cooking icon
 * animation plays.
 */
using UnityEngine;

public class EventUiCtrl : MonoBehaviour {

	public enum EventButtonType
	{
	    Money,
	    Retry,
	    Reset,
	}

	/// <summary>
	/// The base boss time in seconds, before the passive skill bonus is added.
	/// </summary>
	private const int BOSS_BATTLE_TIME = 30;

	public ResetDialog reset;
	public ReserveDialog reserve;

	public GameObject moneyButton;

	public GameObject bossRetryButton;

	public FillGauge bossTimerGauge;
	public UILabel bossTimeLabel;

	public GameObject bossBattleUi;
	/// <summary>
	/// While true, Update runs CountDown. ChangeActiveBossUi and StartBossBattle set it.
	/// </summary>
	private bool mIsBossBattle;

	public float mCounter{ get; private set; }
	public float BossBattleTime{ get; private set; }

	public CoinManager coinManager;

	public UILabel bossHelpLabel;

	public PhaseUi phaseUi;

	void Awake(){
	}

	void Start ()
	{
		mCounter = 0;
		phaseUi.ChangePhotoBack (false);

		if(LocalData.I.collectMoney <= 0){
			ChangeActiveButton(EventButtonType.Money, false);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
        LabelManager.Instance.UpDateFeverCountLabel();

		if (mIsBossBattle)
		    if (LocalData.I.nowState != GameManager.STATE.FEVER)
		        CountDown();

        // This runs every frame. ChangeActiveButton calls SetActive only when the state actually
        // changes.
        ChangeActiveButton(EventButtonType.Money,LocalData.I.collectMoney > 0);
	}

	public void Init(){
		bossTimerGauge.SetGauge (1, false);

		// The passive bonus is a multiplier on the base time, and the cast truncates it. A
		// returned value of 0.25 gives 30 + (int)7.5 = 37 seconds.
		int battleTime = BOSS_BATTLE_TIME + (int)(BOSS_BATTLE_TIME * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.BOSS_TIME));

		mCounter = battleTime;
		BossBattleTime = battleTime;

		// ボス錬成の注意ラベルテキスト
		bossHelpLabel.text = string.Format("{0}秒以内に料理を作れ！", battleTime);

		mCounter = battleTime;
		bossTimeLabel.text = string.Format("{0:0.0}",mCounter);
	}

	/// <summary>
	/// Reset matches no case, so passing it has no effect.
	/// </summary>
	public void ChangeActiveButton(EventButtonType type, bool active){
		switch(type){
			case EventButtonType.Money:
				if (moneyButton.activeSelf != active)
				    moneyButton.SetActive (active);
				break;
			case EventButtonType.Retry:
				if (bossRetryButton.activeSelf != active)
				    bossRetryButton.SetActive (active);
				break;
		}
	}

	public void ChangeActiveBossUi(bool active){
		bossBattleUi.SetActive (active);
		phaseUi.ChangePhotoBack (active);
		// The battle flag is set before Init, so the countdown starts from the freshly filled
		// counter.
		mIsBossBattle = active;
		if (active) {
			Init ();
		}
	}

	public void StartBossBattle(bool active){
		mIsBossBattle = active;
		if (active) {
			phaseUi.ChangePhotoBack (active);
			Init ();
		}
	}

	public void CountDown(){
		// The timer is frozen while the cooking icon animation plays.
		if (phaseUi.IsPlayingCookinIconAnim ())
		    return;

		mCounter -= Time.deltaTime;

		// The gauge fill is the fraction of time left. With 15 of 30 seconds remaining, the fill
		// is 0.5.
		bossTimerGauge.SetGauge (mCounter / BossBattleTime, false);
		bossTimeLabel.text = string.Format("{0:0.0}",mCounter);

		// On timeout the gauge refills and the UI closes. ChangeActiveBossUi(false) also clears
		// mIsBossBattle, so CountDown stops being called.
		if(mCounter <= 0){
			bossTimerGauge.SetGauge (1, false);
			bossTimeLabel.text = string.Format("{0:0.0}",mCounter);
			ChangeActiveBossUi (false);
			GameManager.Instance.ChangePhase (GameManager.STATE.LOOP);
			ChangeActiveButton (EventButtonType.Retry, true);

			phaseUi.ChangePhotoBack (false);
		}
	}

	// リセットダイアログ開く
	public void OnPushReset()
	{
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        reset.Init();
	}

	// お金ボタン押下
	public void OnPushMoney()
    {
        if (Framework.Core.Instance.IsChangeScene) 
               return;

        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        // Coin particles for the whole collected amount come from the money button's parent. Only
        // then is the amount zeroed.
        coinManager.CreateMoneyParticle(LocalData.I.collectMoney, Vector3.zero, moneyButton.transform.parent.gameObject);

        LocalData.I.collectMoney = 0;
	    ChangeActiveButton(EventButtonType.Money, false);
	}

	// ボス錬成変更
	public void OnPushBossBattle(){
        if (Framework.Core.Instance.IsChangeScene) 
            return;

		if(!phaseUi.IsPlayingCookinIconAnim()){
	        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);

	        GameManager.Instance.ChangePhase (GameManager.STATE.BOSS);
	        ChangeActiveButton (EventButtonType.Retry, false);
	        // ChangeActiveBossUi(true) and StartBossBattle(true) each run Init, so the counter
	        // starts from the full battle time.
	        ChangeActiveBossUi (true);
	        StartBossBattle (true);

			int battleTime = BOSS_BATTLE_TIME + (int)(BOSS_BATTLE_TIME * Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.BOSS_TIME));

			bossHelpLabel.text = string.Format("{0}秒以内に料理を作れ！", battleTime);

			BossBattleTime = battleTime;

	        ProductionManager.Instance.BossHelpAlert();
		}
	}

	public void OnPushBossBreak(){
        if (Framework.Core.Instance.IsChangeScene) 
            return;
		
		if (!phaseUi.IsPlayingCookinIconAnim()){
	        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
	        GameManager.Instance.ChangePhase (GameManager.STATE.LOOP);
	        ChangeActiveButton (EventButtonType.Retry, true);
	        ChangeActiveBossUi (false);
	        StartBossBattle (false);
	        ProductionManager.Instance.BossHelpAlertEnd();
		}
	}

	// リザーブダイアログ開く
	public void OnReserve()
	{
        if (Framework.Core.Instance.IsChangeScene) 
            return;
		// The reserve dialog cannot be opened during fever.
		if (GameManager.STATE.FEVER == LocalData.I.nowState)
			return;
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		reserve.Init ();
	}
}
