using System.Collections;
using UnityEngine;

/// <summary>
/// Renders the image, then opens the confirmation dialog before it is saved.
/// </summary>
public class SaveImageButton : MonoBehaviour 
{
    /// <summary>
    /// 保存を確認するダイアログ
    /// </summary>
    public ImageSaveCheckDialog imageSaveCheck;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// 画像をギャラリーに保存する
    /// </summary>
    public void OnPushSaveImageButton()
    {
        StartCoroutine(ImageCreate());
    }

    private IEnumerator ImageCreate()
    {
        //編集画像をJPGで出力させて保存
        CameraRenderTex.Instance.SaveImage(0);

        //出力処理が終わるまで待機
        while (!CameraRenderTex.Instance.IsSaveFinished)
        {
            yield return null;
        }

        imageSaveCheck.Initialize();
    }
}
