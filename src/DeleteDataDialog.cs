/*
 * Confirmation dialog whose OK button hides the banner, closes the dialog and changes to the
 * SceneLoading scene.
 */
using UnityEngine;

public class DeleteDataDialog : DialogBase {

	void Start () {
	
	}

	public void Init()
	{
		base.Init();
	}

	public void OnPushOk()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		OnClose();
		Framework.Core.Instance.ChangeScene("SceneLoading");
	}
}
