/*
 * Shows dialogue from a list of ScenarioData blocks one character at a time, revealing each
 * block's lines in turn. Start waits for the framework's scene change and then loads the first
 * line. Update works out how many characters the elapsed time allows and, once a line is done,
 * asks the same block for its next, longer cumulative text. OnNext either completes the current
 * text at once or moves to the next block, changing scene after the last block, and OnBack returns
 * to the previous block fully shown. Until Start sets isInitComp, input and updates are ignored.
 */
using System.Collections;
using UnityEngine;

public class TextController : MonoBehaviour
{
    public ScenarioData[] scenarios;
 
    [Range(0.001f, 0.3f), SerializeField]
    float intervalForCharacterDisplay = 0.05f;

    string currentText = string.Empty;
    float timeElapsed = 1f;
 
    [SerializeField]
    UILabel uiLabel;
    float timeUntilDisplay;
    int lastUpdateCharacter = -1;
    int currentLine = 0;
    int index = 0;
    public string nextSceneName;

    /// <summary>
    /// テキストを全部表示し終わったか
    /// </summary>
    public bool IsCompleteDisplayText
    {
        get
        {
            // timeElapsed is the start time and timeUntilDisplay the duration, so a duration of 0
            // makes this true as soon as time passes the start.
            return Time.time > timeElapsed + timeUntilDisplay;
        }
    }

    bool isInitComp;
    IEnumerator Start()
    {
        isInitComp = false;
        while (Framework.Core.Instance.IsChangeScene)
        {
            yield return null;
        }
        index = 0;
        currentText = scenarios[currentLine].GetString(index);
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        lastUpdateCharacter = -1;
        isInitComp = true;
    }

    void Update()
    {
        if (!isInitComp) return;
        // For example, 40 characters at 0.05s each take 2s; 0.5s in, the clamped ratio 0.25 shows
        // 10 characters.
        int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);
        if (displayCharacterCount != lastUpdateCharacter)
        {
            // The marker string is inserted at the reveal position, and the label is rebuilt only
            // when the character count changes.
            uiLabel.text = currentText.Insert(displayCharacterCount, "[00]");
            lastUpdateCharacter = displayCharacterCount;
            if (IsCompleteDisplayText && !scenarios[currentLine].IsCompleteDisplayText && index < scenarios[currentLine].MaxIndex)
            {
                // timeElapsed is kept while the duration grows with the longer cumulative text, so
                // the earlier lines stay revealed and typing resumes where the previous line
                // ended.
                index++;
                currentText = scenarios[currentLine].GetString(index);
                timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
            }
        }
    }
 
    void SetNextLine()
    {
        index = 0;
        currentLine++;
        // Earlier blocks' animations are hidden only when this block has its own animation and
        // isHideBefore is off.
        if (scenarios[currentLine].isHaveAnim && !scenarios[currentLine].isHideBefore)
        {
            for (var i = currentLine - 1; i > -1; i--)
            {
                if (scenarios[i].isHaveAnim)
                {
                    scenarios[i].HideAnim();
                }
            }
        }
        currentText = scenarios[currentLine].GetString(index);
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        lastUpdateCharacter = -1;
    }

    void SetBeforeLine()
    {
        if (scenarios[currentLine].isHaveAnim)
        {
            for (var i = currentLine - 1; i > -1; i--)
            {
                if (scenarios[i].isHaveAnim)
                {
                    // Hides this block's animation and restores the nearest earlier block that has
                    // one, shown at its final frame.
                    scenarios[currentLine].HideAnim();
                    scenarios[i].DispAnim();
                    scenarios[i].AnimFrameSkip();
                    break;
                }
            }
        }
        currentLine--;
        index = scenarios[currentLine].MaxIndex;
        currentText = scenarios[currentLine].GetString(index, false);
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        // A start time of 0, together with the zero duration set by OnBack, shows the whole block
        // at once.
        timeElapsed = 0;
        lastUpdateCharacter = -1;
    }

    public void OnNext()
    {
        if (!isInitComp) return;
        if (IsCompleteDisplayText)
        {
            if (currentLine < scenarios.Length - 1)
            {
                SetNextLine();
            }
            else
            {
                if (!Framework.Core.Instance.IsChangeScene)
                {
                    Framework.Core.Instance.ChangeScene(nextSceneName);

                    SoundCtrl.StopBgm();
                }
            }
        }
        else
        {
            // Skipping jumps to the block's full text and to the final animation frame; passing
            // false keeps GetString from restarting the clip.
            index = scenarios[currentLine].MaxIndex;
            currentText = scenarios[currentLine].GetString(index, false);
            timeUntilDisplay = 0;
            
            scenarios[currentLine].AnimFrameSkip();
        }
    }

    public void OnBack()
    {
        if (!isInitComp) return;
        if (currentLine > 0)
        {
            SetBeforeLine();
            timeUntilDisplay = 0;
        }
    }
}
