/*
 * Drives the loading screen: it waits for the framework's data and then the save data to load, and
 * then either sends a first launch to the opening scene or loads the main game scene
 * asynchronously while filling the progress bar. On first launch the first-active flag and the
 * start time are saved before the scene change, so later launches take the other path. The main
 * scene is held back from activation until loading reaches 0.9, any framework scene change has
 * finished and, when online, a native ad has loaded or eight seconds have passed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{

    /// <summary>
    /// プログレスバー部品
    /// </summary>
    public UIProgressBar progressBar;

    /// <summary>
    /// プログレスラベル部品
    /// </summary>
    public UILabel progressLabel;
    
    public bool isReset;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    private IEnumerator Start()
    {
        // ゲージを空にする
        progressBar.value = 0.0f;

        // DB読み込み待機
        while (!Framework.Core.Instance.App.isDbLoaded || !Framework.Core.Instance.App.isLoadedComp)
        {
            yield return null;
        }

        // セーブデータ読み込み
        SaveLoad.I.Load();
        // セーブデータ読み込み待機
        while (!SaveLoad.I.isLoaded)
        {
            yield return null;
        }

        // 初回起動回数チェック
        if(!LocalData.I.isFirstActive)
        {
            //ネイティブがロードし終わるまで待機
            while(Framework.Core.Instance.IsChangeScene)
            {
                yield return null;
            }

            LocalData.I.isFirstActive = true;
			
			LocalData.I.startUpDateTime = System.DateTime.Now;
            // Saves the flag before changing scene, so the opening is not shown again on the next
            // launch.
            SaveLoad.I.Save();
            
            // オープニングシーンへ
            Framework.Core.Instance.ChangeScene("SceneOpening");
        }
        else
        {
            StartCoroutine(LoadNextLevel("SceneGameMain"));
        }

    }
	
    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        // パーセント表記に変換してセット
        progressLabel.text = string.Format("{0:0%}", progressBar.value);
    }

    /// <summary>
    /// シーン遷移＆進捗バーの表示ループ
    /// </summary>
    /// <param name="nextLevelName">遷移先のシーン名</param>
    /// <returns>待機</returns>
    private IEnumerator LoadNextLevel(string nextLevelName)
    {
        // 非同期でシーン遷移
        AsyncOperation async = SceneManager.LoadSceneAsync(nextLevelName);

        // アクティブになっても遷移しないように変更
        async.allowSceneActivation = false;

        // ローディングが完了するまで繰り返し、徐々にゲージを増やす
        while (async.progress < 0.9f || progressBar.value < 0.9f)
        {
            // With activation held back, Unity's progress stops at 0.9, so the loop ends there;
            // the bar copies that value each frame.
            progressBar.value = async.progress;

            yield return new WaitForEndOfFrame();
        }

        //ネイティブがロードし終わるまで待機
        while(Framework.Core.Instance.IsChangeScene)
        {
            yield return null;
        }

        //ネットが繋がっている場合のみネイティブ広告のロードを待機
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Accumulates frame time, so the limit below counts real elapsed seconds rather than
            // frames.
            float time = 0;
            while (!NativeAdManager.Instance.isNativeLoaded)
            {
                time += Time.deltaTime;

                // 一定時間ロードが終わらなかったら待機をやめる
                if (time > 8f)
                {
                    // Gives up after 8 seconds, so an ad that never loads does not block the move
                    // to the game scene.
                    break;
                }

                yield return null;
            }
        }
        // ゲージの表示を最大にする
        progressBar.value = 1.0f;

        // 準備完了したので次のシーンに変更
        Framework.Core.Instance.ChangeScene(async);
    }
}
