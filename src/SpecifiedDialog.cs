/*
 * Opens without calling base.Init: it activates the object when it is closed and scrolls the view
 * back to the top.
 */
using UnityEngine;

public class SpecifiedDialog : DialogBase {
	public UIScrollView scrollView;

	public override void Init (){
		if (!IsOpen) {
			this.gameObject.SetActive(true);
		}
		IsOpen = true;

		scrollView.ResetPosition();
	}
}
