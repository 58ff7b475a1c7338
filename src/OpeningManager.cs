/*
 * Plays the opening music once the framework's scene change has finished, and on skip moves to the
 * loading scene and stops the music, doing nothing while a scene change is already under way.
 */
using System.Collections;
using UnityEngine;

public class OpeningManager : MonoBehaviour
{
    IEnumerator Start()
    {
        while (Framework.Core.Instance.IsChangeScene)
        {
            yield return null;
        }

        SoundCtrl.PlayBgm(MST_SOUND_DATA.ROW.Op_Bgm);
    }

    void Update()
    {   }

    /// <summary>
    /// スキップ通知
    /// </summary>
    public void OnSkip()
    {   ChangeScene();  }

    /// <summary>
    /// シーン変更
    /// </summary>
    public void ChangeScene()
    {
        if(!Framework.Core.Instance.IsChangeScene)
        {
            // 次のシーンに遷移
            Framework.Core.Instance.ChangeScene("SceneLoading");

			// サウンド停止
            SoundCtrl.StopBgm();
        }
    }
}
