/*
 * Share dialog for a cleared stage. Init chooses between the normal and game-clear message and
 * remembers that choice. OnShare builds the text to share from the inspector strings and sends it
 * only when useApp is Twitter.
 */
using UnityEngine;

public class ShareDialog : DialogBase {
	public enum App{
		NONE = 0,
		LINE,
		FaceBook,
		Twitter,
	}
	public App useApp;

	[Multiline] public string normalMessage;  //NORMAL:〇〇をクリア
	[Multiline] public string clearMessage;  //CLEAR:ゲームをクリアした場合
	[SerializeField] private UILabel message;
	private readonly string NORMAL_MESSAGE = "ステージ{0}をクリア！\nみんなに自慢してみよう！";
	private readonly string CLEAR_MESSAGE = "ゲームクリアおめでとうございます！\nみんなに自慢してみよう！";
	private int stageNum;
	private bool isClear = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init(int stageNum){
		this.stageNum = stageNum;
		// The clear message is used only when the game is cleared and the previous scene is
		// "SceneEnding".
		if (LocalData.I.gameClear == true && string.Equals(Framework.Core.Instance.PrevSceneName, "SceneEnding")) {
			message.text = string.Format(CLEAR_MESSAGE, stageNum);
			isClear = true;
		} else {
			message.text = string.Format(NORMAL_MESSAGE, stageNum);
			isClear = false;
		}
		// When the dialog is already open, the message text is refreshed but base.Init is skipped.
		if (IsOpen) {
			return;
		}
		base.Init();
	}

	public void OnShare(){
		string shareMessage = string.Empty;
		if (isClear) {
			// When isClear is true, no stage number is passed to the format.
			shareMessage = string.Format (clearMessage);
		} else {
			shareMessage = string.Format (normalMessage, stageNum);
		}
		switch (useApp) {
		case App.Twitter:
			ShareTwitter.SendMessage(shareMessage);
			break;
		// NONE, LINE, FaceBook and any other value send nothing.
		case App.NONE:
		default:
			break;
		}
	}

	public override void OnClose(){
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
	}
}
