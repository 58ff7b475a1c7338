/*
 * Review prompt panel that shows a fixed message. Whether the player reviews or closes it, the
 * panel hides itself and asks TutorialManager to show the share tutorial half a second later.
 */
using UnityEngine;

public class TutorialReview : TutorialBaseObj {

	private const string MESSAGE="宜しければレビューにご協力\nお願い致します。";
    /// <summary>
    /// 説明のテキスト
    /// </summary>
    [SerializeField]
	private UILabel message;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		}

	public override void Initialize()
	{
		message.text = MESSAGE;


	}
	

    public void OnPushReview()
    {
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);

		// The delayed request runs as a coroutine on the manager, so hiding this panel right after
		// does not cancel it.
		TutorialManager.Instance.TutorialActive (TutorialManager.TYPE.Tutorial_Share,0.5f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cookinggame");

        TutorialManager.Instance.TutorialDeactive();
       

    }
    public void OnClose()
    {
		TutorialManager.Instance.TutorialDeactive();
		TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_Share, 0.5f);
	}
}
