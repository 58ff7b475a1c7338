using UnityEngine;

public class ImageSaveDialog : DialogBase
{
    // Use this for initialization
    void Start()
    {
    }

    public void Initialize()
    {
        this.Init();
    }

    /// <summary>
    /// 元シーンに戻る
    /// </summary>
    public void OnClose()
    {
        InterstitialAdManager.Instance.OnHideBanner();

        base.OnClose();
    }

}
