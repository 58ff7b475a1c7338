/*
 * Runs the fever tap mini-game. Init sets the time limit, a random target tap count, a shuffled
 * icon order, each icon's tap threshold, a random cuisine row and a money share. FeverActive plays
 * the sound, music and logo animations. Taps count only after StartAnimEnd sets IsFever. While
 * IsFever is set, Update counts down and checks the target. Either the timeout or reaching the
 * target clears IsFever and starts FeverFinish. FeverFinish plays the success or failure
 * animation, restores the saved phase, shows the money earned or a random flavor text, and runs
 * the matching delegate. Icons report money back through AddGetMoney.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FeverCtrl : MonoBehaviour
{
    public class ItemData
    {
        public string name;
        public ItemType type;
        public decimal num;
        public string flavorText;
        public ItemData()
        {
            name = string.Empty;
            type = ItemType.None;
            num = 0;
            flavorText = string.Empty;
        }
    }

    public enum ItemType
    {
        None,
        Text,
        NyachiP,
        Nyan,
        ActiveSkill
    }

	public GetItemDialog getItem;

    /// <summary>
    /// Init overwrites this on every fever.
    /// </summary>
    public float LimitTime = 10f;

	public UILabel timeLabel;
	public int minTapCount = 90; //タップされるアイコンがバエと同じ場所に出現(リロードと考えていい)しなくなるまでの最小回数
	public int maxTapCount = 180; //タップされるアイコンがバエと同じ場所に出現しなくなるまでの最大回数
	public UILabel nyanLabel;
	public GameObject helpLabel; //フィーバータイム中に出るテキスト

	private bool IsFever;
	private float mTimeCounter;

	//アニメーション類
	public Animation feverLogoAnim;
	public Animation startAnim;
	public Animation successAnim;
	public Animation finishAnim;

	public EventDelegate finishDelegate;
	public EventDelegate successDelegate;

	public List<FeverIconCtrl> iconList;

	public FlavorTextDialog flavorText;
	
	private Dictionary<ItemType, int> ItemDataList; //アイテムのデータ(ハエ回数、アイテムの種類、獲得アイテム)のリスト

	private int needTapCount;
	private int nowTapCount;
	/// <summary>
	/// Multiplier on the money passed to Init. The icons share money × 7 between them.
	/// </summary>
	private const int MONEY_CONF = 7;
	private decimal maxMoney;
	private decimal getMoney;
	
	void Start ()
    {
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	void Update ()
	{
		if(IsFever){
			CountTime();
			UpdateFeverGauge();
		}
	}
	//フィーバータイムが始まるときに呼ばれる
    public void Init(CuisineData.TYPE type, decimal money)
	{
		IsFever = false;
		float baseTime = 10f;
		// With a returned bonus of 0.5 the limit is 10 + 10 × 0.5 = 15 seconds.
		LimitTime = baseTime + (baseTime * (float)Framework.Core.Instance.App.GetPassiveParamToPercent(PassiveSkillData.TARGET.FEVER_TIME));

		mTimeCounter = LimitTime;
		SetTimeLabelText((int)mTimeCounter);
		getMoney = 0;

		nyanLabel.text = Framework.Core.Instance.App.UnitChange(getMoney,true);
		//最小値と最大値の間でランダムに選ぶ(アイコン数に依存しない)
		needTapCount = UnityEngine.Random.Range(minTapCount, maxTapCount);
		nowTapCount = 0;

		//タップされるアイコンの位置をランダムに設定
		iconList = iconList.OrderBy(i => Guid.NewGuid()).ToList();
        decimal moneyPerIcon = 0; // フィーバー中に獲得できるニャン

        // フィーバーのランダムで選ばれるアイテム群
        string debugStr =  "[" + needTapCount + "] = " + needTapCount % iconList.Count + "\n";
		List<int> itemDataList = new List<int>();
		int firstCuisineRow = Framework.Core.Instance.App.cuisineDb.strInt(0,(int)MST_CUISINE_DATA.COLUMN.type,(int)type);
		// The candidates are 10 consecutive rows from firstCuisineRow, and a row is kept if its tool is
		// open or its tool id is 0, so at least one row must qualify.
		for (int i = 0; i < 10; i++) {
			int toolId = Framework.Core.Instance.App.cuisineDb.getInt(i + firstCuisineRow,(int)MST_CUISINE_DATA.COLUMN.open_flag);
			// The value in the open_flag column is used as an index into cookToolOpenList. A value
			// of 0 is always accepted.
			if (LocalData.I.cookToolOpenList [toolId] || toolId == 0) 
				itemDataList.Add (i + firstCuisineRow);
		}

		int extraTapCount = 0;
		foreach (var icon in iconList.Select((x, i) => new { x, i })) {
			int limit = 0;
			// With N icons, the last needTapCount % N icons each add one more to a running extra.
			// N minus the remainder is always at least 1, so the second test always holds.
			// iconList must not be empty, or the % throws DivideByZeroException.
			if(iconList.Count - needTapCount % iconList.Count <= icon.i && iconList.Count - needTapCount % iconList.Count > 0){
				extraTapCount++;
			}
			// For a target of 100 and 8 icons (12 per icon, remainder 4), the limits are 12, 24,
			// 36, 48, 61, 74, 87 and 100. The last icon's limit always equals needTapCount.
			limit = (needTapCount / iconList.Count) * (icon.i+1) + extraTapCount;
			// Each icon gets an equal share. For money 800 and 8 icons, each gets 800 × 7 / 8 =
			// 700.
			moneyPerIcon = (money * MONEY_CONF) / iconList.Count;
			icon.x.SetInit (limit,itemDataList[UnityEngine.Random.Range(0, itemDataList.Count)],moneyPerIcon);
			icon.x.SetAction(AddGetMoney);
			 debugStr +=  "[" + icon.i + "] = " + limit + ":" + moneyPerIcon + "\n";
		}
		itemDataList = null;
	}

    public void FeverActive()
	{
		Screen.orientation = ScreenOrientation.Portrait;

		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Whistle_Se);
		SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.Fever_Bgm);
		this.gameObject.SetActive(true);
		helpLabel.SetActive (false);

		finishAnim.enabled = false;
		finishAnim.gameObject.SetActive (false);

		successAnim.enabled = false;
		successAnim.gameObject.SetActive (false);

		feverLogoAnim.gameObject.SetActive (true);
		feverLogoAnim.enabled = true;
		// The start clip plays at once. The loop clip is queued to follow it.
		feverLogoAnim.PlayQueued("FeverStartAnim",QueueMode.PlayNow);
		feverLogoAnim.PlayQueued("FeverLoopAnim",QueueMode.CompleteOthers);

		startAnim.gameObject.SetActive (true);
		// IsFever stays false here, so neither the timer nor taps count until StartAnimEnd runs.
		startAnim.enabled = true;
	}

	//フィーバータイムが始まるときのアニメーションが終わったら呼ばれる
	public void StartAnimEnd ()
	{
		helpLabel.SetActive (true);
		IsFever = true;
	}

	private void CountTime()
	{
		mTimeCounter -= Time.deltaTime;

		// The label shows whole seconds truncated: 3.9 seconds left shows as 3.
		SetTimeLabelText((int)mTimeCounter);

		if(mTimeCounter <= 0){
			SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Whistle_Se);
			IsFever = false;
			StartCoroutine(FeverFinish());
		}

	}

	//ハエがタップされた時に呼ばれる
	public void TapRecieve()
	{
		if (IsFever) {
			SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.FeverTap_Se);
            if (!ItemTabPanelCtrl.debugMode) {
                nowTapCount++;
                foreach (FeverIconCtrl icon in iconList)
                {
                    icon.DestCheck(nowTapCount);
                }
            }
            else {
                // In debug mode each tap counts as ten.
                nowTapCount+=10;
                foreach (FeverIconCtrl icon in iconList)
                {
                    icon.DestCheck(nowTapCount);
                }
            }
        }
	}

	//フィーバータイムの成否を判定するゲージ用
	private void UpdateFeverGauge()
	{
		//目標数値を超えたらフィーバー終了
		// Skipped when the timer has just ended the fever in the same frame, so the finish starts once.
		if (IsFever && nowTapCount >= needTapCount) {
			SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Whistle_Se);
			IsFever = false;

			StartCoroutine(FeverFinish());
		}
	}

	private void SetTimeLabelText(int second)
	{
		// Above 3 seconds the time uses one NGUI color tag, and from 3 down it uses another.
		if (second > 3)
		{
			timeLabel.text = string.Format("[ffe041ff]{0}[-]", second);
		}
		else
		{
			timeLabel.text = string.Format("[ff3232ff]{0}[-]", second);

		}
	}

	//フィーバータイム終了後に呼ばれるコルーチン
	private IEnumerator FeverFinish()
	{
		helpLabel.SetActive (false);
		//失敗か成功かによってアニメーション分岐
		if (needTapCount > nowTapCount) {
			finishAnim.gameObject.SetActive (true);
			finishAnim.enabled = true;
			Framework.Core.Instance.App.statisticsData.AddFeverFailrueCount();

			while(finishAnim.enabled)
				yield return null;
		} else {
			successAnim.gameObject.SetActive (true);
			successAnim.enabled = true;
            Framework.Core.Instance.App.statisticsData.AddFeverSuccessCount();
            Framework.Core.Instance.App.userData.achiveData.totalFeverCount += 1;

            while (successAnim.enabled)
				yield return null;
		}

		// Returns to the phase saved in tempState before the fever.
		GameManager.Instance.ChangePhase (LocalData.I.tempState);

        ItemData data = new ItemData();

        // Money is shown when at least 1 was earned. Otherwise a random row of the flavor table is
        // picked; the integer Random.Range gives 0 to count-1.
        if (getMoney >= 1) {
            data.name = "ニャン";
            data.type = ItemType.Nyan;
            data.num = getMoney;
            getItem.Init(data);
        }
        else {
            int rand = UnityEngine.Random.Range(0, Framework.Core.Instance.App.feverFlavor.count);
            data.flavorText = Framework.Core.Instance.App.feverFlavor.getStr(rand, (int)TBL_FEVER_FLAVOR.COLUMN.flavor);
            flavorText.Init(data);
        }

        ItemTabPanelCtrl.debugMode = false;
		// No yield follows, so the delegate calls below still run within this same resume of the
		// coroutine.
		this.gameObject.SetActive (false);
		
		if (needTapCount > nowTapCount) {
			finishDelegate.Execute ();
		} else {
			successDelegate.Execute ();
		}

		//コルーチンを抜けて終了
		yield break;
	}

	public void AddGetMoney(decimal add){
		getMoney += add;
		// The total is capped at AppConfig.MAX_NYAN before the label is refreshed.
		if(getMoney > AppConfig.MAX_NYAN )getMoney = AppConfig.MAX_NYAN;
		nyanLabel.text = Framework.Core.Instance.App.UnitChange(getMoney, false);
	}
}
