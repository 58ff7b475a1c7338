/*
 * Sets the main background color and pattern material for the current stage type. For boss mode it
 * tweens the color away from the current one, and afterwards it restores the stage color.
 */
using UnityEngine;

[System.Serializable]
public class BgParam
{
    public Color color;
    public Material material;
}

public class GameMainBgCtrl : SingletonMonoBehaviour<GameMainBgCtrl> {

    public BgParam[] bgParams;
    public Color bossColor;
    public UITexture pattern;
    public UISprite bg;
    private TweenColor tweenColor = null;
	// Use this for initialization
	void Start () {
	}

	void Update () {
	}

    //背景変更
    public void ChangeBg()
    {
        // Stage type values start at 1, so type 3 reads bgParams[2].
        bg.color = bgParams[(int)Framework.Core.Instance.App.stageData.type - 1].color;
        pattern.material = bgParams[(int)Framework.Core.Instance.App.stageData.type - 1].material;
    }

    public void ChangeBoss(bool isBoss)
    {
        if (isBoss)
        {
            if (tweenColor == null)
            {
                tweenColor = GetComponent<TweenColor>();
            }
            // The tween starts from whatever color is showing. The TweenColor is fetched once and
            // then reused.
            tweenColor.from = bg.color;
            tweenColor.enabled = true;
        }
        else
        {
            if (tweenColor == null)
            {
                tweenColor = GetComponent<TweenColor>();
            }      
                 
            // The tween is stopped before the stage color is written back, so it cannot overwrite
            // that color afterwards.
            tweenColor.enabled = false;
            bg.color = bgParams[(int)Framework.Core.Instance.App.stageData.type - 1].color;
        }
    }
}
