/*
 * Initializes the nuko panel and its skill panels once in Start, then refreshes every label each
 * frame. TabCtrl.TabReset calls both init methods again.
 */
using UnityEngine;
using Framework;

public class NukoTabPanelCtrl : MonoBehaviour
{
	public NukoPanel nukoPanel;

	public NukoSkillPanel[] nukoSkillPanels;

	void Start()
	{
		NukoPanelInit();
		NukoSkillPanelInit();
	}

	void Update()
	{
		nukoPanel.UpdateLabel();
		foreach (NukoSkillPanel nukoSkillPanel in nukoSkillPanels) {
			nukoSkillPanel.UpdateLabel();
		}
	}

	/// <summary>
	/// もち手初期化
	/// </summary>
	public void NukoPanelInit()
	{
		nukoPanel.Init();
		nukoPanel.UpdateLabel();
	}

	/// <summary>
	/// もち手スキル初期化
	/// </summary>
	public void NukoSkillPanelInit()
	{
		for (int i = 0; i < nukoSkillPanels.Length; i++) {
			// Panel i shows activeSkillDataList[i + 1], so entry 0 is skipped and the list needs
			// one more entry than there are panels.
			int id = Core.Instance.App.activeSkillDataList[i + 1].id;
			nukoSkillPanels[i].Init(id);
			nukoSkillPanels[i].UpdateLabel();
		}
	}
}
