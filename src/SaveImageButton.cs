using UnityEngine;

/// <summary>
/// Opens the confirmation dialog before an image is saved.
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
        imageSaveCheck.Initialize();
    }
}
