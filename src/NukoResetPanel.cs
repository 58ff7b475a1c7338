/*
 * Reset entry that stays locked until the stage number passes 100. Update passes that condition to
 * SetActive every frame, which swaps the button state, icon and name art and the description only
 * when the state changes. Pressing the entry plays a sound and initialises the reset dialog.
 */
using UnityEngine;

public class NukoResetPanel : MonoBehaviour
{
    public ResetDialog reset;
    #region Serialized
    [SerializeField]
    private UIButton button;
    [SerializeField]
    private UISprite iconSprite;
    [SerializeField]
    private UISprite nameSprite;
    [SerializeField]
    private GameObject descriptionLabel;
    #endregion
    #region val

    private readonly string ACTIVE_ICON_SPRITE = "main_icon_0106_00";
    private readonly string NON_ACTIVE_ICON_SPRITE = "main_icon_0106_02";
    private readonly string ACTIVE_NAME_SPRITE = "main_text_0306_00";
    private readonly string NON_ACTIVE_NAME_SPRITE = "main_text_0306_02";

    private bool isActive;

    #endregion

    #region Mono
    void Start()
    {
        // Starting at true makes the SetActive(false) below count as a change, so the locked art
        // and description are applied at startup.
        isActive = true;
        SetActive(false);
    }

    /// <summary>
    /// Checked every frame: stage 100 is still locked, and 101 unlocks.
    /// </summary>
    void Update()
    {
        // 100stage超えたら解放
        SetActive(LocalData.I.nowStageNum > 100);
    }
    #endregion
    #region Method
    public void SetActive(bool isActive)
    {
        // The guard means per-frame calls write no widget state unless the state flips; the
        // description shows only while locked.
        if (this.isActive != isActive)
        {
            button.isEnabled = isActive;
            iconSprite.spriteName = isActive ? ACTIVE_ICON_SPRITE : NON_ACTIVE_ICON_SPRITE;
            nameSprite.spriteName = isActive ? ACTIVE_NAME_SPRITE : NON_ACTIVE_NAME_SPRITE;
            descriptionLabel.SetActive(!isActive);
            this.isActive = isActive;
        }
    }

    public void Initialize()
    {

    }

    public void OnPushReset()
    {
        SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.Decision_Se);
        reset.Init();
    }
    #endregion
}
