/*
 * Shop panel that on purchase adds 10^28 money to the user data as a decimal literal, then runs
 * the shared completion.
 */
using UnityEngine;
using Framework;

public class ItemRealization : BaseItemPanel
{
     #region Mono
    // Use this for initialization
    void Start ()
    {

    }

    #endregion
    #region Method
    public override void OnSuccess()
    {
        Core.Instance.App.userData.AddMoney(10000000000000000000000000000m);

        base.OnSuccess();
    }

    #endregion
}
