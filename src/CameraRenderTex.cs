/*
 * Renders this object's camera into a fixed 370 by 320 off-screen RenderTexture and writes a frame
 * of it out as a JPG file under the app's temporary cache folder. Awake sets up the camera
 * reference, the folder path and the size, and Start creates the texture and points the camera at
 * it, so SaveImage only works after Start has run. SaveImage starts a coroutine that clears
 * IsSaveFinished, hides the editImage label while capturing if its input is empty, reads the
 * pixels, writes the file and records FileName and SaveFilePath. It then restores the label and
 * sets IsSaveFinished again, which callers poll to know when SaveFilePath names the new file.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class CameraRenderTex : SingletonMonoBehaviour<CameraRenderTex>
{
    /// <summary>
    /// 出力画像のサイズ
    /// </summary>
    private const int OutPutImageW = 370;
    private const int OutPutImageH = 320;

    /// <summary>
    /// テクスチャの作成に使用する
    /// </summary>
    private RenderTexture mRenderTex;
    /// <summary>
    /// 使用しているカメラ
    /// </summary>
    private Camera mCamera;

    /// <summary>
    /// SaveImage後の保存ファイル名
    /// </summary>
    public string FileName { get; private set; }

    /// <summary>
    /// スクリーンショットの生成先のフルパス
    /// </summary>
    public string SaveFilePath { get; private set; }

    /// <summary>
    /// 保存先のフォルダパス
    /// </summary>
    private string mScreenShotPath;

    /// <summary>
    /// 画像を保存するのに必要な書類
    /// </summary>
    public EditImage editImage;

    /// <summary>
    /// 画像フォーマット
    /// </summary>
    public TextureFormat format;

    /// <summary>
    /// 幅
    /// </summary>
    private int mWidth;

    /// <summary>
    /// 高さ
    /// </summary>
    private int mHeight;

    /// <summary>
    /// 画像保存の終了を確認する関数
    /// </summary>
    public bool IsSaveFinished { get; private set; }

    /// <summary>
    /// カメラのコンポーネントと、テクスチャの保存先を初期化する
    /// </summary>
    private void Awake()
    {
        // The camera must sit on the same GameObject, because Start assigns its targetTexture.
        mCamera = GetComponent<Camera>();

        //保存先のフォルダを設定
        mScreenShotPath = Application.temporaryCachePath + "/Nyachi";

        FileName = string.Empty;
        mWidth = OutPutImageW;
        mHeight = OutPutImageH;
        // Starts true, so a caller that polls before any save has run does not wait forever.
        IsSaveFinished = true;
    }

    private void Start()
    {
        //RenderTextureフォーマットで格納
        mRenderTex = new RenderTexture(mWidth, mHeight, 10, RenderTextureFormat.ARGB32);
		// カメラの描画先をレンダーテクスチャに指定する
        mCamera.targetTexture = mRenderTex;
    }

    /// <summary>
    /// 画像を保存して
    /// </summary>
    private IEnumerator SaveTexture2D(int id)
    {
        IsSaveFinished = false;

        // Remembers whether the label was hidden here, so that only this case turns it back on at
        // the end.
        var enableLabel = false;
        if (editImage.IsInputEmptyText)
        {
            editImage.ChangeActiveLabel(false);
            enableLabel = true;
            // Yields to the end of the frame after hiding the label and before the capture.
            yield return new WaitForEndOfFrame();
        }
        var texture = new Texture2D(mWidth, mHeight, format, false /*mipmap圧縮*/);

        // RenderTextureを元にスクリーンショット（Texture）のピクセル情報を取得
        yield return new WaitForEndOfFrame();
        // ReadPixels reads from the active RenderTexture, so the camera's target has to be made
        // active before the read.
        RenderTexture.active = mRenderTex;

        mCamera.Render();
        texture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
		
        if (texture != null)
        {
            // 画像をJPGフォーマットでバイト配列に格納
            var data = texture.EncodeToJPG();
            // ファイル名を生成
            FileName = "Stamp_" + id + "_" + System.DateTime.Now.Ticks + ".jpg";
            // ファイルのフルパスを生成
            SaveFilePath = mScreenShotPath + "/" + FileName;
            // ディレクトリが存在しなければ作成する
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFilePath));
            // 画像をバイト配列からファイルに保存
            File.WriteAllBytes(SaveFilePath, data);

            // A Texture2D is a Unity object, so it is destroyed explicitly once it has been
            // encoded.
            Destroy(texture);
        }

        // UI表示オン
        if (enableLabel)
        {
            editImage.ChangeActiveLabel(true);
            enableLabel = false;
        }
        // Set only after the file is written, so pollers read SaveFilePath only once it names a
        // written file.
        IsSaveFinished = true;
    }

    /// <summary>
    /// スクリーンショット用
    /// </summary>
    public void SaveImage(int id)
    {
        // Returns at once; completion is reported through IsSaveFinished.
        StartCoroutine(SaveTexture2D(id));
    }

}
