/*
 * Shows a fever flavor text in a box sized to fit it. Init activates the dialog, plays its
 * animation and sets the text. Close plays a cancel sound, triggers the review tutorial and hides
 * the dialog.
 */
using UnityEngine;

public class FlavorTextDialog : MonoBehaviour {

	public UILabel flavorTextLabel;
	public UISprite baseSprite;
	private Animation mAnim;
	//自動的に次のメッセージに進む時間(0だと自動送りしない)
	private float mTime;
	private int mViweTime;
	//文章が流れきった後に色を返るタイミングになるフラグ
	private bool mMoveFinished;
	

	void Awake () {
		mAnim = GetComponent<Animation> ();

	}
	void Start () {
	}

	public void Init(FeverCtrl.ItemData data)
	{
		this.gameObject.SetActive (true);
        mAnim.Play ();
		SetTextLabel(data.flavorText);

        //メッセージ欄の横幅調整
		flavorTextLabel.AssumeNaturalSize ();
		// The box is padded 30 pixels on each axis around the label's natural size. A 200×40 label
		// gives a 230×70 box.
		baseSprite.width = flavorTextLabel.width + 30;
		baseSprite.height = flavorTextLabel.height + 30;

	}

	private void SetTextLabel(string text)
	{
		flavorTextLabel.text = text;
	}

	public void Close()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
        TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_Review);
        this.gameObject.SetActive (false);
	}
}
