using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// セリフアニメーションデータ
/// </summary>
public class ScenarioData : MonoBehaviour
{
    /// <summary>セリフの最大インデックス
    /// </summary>
    public int MaxIndex
    {
        get
        {
            // For an empty array this gives -1.
            return scenarios.Length - 1;
        }
    }

    /// <summary>
    /// 全てのセリフを表示し終わったかのフラグ
    /// </summary>
    public bool IsCompleteDisplayText
    {
        get
        {
            // True only once GetString has been called with the last index; with 3 lines, that is
            // after GetString(2).
            return scenarios.Length - 1 == index;
        }
    }

    public int totalTextCount
    {
        get
        {
            // Counts the characters of every line, without the newlines that allText and GetString
            // add between them.
            return scenarios.Sum(x => x.scenario.Length);
        }
    }

    [Serializable]
    public class Scenario
    {
        /// <summary>
        /// セリフ文章
        /// </summary>
        [Multiline]
        public string scenario;

        /// <summary>
        /// セリフに紐付くアニメーション
        /// </summary>
        public string animName;
    }

    /// <summary>
    /// シナリオ用配列
    /// </summary>
    public Scenario[] scenarios;

    public Animation anim;
    int index;

    public bool isHideBefore = false;
    
    /// <summary>
    /// すべて表示された時のセリフ
    /// </summary>
    public string allText
    {
        get
        {
            var retText = string.Empty;
            foreach(var s in scenarios.Select((t, i) => new { t, i }))
            {
                // Newlines go only between lines, so lines a, b and c come out with two newlines
                // and none at the end.
                if (s.i < scenarios.Length - 1)
                {
                    retText += s.t.scenario + "\n";
                }
                else
                {
                    retText += s.t.scenario;
                }
            }
            return retText;
        }
    }

    public bool isHaveAnim
    {
        get
        {
            return anim != null;
        }
    }

    /// <summary>
    /// リストのセリフを改行ごとに区切って返却
    /// </summary>
    /// <param name="index">リストインデックス</param>
    /// <param name="is_play_anim">アニメーションの有無</param>
    /// <returns></returns>
    public string GetString(int index, bool is_play_anim = true)
    {
        this.index = index;
        // A clip that is already playing is not restarted, and callers pass false for is_play_anim
        // when jumping to the full text, so the clip is left alone.
        if (!string.IsNullOrEmpty(scenarios[index].animName) && anim != null && is_play_anim && !anim.IsPlaying(scenarios[index].animName))
        {
            anim.gameObject.SetActive(true);
            anim.PlayQueued(scenarios[index].animName, QueueMode.PlayNow);
        }
        var retText = string.Empty;
        for(int i = 0; i < index + 1; i++)
        {
            if(i < index)
            {
                retText += scenarios[i].scenario + "\n";
            }
            else
            {
                retText += scenarios[i].scenario;
            }
        }
        return retText;
    }

    public string lastAnimName;
    /// <summary>
    /// アニメーションを最終フレーム描画で終了
    /// </summary>
    public void AnimFrameSkip()
    {
        if (anim != null)
        {
            var animName = lastAnimName;
            if(anim[animName].wrapMode == WrapMode.Loop)
            {
                // A looping clip has no final frame to jump to, so it is restarted and the method
                // ends.
                anim.PlayQueued(animName, QueueMode.PlayNow);

                return;
            }
            else
            {
                if(!anim.IsPlaying(animName))
                {
                    
                    anim.gameObject.SetActive(true);
                    anim.PlayQueued(animName, QueueMode.PlayNow);

                    // Sample applies the clip's pose right away, before the time jump below.
                    anim.Sample();
                }
                string playingAnimName = string.Empty;
                // Takes the first state that is playing; its time is then set to its clip's length
                // so the last frame shows.
                foreach(AnimationState state in anim)
                {
                    if (anim.IsPlaying(state.name))
                    {
                        playingAnimName = state.name;
                        break;
                    }                    
                }
                
                if (anim[playingAnimName].time != anim.GetClip(playingAnimName).length)
                {
                    anim[playingAnimName].time = anim.GetClip(playingAnimName).length;
                }
            }
        }
    }

    public void DispAnim()
    {
        anim.gameObject.SetActive(true);
    }

    public void HideAnim()
    {
        anim.gameObject.SetActive(false);
    }
}
