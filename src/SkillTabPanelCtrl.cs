/*
 * Fills the skill panels with skill ids from 1 upward and then lays out the grid.
 */
using UnityEngine;
using Framework;
public class SkillTabPanelCtrl : MonoBehaviour
{
    public SkillPanel[] skillPanel;

    public UIGrid grid;
	void Start()
	{
        Init();
	}

    void Update()
    {
    }

    public void Init()
    {
            // Panel i gets id i + 1, for skillDb.count - 1 panels, so id 0 is skipped and
            // skillPanel needs that many entries.
            for (int i = 0; i < Core.Instance.App.skillDb.count - 1; i++)
            {
                skillPanel[i].Init(i + 1);
                skillPanel[i].UpdateLabel();
            }
        grid.Reposition();
    }
}
