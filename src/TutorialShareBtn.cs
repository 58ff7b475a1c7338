/*
 * Share button whose OnShare hands the inspector-set message text to the sharing helper selected
 * by useApp.
 */
using UnityEngine;

public class TutorialShareBtn : MonoBehaviour {

	public enum App{
		NONE,
		LINE,
		FaceBook,
		Twitter,
	}

	public App useApp;

    [Multiline]
    public string message;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    
    public void OnShare()
	{
		// Only LINE and Twitter lead to a call; the other values send nothing.
		switch (useApp) {
		case App.LINE:
			ShareLINE.SendMessage (message);
			break;
		case App.FaceBook:
			break;
		case App.Twitter:
			ShareTwitter.SendMessage (message);
			break;
		case App.NONE:
			break;
		}
    }
}
