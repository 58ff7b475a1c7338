/*
 * On press, saves the current rendered image through CameraRenderTex, waits until the save
 * finishes, sends the saved file to the app chosen in useApp, and then opens the save-confirmation
 * dialog. The file path is read only after IsSaveFinished turns true, so it names the newly
 * written file. With NONE the decision sound still plays, but nothing is sent.
 */
using System.Collections;
using UnityEngine;

public class ShareButton : MonoBehaviour 
{
    /// <summary>
    /// スクリーンショット用ファイル名
    /// </summary>
    const string ScreenShotFileName = "ScreenShot";

    /// <summary>
    /// 共有機能を使うアプリケーション
    /// </summary>
    public App useApp;
    /// <summary>
    /// アプリケーションの種類
    /// </summary>
    public enum App
    {
        NONE,
        LINE,
        FaceBook,
        Twitter,
    }

    /// <summary>
    /// ファイルパス
    /// </summary>
    private string filepath;

    /// <summary>
    /// ファイル名
    /// </summary>
    private string fileName;

    /// <summary>
    /// スタンプ保存を確認するためのダイアログ
    /// </summary>
    public ImageSaveCheckDialog imageSaveChack;
    
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnPushShare()
    {
        StartCoroutine(ImageCreate());
    }

    public IEnumerator ImageCreate()
    {
        //編集画像をJPGで出力させて保存
        CameraRenderTex.Instance.SaveImage(0);

        //出力処理が終わるまで待機
        while (!CameraRenderTex.Instance.IsSaveFinished)
        {
            yield return null;
        }

        //出力した画像データの保存先のパスを取得
        filepath = CameraRenderTex.Instance.SaveFilePath;

        // Waits for the share coroutine to end, so the dialog opens only after the share call.
        yield return StartCoroutine (Share ());

        //画像を保存する処理へ移行
        imageSaveChack.Initialize();
    }

    private IEnumerator Share()
    {
        // IsSaveFinished is already true when Share is reached through ImageCreate, so on that
        // path this loop passes at once.
        while (!CameraRenderTex.Instance.IsSaveFinished)
        {
            yield return null;
        }
		
		SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
		
        switch (useApp)
        {
            case App.LINE:
                ShareLINE.SendImage(filepath);
                break;
            case App.FaceBook:
                ShareFaceBook.SendImage(filepath);
                break;
            case App.Twitter: 
                ShareTwitter.SendMessageAndImage("自作のスタンプも作れちゃう！にゃっちーずクッキングで遊ぼう！\nDLはこちら\n iOS:https://ios.example/app \nAnd:https://android.example/app \n #にゃっちーず", filepath);
                break;
            case App.NONE: 
                break;
        }
    }
}
