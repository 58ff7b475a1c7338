/*
 * Handles taps on the play area. OnPressTapArea computes a tap's damage from the nyachi's CpT,
 * scales it by active skill 01 when that skill is active, and caps it at AppConfig.MAX_NYAN. It
 * then pops a pooled TapLabel at a random x offset and reduces the gauge by that damage.
 * OnOneShotSkill does the same using skill 02's ratio. OnTapGetNyanSkill spawns money while skill
 * 05 is active. The hold methods set isHold for other code to read.
 */
using UnityEngine;

// TaponUIを継承すると柱が反応しなくなるため継承しない
public class TapAction : MonoBehaviour {
    /// <summary>構造体を初期化する際に使用したりするパラメータ</summary>
    private const float RAND_PARAM = 10f;

    public GameObject popUpLabel;
    public GameObject parent;
    public CoinManager coinManager;
	public UiManager uiManager;
	public PhaseUi phaseUi;
	public Transform popPosObject;
	//タップによるダメージ
	public decimal damage;
    public CutLabelCtrl cutLabelCtrl;
    public NyachiCtrl nyachiCtrl;
	//ニャチが切られる間隔（見た目的）
	public float interval;

    /// <summary>
    /// Only OnHoldPress and OnRelesePress change this after Start sets it false.
    /// </summary>
    public bool isHold { get; private set; }

	private void Start () {
		isHold = false;
    }

	private void Update () {
	}

	/// <summary>タップが成功した時のカウント処理</summary>
	public void OnTapCounter() {
        Framework.Core.Instance.App.userData.achiveData.totalTapCount += 1;
        Framework.Core.Instance.App.statisticsData.addTapCount();
	}

    /// <summary>タップエリアを押した時</summary>
	public void OnPressTapArea(){
		// Damage is reset first, so an ignored tap leaves it at 0.
		damage = 0;
		// Taps are ignored during the cooking icon animation, FEVER, or a fade.
		if (phaseUi.IsPlayingCookinIconAnim() || LocalData.I.nowState == GameManager.STATE.FEVER || ProductionManager.Instance.isFade) { return; }
        // パーティクル表示
        TapLabel tapLabel = Framework.ObjectPool.Instance.GetGameObject(parent, popUpLabel).GetComponent<TapLabel>();
        // ランダムにX座標を設定
        float randX = UnityEngine.Random.Range(-RAND_PARAM, RAND_PARAM);
        if (Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].isSkillActive) {
            // The skill factor is param / denominator. A factor of 1.5 with CpT 101 gives 151.5,
            // which decimal.Ceiling rounds up to 152.
            float skillParam = Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].param / Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].denominator;
            decimal skillDamage = decimal.Ceiling(Framework.Core.Instance.App.nyachiData.CpT * (decimal)skillParam);
            if (skillDamage > AppConfig.MAX_NYAN) {
                skillDamage = AppConfig.MAX_NYAN;
            }
            damage = skillDamage;
        } else {
            damage = Framework.Core.Instance.App.nyachiData.CpT;
        }

        // While skill 04 is active, the cut sound, animation and cut label are skipped, but the
        // damage is still applied.
        if (!Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_04].isSkillActive) {
            SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cut_Se);
            // A manual tap plays the normal cut. Under auto tap, CUT_EX starts only if it is not
            // already playing, so it is not restarted on each tap.
            if (!Framework.Core.Instance.App.itemParam.isAutoTap) {
                nyachiCtrl.PlayCutAnim();
            } else if(nyachiCtrl.nowPlayingType != NyachiCtrl.TYPE.CUT_EX) {
                nyachiCtrl.PlayCutExAnim();
            }
            cutLabelCtrl.OnLabelCreat();
        }

		// Phase numbers start at 1, hence the - 1 when indexing phaseList for the label's
		// baseCost.
		tapLabel.PopUp(popPosObject.localPosition.x + randX, popPosObject.localPosition.y, damage, Framework.Core.Instance.App.stageData.phaseList[(LocalData.I.nowPhaseNum - 1)].baseCost);
		uiManager.GaugeReduce(damage);
        damage = 0;
	}

    /// <summary>ワンショットスキルのみ使用した場合の切り傷のラベル関係</summary>
    public void OnOneShotSkill() {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cut_Se);
        // パーティクル表示
        TapLabel tapLabel = Framework.ObjectPool.Instance.GetGameObject(parent, popUpLabel).GetComponent<TapLabel>();
        // ランダムにX座標を設定
        float randX = UnityEngine.Random.Range(-RAND_PARAM, RAND_PARAM);
        // skillBase defaults to 1, so without skill 01 only the one-shot ratio scales CpT.
        float skillBase = 1;
        if (Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].isSkillActive) {
            skillBase = Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].param / Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_01].denominator;
        }
        float skillOneShot = Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_02].param / Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_02].denominator;
        tapLabel.InitSkillLabel();

        // CpT 100 with base 1 and a one-shot ratio of 2.5 gives 250; the result is rounded up and
        // then capped at MAX_NYAN.
        decimal oneShotDamage = decimal.Ceiling(Framework.Core.Instance.App.nyachiData.CpT * (decimal)skillBase * (decimal)skillOneShot);
        if (oneShotDamage > AppConfig.MAX_NYAN) {
            oneShotDamage = AppConfig.MAX_NYAN;
        }
        damage = oneShotDamage;
        tapLabel.PopUp(popPosObject.localPosition.x + randX, popPosObject.localPosition.y, damage, Framework.Core.Instance.App.stageData.phaseList[(LocalData.I.nowPhaseNum - 1)].baseCost);
        if (!Framework.Core.Instance.App.itemParam.isAutoTap) {
            nyachiCtrl.PlayCutAnim();
        } else if(nyachiCtrl.nowPlayingType != NyachiCtrl.TYPE.CUT_EX) {
            nyachiCtrl.PlayCutExAnim();
        }

        uiManager.GaugeReduce(damage);
    }

    /// <summary>ネコ千円札取得スキルにタッチしたケース</summary>
    public void OnTapGetNyanSkill(){
		if(Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_05].isSkillActive){
			float skillBase = Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_05].param / Framework.Core.Instance.App.activeSkillDataList[(int)ACTIVE_SKILL_DATA.ROW.ActiveSKill_05].denominator;

			// The amount is the current phase's price from GetPrice(0f, false, 30f) multiplied by
			// skill 05's ratio, and it is spawned at Vector3.zero with this object.
			decimal moneyValue =  Framework.Core.Instance.App.stageData.phaseList[LocalData.I.nowPhaseNum-1].GetPrice(0f, false, 30f) * (decimal)skillBase;
			coinManager.CreateMoneyParticle(moneyValue,Vector3.zero,gameObject);
		}
	}

	/// <summary>長押し処理開始</summary>
	public void OnHoldPress(){
		isHold = true;
	}

	/// <summary>長押し処理終了</summary>
	public void OnRelesePress(){
		isHold = false;
	}	
}
