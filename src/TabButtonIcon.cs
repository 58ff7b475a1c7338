/*
 * Keeps a tab's sprite in step with the state of its parent UIButton, rewriting spriteName only on
 * frames where that state differs from the last one seen. The name embeds id as two digits: id 3
 * gives "main_btn_0003_01" when Normal and "main_btn_0003_00" when Pressed or Disabled. Any other
 * state leaves the current sprite in place.
 */
using UnityEngine;

public class TabButtonIcon : MonoBehaviour {

    /// <summary>親オブジェクトのボタンスクリプト</summary>
    public UIButton parent;
	/// <summary>画像の種類</summary>
	public int id;

    /// <summary>スプライトコンポーネント</summary>
    private UISprite mSprite;
    /// <summary>前フレームのボタンの状態</summary>
	private UIButtonColor.State mOldState;
	
    /// <summary>初期化</summary>
	private void Awake() {
        // The sprite is fetched in Awake, so it is ready before the first Update.
        mSprite = GetComponent<UISprite>();
	}
	
    /// <summary>初期化</summary>
	private void Start () { }
	
    /// <summary>毎フレームの更新</summary>
	private void Update () {
        //状態に変化があったか？
        if (mOldState != parent.state) {
            //ボタンの状態ごとに画像を差し替える
            switch (parent.state) {
                //ノーマル（生のタブ）
                case UIButtonColor.State.Normal:
                    mSprite.spriteName = string.Format("main_btn_00{0:00}_01", id);
                    break;
                //アクティブ（ボタンを押している時 + 半透明のタブ）
                case UIButtonColor.State.Pressed:
                case UIButtonColor.State.Disabled:
                    mSprite.spriteName = string.Format("main_btn_00{0:00}_00", id);
                    break;
            }
            mOldState = parent.state;
        }
	}
}
