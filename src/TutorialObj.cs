/*
 * Paged tutorial panel: a scroll view holds one page object per entry in objs, and the next and
 * before buttons move between them. pageNum is the current index. Initialize resets it to 0, and
 * the push handlers step it by one. Each change updates the caption sprite and page labels and
 * centers the scroll view on that page. The buttons' enabled states keep pageNum within objs, and
 * captionSpriteName needs one entry per page.
 */
using UnityEngine;

public class TutorialObj :TutorialBaseObj {

	public UICenterOnChild center;

    /// <summary>
    /// NEXTボタン
    /// </summary>
    public UIButton next;
    
    /// <summary>
    /// BEFOREボタン
    /// </summary>
    public UIButton before;
	
	/// <summary>
	/// ページを入れたオブジェクト
	/// </summary>
	public GameObject[] objs;
	/// <summary>
	/// 説明のテキスト
	/// </summary>
	public string[] captionSpriteName;

	public UISprite caption;
    /// <summary>
    /// 何枚目かかいてる
    /// </summary>
    public UILabel nowPageLabel;

	/// <summary>
	/// 全部で何枚かかいてる
	/// </summary>
	public UILabel maxPageLabel;

	public UIScrollView scrollView;

    int pageNum;
	// Use this for initialization
	void Start () {
		pageNum = 0;
		caption.spriteName = captionSpriteName [pageNum];
		// Pages are shown one-based, so pageNum 0 displays as 1.
		nowPageLabel.text=string.Format("{0}",(pageNum + 1));
        maxPageLabel.text = string.Format("{0}", objs.Length);

    }

	// Update is called once per frame
	void Update () {

        }

    public override void Initialize()
    {
		pageNum = 0;
		// With a single page neither button works; otherwise only next is available on the first
		// page.
		if (objs.Length < 2) {
			before.isEnabled = false;
			next.isEnabled = false;
		} else {
			before.isEnabled = false;
			next.isEnabled = true;
		}
		// The scroll view is reset before centering, so a panel reopened after paging starts from
		// its first page.
		scrollView.ResetPosition ();
		center.CenterOn (objs [pageNum].transform);

		caption.spriteName = captionSpriteName[pageNum];
		// MakePixelPerfect resizes the caption to match each new sprite.
		caption.MakePixelPerfect ();
	}

	public void OnPushNext()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);

		pageNum++;
		// With three pages, the first press moves to index 1 and enables before; the second
		// reaches index 2, the last one, and disables next.
		if (pageNum == objs.Length-1) {
			next.isEnabled = false;
        }
		if (pageNum != 0) {
			before.isEnabled = true;
		}
		nowPageLabel.text=string.Format("{0}",(pageNum + 1)); 
        maxPageLabel.text = string.Format("{0}", objs.Length);

        caption.spriteName = captionSpriteName[pageNum];
		caption.MakePixelPerfect ();
		center.CenterOn( objs[pageNum].transform );
	}
    
    public void OnPushBefore()
	{
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
		
		pageNum--;
		// Stepping back from any page always leaves a later page, so next is enabled again;
		// reaching index 0 disables before.
		if (pageNum != objs.Length - 1) {
			next.isEnabled = true;
		}
		if (pageNum == 0) {
			before.isEnabled = false;
		}
		nowPageLabel.text=string.Format("{0}",(pageNum + 1));
		maxPageLabel.text = string.Format("{0}", objs.Length);

		caption.spriteName = captionSpriteName[pageNum];
		caption.MakePixelPerfect ();
		center.CenterOn( objs[pageNum].transform );
    }
}
