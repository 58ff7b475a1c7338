/*
 * Shop panel that sets every active skill's cool time to zero on purchase. It keeps its use button
 * enabled while some skill still has a nonzero cool time.
 */
using UnityEngine;
using Framework;

public class ItemCoolReset : BaseItemPanel
{
    public UIButton useButton;
    #region mono
    // Use this for initialization
    void Start ()
    {

    }

    void Update()
    {

        if (!useButton.isEnabled)
        {
            // Net effect: enabled if any skill has a nonzero cool time, disabled if all are zero,
            // unchanged if the list is empty. Update re-checks only while the button is disabled.
            foreach (var item in Core.Instance.App.activeSkillDataList)
            {
                if (item.coolTime != 0)
                {
                    useButton.isEnabled = true;
                    break;
                }
                useButton.isEnabled = false;
            }
        }
    }
    #endregion
    #region Method
    public override void Init()
    {
        base.Init();

        foreach (var item in Core.Instance.App.activeSkillDataList)
        {
            if (item.coolTime != 0)
            {
                useButton.isEnabled = true;
                break;
            }
            useButton.isEnabled = false;
        }
    }

    public override void OnSuccess()
    {
        foreach (var item in Core.Instance.App.activeSkillDataList)
        {
            item.SetCoolTime(0);
        }

        base.OnSuccess();

    }
    #endregion
}
