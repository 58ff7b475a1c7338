/*
 * Shows a care animation and a level-up animation over a cooking tool, scaled to suit that tool's
 * type. Start hides and stops both animations. Set stores the tool type, and each Play method then
 * looks up that type's scale, moves its animation to the given position and queues its clip. Set
 * has to be called before either Play method, because both read the stored type from scaleDic.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Care level up effect script.レベルアップやお手入れアニメーションスクリプト
/// </summary>
public class CareLevelUpEffectScript : MonoBehaviour {

    /// <summary>
    /// Dictionary for each kind of cooking tools.
    /// </summary>
    Dictionary<CookingToolCtrl.ToolsType, Vector2> scaleDic = new Dictionary<CookingToolCtrl.ToolsType, Vector2> {
        { CookingToolCtrl.ToolsType.POT, new Vector2(1.2f, 0.50f) },
        { CookingToolCtrl.ToolsType.CUTTING_BOARD, new Vector2(0.6f, 0.70f) },
        { CookingToolCtrl.ToolsType.KITCHEN_KNIFE, new Vector2(0.3f, 0.50f) },
        { CookingToolCtrl.ToolsType.FRYPAN, new Vector2(1.7f, 0.25f) },
        { CookingToolCtrl.ToolsType.TURNER, new Vector2(0.4f, 0.50f) },
        { CookingToolCtrl.ToolsType.CHOPSTICKS, new Vector2(1.5f, 0.3f) },
        { CookingToolCtrl.ToolsType.LADLE, new Vector2(1.5f, 0.3f) },
        { CookingToolCtrl.ToolsType.BOWL, new Vector2(1.0f, 0.50f) },
        { CookingToolCtrl.ToolsType.STRAINER, new Vector2(1.0f, 0.25f) },
        { CookingToolCtrl.ToolsType.MIXER, new Vector2(1.0f, 1.0f) },
        { CookingToolCtrl.ToolsType.KETTLE, new Vector2(1.2f, 0.70f) },
        { CookingToolCtrl.ToolsType.WOK, new Vector2(1.7f, 0.30f) },
        { CookingToolCtrl.ToolsType.STOVE, new Vector2(1.0f, 1.0f) },
        { CookingToolCtrl.ToolsType.OVEN, new Vector2(1.3f, 0.7f) },
        { CookingToolCtrl.ToolsType.REFRIGERATOR, new Vector2(1.7f, 2.0f) },
    };

    /// <summary>
    /// Set writes this field. Until Set is called it holds the enum's default value.
    /// </summary>
    private CookingToolCtrl.ToolsType type;

    // 手入れアニメーションObject //
    [SerializeField]private Animation careAnim;

    // レベルアップアニメーションObject
    [SerializeField] private Animation levelUpAnim;

    /// <summary>
    /// Each effect is hidden, stopped and disabled, so nothing shows until a Play method turns the
    /// object and component back on.
    /// </summary>
    void Start()
    {
        careAnim.gameObject.SetActive(false);
        careAnim.Stop();
        careAnim.enabled = false;

        levelUpAnim.gameObject.SetActive(false);
        levelUpAnim.Stop();
        levelUpAnim.enabled = false;
    }

    /// <summary>
    /// タイプのセット
    /// </summary>
    /// <param name="type">Type.</param>
    public void Set(CookingToolCtrl.ToolsType type)
    {
        this.type = type;
    }

	/// <summary>
	/// オブジェクトのポジションにあわせて手入れアニメーションの表示
	/// </summary>
	/// <param name="pos">Position.</param>
    public void PlayCareAnim(Vector2 pos)
    {
        // A call made while the clip is already playing is ignored, so the running effect keeps
        // its place and scale.
        if(!careAnim.IsPlaying("CareAnim")){
            careAnim.gameObject.SetActive(true);
            careAnim.enabled = true;
            careAnim.gameObject.transform.localScale = scaleDic[type];
            careAnim.gameObject.transform.localPosition = pos;
            // CompleteOthers queues the clip to start once the other animations on this component
            // finish, rather than cutting them off.
            careAnim.PlayQueued("CareAnim", QueueMode.CompleteOthers);
        }
    }

	/// <summary>
	/// オブジェクトのポジションにあわせてレベルアップアニメーションの表示
	/// </summary>
	/// <param name="pos">Position.</param>
    public void PlayLevelUpAnim(Vector2 pos)
    {
        // The same guard as the care effect: repeated calls do nothing while the level-up clip is
        // running.
        if (!levelUpAnim.IsPlaying("LevelUpAnim"))
        {
            levelUpAnim.gameObject.SetActive(true);
            levelUpAnim.enabled = true;
            levelUpAnim.gameObject.transform.localScale = scaleDic[type];
            levelUpAnim.gameObject.transform.localPosition = pos;
            levelUpAnim.PlayQueued("LevelUpAnim", QueueMode.CompleteOthers);
        }
    }
}
