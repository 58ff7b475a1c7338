/*
 * Offers the fever mode in two ways: free by watching an ad on a cooldown, or by spending a
 * ticket, which is bought through in-app purchase when none are held. Both
 * LocalData.I.feverFreeTime, the seconds left before the next free use, and
 * LocalData.I.feverTicketNum are shared with the rest of the game. Init writes the texts, sets the
 * buttons and pauses the game with Time.timeScale 0. Update keeps the countdown current each
 * frame. StartFever, which runs after the dialog closes, or OnPushClose sets timeScale back to 1.
 */
using UnityEngine;

public class ReserveDialog : DialogBase {
	public UnityAdsScript ads;
	public FeverCtrl feverCtrl;
	public UILabel textLabel;
	[Multiline] public string haveItemText;
	[Multiline] public string noHaveItemText;
	public UILabel timeLabel;
	private System.TimeSpan timeLeft;
	public UIButton freeBtn;  //動画で取得するボタン
	public UIButton buyBtn;  //課金で取得するボタン
	public UILabel ticketLabel;  //チケット残量
	public ButtonLabelCtrl buyBtnLabel;  //課金で取得するボタンのラベル
	public UISprite caption;  //ダイアログのキャプションのスプライト

	/// <summary>
	/// Multiplies the reward amount shown in the text. StartFever does not apply this factor.
	/// </summary>
	private const int MONEY_CONF = 7;
	private readonly string TIME_LABEL = "あと {0}:{1:00}:{2:00} で挑戦可能";
	private readonly string TICKET_LABEL_A = "dialog_btn_0911_00";//テキスト：「挑戦する」
	private readonly string TICKET_LABEL_B = "dialog_btn_0910_00";//テキスト：「チケット購入」
	private readonly string CAPTION_A = "dialog_text_0013_00";  //テキスト：「〇〇を獲得！」
	private readonly string CAPTION_B = "dialog_text_0012_00";  //テキスト：「探す」
	public IAPScript.ITEM_ID itemProductId;

	private bool isMoneyTree = false;  //お金の木を獲得していたらtrueになる

	public bool isFreeFever
	{
		// The free fever is available only when the remaining time is exactly 0.
		get{ return LocalData.I.feverFreeTime == 0; }
	}

	//チケットを所持していたらtrueで返す
	public bool isTicketFever
	{
		get{ return (LocalData.I.feverTicketNum > 0); }	
	}

	/// <summary>
	/// Update still runs while timeScale is 0, so the countdown and the ad-readiness state keep
	/// refreshing while the dialog pauses the game.
	/// </summary>
	private void Update(){
		//動画ボタンを押せる
		if (isFreeFever) {
			if (!UnityAdsScript.isSetUp) {
				timeLabel.text = "動画の読み込みが完了していません。";
				freeBtn.isEnabled = false;
			} else {
				if (timeLabel.gameObject.activeSelf == true) {
					timeLabel.gameObject.SetActive(false);
				}
				freeBtn.isEnabled = true;
			}

			caption.spriteName = CAPTION_B;
			caption.MakePixelPerfect();
		} else {
			// A negative remaining time is clamped to 0, so the countdown never shows negative
			// values and isFreeFever becomes true on the next frame.
			if (LocalData.I.feverFreeTime < 0) {
				LocalData.I.feverFreeTime = 0;
			}
			timeLeft = new System.TimeSpan(0, 0, (int)LocalData.I.feverFreeTime);
			// Hours come from TotalHours cast to int, so they do not wrap at a day: 3725 s shows
			// 1:02:05 and 90000 s shows 25:00:00.
			timeLabel.text = string.Format(TIME_LABEL, (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);

			if (timeLabel.gameObject.activeSelf == false) {
				timeLabel.gameObject.SetActive(true);
			}
			freeBtn.isEnabled = false;
		}
	}

	public override void Init(){

		base.Init();

		isMoneyTree = Framework.Core.Instance.App.itemParam.isMoneyTree;

		//お手伝いに書かれている文章を変える(デフォルトはチケットを持っている場合の文章が入っている)
		if (isFreeFever || isTicketFever) {
			// The preview is the phase-9 cuisine price times MONEY_CONF (7), doubled when the
			// money tree is owned, then formatted by UnitChange.
			string rewardText = Framework.Core.Instance.App.UnitChange(Framework.Core.Instance.App.stageData.phaseList[9].GetPrice(0, true, 30f) * MONEY_CONF * ((isMoneyTree)? 2 : 1), true);


			textLabel.text = string.Format(haveItemText, rewardText);
			caption.spriteName = CAPTION_A;
			caption.MakePixelPerfect();
		} else {
			textLabel.text = noHaveItemText;
			caption.spriteName = CAPTION_B;
			caption.MakePixelPerfect();
		}

		//動画ボタンを押せる
		if (isFreeFever) {
			if (!UnityAdsScript.isSetUp) {
				timeLabel.text = "動画の読み込みが完了していません。";
				freeBtn.isEnabled = false;
			} else {
				if (timeLabel.gameObject.activeSelf == true) {
					timeLabel.gameObject.SetActive(false);
				}
				freeBtn.isEnabled = true;
			}
		} else {
			if (timeLabel.gameObject.activeSelf == false) {
				timeLabel.gameObject.SetActive(true);
			}
			timeLeft = new System.TimeSpan(0, 0, (int)LocalData.I.feverFreeTime);
			timeLabel.text = string.Format(TIME_LABEL, (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
			freeBtn.isEnabled = false;
		}

		//ticketのボタンを押せる(★残りチケット表記を入れる)
		if (isTicketFever) {
			ticketLabel.text = string.Format ("(残りチケット{0}枚)", LocalData.I.feverTicketNum);
			buyBtnLabel.ChangeLabel (TICKET_LABEL_A);
		} else {
			// When the store returns no price string, a fixed price text is shown instead.
			if (!string.IsNullOrEmpty (IAPScript.Instance.GetPriceStr (itemProductId))) { 
				ticketLabel.text = IAPScript.Instance.GetPriceStr (itemProductId);
			} else {
				ticketLabel.text = "120円";
			}
			buyBtnLabel.ChangeLabel (TICKET_LABEL_B);
		}

		// Pauses game time while the dialog is open.
		Time.timeScale = 0;
	}

	public void OnPushClose(){
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
		Time.timeScale = 1;
	}

	public void OnPushFree(){
		InterstitialAdManager.Instance.OnHideBanner();

		if (UnityAdsScript.isSetUp == true) {
			//30分に変更
			LocalData.I.feverFreeTime = 30*60;
			LabelManager.Instance.UpDateFeverCountLabel();

			//フィーバーのSE再生のため、ゲームBGMを停止する
			SoundCtrl.StopBgm ();
		}

		ads.PlayAdMovie ();
		base.OnClose();
	}

	public void OnPushTicket(){
		InterstitialAdManager.Instance.OnHideBanner();
		// Spends one ticket and queues StartFever as the close callback, so the fever begins after
		// the dialog closes.
		if (isTicketFever) {
			//流れ星使用フラグをON
			GameManager.Instance.isUseTicket = true;

			LocalData.I.feverTicketNum--;
			SetOnCompAction(StartFever);
			LabelManager.Instance.UpDateFeverCountLabel();
			Framework.Core.Instance.App.statisticsData.AddUseItemCount ();
			base.OnClose();
		} else {
			// Registers the purchase callbacks before buying so the result can be routed back to
			// this dialog.
			IAPScript.Instance.iapManager.onPurchaseSuccess = OnSuccess;
			IAPScript.Instance.iapManager.onPurchaseFailed = OnFailed;
			IAPScript.Instance.iapManager.BuyItem(IAPScript.Instance.iapItemList[(int)itemProductId].productId);
		}
	}

	public void OnSuccess(){
		IAPScript.Instance.iapManager.ConfirmPurchasing();
		// A purchase grants 5 tickets and one is used at once, so the net gain is 4: a count of 0
		// becomes 4.
		LocalData.I.feverTicketNum += 5;
		LocalData.I.feverTicketNum--;

		Framework.Core.Instance.App.statisticsData.AddUseItemCount ();
		LabelManager.Instance.UpDateFeverCountLabel();

		// The game is saved right after the tickets are granted.
		SaveLoad.I.Save();

		//流れ星使用フラグをON
		GameManager.Instance.isUseTicket = true;

		SetOnCompAction(StartFever);

		base.OnClose ();
	}

	public void OnFailed(){
	}

	private void StartFever(){
		GameManager.Instance.ChangePhase(GameManager.STATE.FEVER);
		CuisineData fCuisine = Framework.Core.Instance.App.stageData.phaseList[9];
		// The fever uses the phase-9 cuisine price, doubled with the money tree, and then
		// timeScale is set back to 1 to unpause the game.
		feverCtrl.Init(fCuisine.type, fCuisine.GetPrice(0,true,(float)30) * ((isMoneyTree)? 2 : 1));
		feverCtrl.FeverActive();
		Time.timeScale = 1;
	}
}
