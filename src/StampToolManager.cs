/*
 * Scene controller for the stamp tool. Start plays the BGM, loads the stamp chosen before the
 * scene change into EditImage and fills in its default text. It then waits for the scene change to
 * finish before starting tutorial 05. Button handlers play a sound effect and forward to
 * EditImage, and ReturnScene goes back to SceneGameMain.
 */
using UnityEngine;
using System.Collections;

public class StampToolManager : MonoBehaviour {
    public EditImage editImage;

    TouchScreenKeyboard mkeyBoard;
	
    /// <summary>
    /// Static, so an id set with SetSelectStampId before this scene loads survives the scene
    /// change; it starts at 0.
    /// </summary>
    private static int selectId = 0;

    void Awake ()
    {
    }

	// Use this for initialization
	IEnumerator Start () {

        //BGM
        SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.StampTool_Bgm);

        // Must run before BeforeSerif, because ResetSerifText looks up the stamp by the id Init
        // stores.
        editImage.Init(selectId);
        //そのスタンプのデフォルトを始めに入れてる
        BeforeSerif();

        // Yields one frame at a time until the framework reports the scene change is done.
        while (Framework.Core.Instance.IsChangeScene)
        {
            yield return null;
        }

        TutorialManager.Instance.TutorialActive(TutorialManager.TYPE.Tutorial_05);

    }
	
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// フォントサイズを小さく
    /// </summary>
    public void ReduceFontSize()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        editImage.ReduceFontSize();
    }

    /// <summary>
    /// フォントサイズを大きく
    /// </summary>
    public void AddFontSize()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        editImage.EnlageFontSize();
    }

    /// <summary>
    /// 前に戻る
    /// </summary>
    public void BeforeSerif()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        editImage.ResetSerifText();
    }

    /// <summary>
    /// セリフを削除、クリアボタン
    /// </summary>
    public void DeleteSerif()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        editImage.DeleteSerifText();
    }

    /// <summary>
    /// ゲームシーンに戻る
    /// </summary>
    public void ReturnScene()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Cancel_Se);
        Framework.Core.Instance.ChangeScene("SceneGameMain");
    }

    public static void SetSelectStampId(int id)
    {
        // Takes effect the next time Start runs, not on an editor that is already open.
        selectId = id;
    }
}
