/*
 * Shop panel whose purchase effect is only the shared completion in BaseItemPanel: sound, purchase
 * confirmation and save.
 */
using UnityEngine;

public class ItemMirrorBall : BaseItemPanel
{
    #region serialized
    [SerializeField]
    private UiManager uiManager;

    #endregion
    #region Mono
    // Use this for initialization
    void Start ()
    {

    }

    void Update()
    {

    }
    #endregion
    #region Method
    public override void OnSuccess()
    {
        base.OnSuccess();
    }

    #endregion
}
