/*
 * Shows a large preview of one stamp. Init loads the image from Resources by that stamp's
 * filename. Edit stores the stamp id for the stamp tool and changes scene.
 */
using UnityEngine;

public class StampCheckDialog : DialogBase {
	public UITexture stampTexture;
	public GameObject cursor;
	private int mId;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(int id)
	{
		base.Init();
		mId = id;
		// The id is used directly as an index into stampDataList. "as" gives null when the loaded
		// asset is not a Texture2D.
		stampTexture.mainTexture = Resources.Load("stamp/large/" + Framework.Core.Instance.App.stampDataList[mId].filename) as Texture2D;
	}

	public override void OnClose()
	{
		// Hides the selection cursor so it does not stay visible after the preview closes.
		cursor.SetActive (false);

		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
	}

	public void OnPushEdit()
	{
		SoundCtrl.PlaySe (MST_SOUND_DATA.ROW.Decision_Se);

		StampToolManager.SetSelectStampId(mId);
		InterstitialAdManager.Instance.OnHideBanner();
		Framework.Core.Instance.ChangeScene("SceneStampTool");
	}
}
