/*
 * Plays the ending music once any scene change in progress finishes, and on skip moves to the main
 * game scene and stops the music.
 */
using System.Collections;
using UnityEngine;

using UnityEngine.SceneManagement;
using Framework;


/// <summary>
/// エンディング管理クラス
/// </summary>
public class EndingManager : MonoBehaviour
{
	IEnumerator Start()
	{
		// Waits frame by frame so the music starts only after the transition ends.
		while (Framework.Core.Instance.IsChangeScene)
		{
			yield return null;
		}

		SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.Ed_Bgm);
	}

	void Update()
	{

	}

	public void OnSkip()
	{
		ChangeScene();
	}

	public void ChangeScene()
	{
		// Ignores repeated skip requests while a transition is already underway.
		if (Framework.Core.Instance.IsChangeScene)
		{
			return;
		}

		Framework.Core.Instance.ChangeScene("SceneGameMain");
		SoundCtrl.StopBgm();
	}

}
