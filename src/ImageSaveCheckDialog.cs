/*
 * Confirmation dialog for an image already written to CameraRenderTex.Instance.SaveFilePath. OK
 * closes the dialog, hands that file to SaveToImage.ScanMedia and opens the ImageSaveDialog
 * notice; closing deletes the file instead. Both paths hide the banner ad first.
 */
using UnityEngine;
using System.IO;

public class ImageSaveCheckDialog : DialogBase
{
    public ImageSaveDialog imageSave;
    // Use this for initialization
    void Start()
    {

    }

    public void Initialize()
    {
        this.Init();
    }

    /// <summary>
    /// OKボタンを押した時にスタンプ保存通知ダイアログを出て画像をギャラリーに保存する
    /// </summary>
    public void OnOk()
    {
        InterstitialAdManager.Instance.OnHideBanner();

        base.OnClose();
        // The dialog closes before the save; unlike OnClose, OK keeps the file.
        SaveImage();
        imageSave.Initialize();
    }

    public void SaveImage()
    {
        //追加 一回出したファイルに上書き
        SaveToImage.ScanMedia(CameraRenderTex.Instance.SaveFilePath, CameraRenderTex.Instance.FileName);
    }

    /// <summary>
    /// バツ印を押した時、映像を保存せずにゲームメインに戻す
    /// </summary>
    public void OnClose()
    {
        //今回出したデータは削除する
        if (File.Exists(CameraRenderTex.Instance.SaveFilePath))
        {
            // The existence check lets closing proceed when no file was written.
            File.Delete(CameraRenderTex.Instance.SaveFilePath);
        }

        InterstitialAdManager.Instance.OnHideBanner();

        base.OnClose();
    }

}
