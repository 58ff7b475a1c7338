/*
 * Confirm-quit dialog: OK quits the application, No closes it, and closing hides the banner ad.
 */
using UnityEngine;

public class AppCloseDialog : DialogBase {

	public override void Init ()
	{
		base.Init ();
		SetOnCompAction(OnCloseComp);
	}

	public override void OnClose()
	{
		InterstitialAdManager.Instance.OnHideBanner();
		base.OnClose();
	}

    public void OnOk()
    {
        Application.Quit();
    }

    public void OnNo()
    {
        OnClose();
    }

	public void OnCloseComp()
	{
		// When closing finishes, the game clock resumes unless a tutorial exists and is open.
		if (TutorialManager.Instance != null) {
			if(!TutorialManager.Instance.isTutorialOpen)
				Time.timeScale = 1.0f;
		}
		else Time.timeScale = 1.0f;
	}

}
