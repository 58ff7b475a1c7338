/*
 * Gives each cook panel a tool id from cookToolList and refreshes its labels; LabelUpdate
 * refreshes them again.
 */
using UnityEngine;
using Framework;
public class ToolTabPanelCtrl : MonoBehaviour
{
    public CookPanel[] cookPanels;

	void Start ()
	{
        Init();
	}

    public void Init()
    {
        for (int i = 0; i < cookPanels.Length; i++)
        {
            // Panel i reads cookToolList[i + 1], so entry 0 is skipped.
            int id = Core.Instance.App.cookToolList[i + 1].id;
            cookPanels[i].Init(id);
            cookPanels[i].UpdateLabel();
        }
    }

    public void LabelUpdate()
    {
        for (int i = 0; i < cookPanels.Length; i++)
        {
            cookPanels[i].UpdateLabel();
        }
    }
}
