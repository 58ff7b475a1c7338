using UnityEngine;

public class TutorialShare : TutorialBaseObj {

	private const string MESSAGE="このゲームを友達に\nオススメしましょう！";
    /// <summary>
    /// 説明のテキスト
    /// </summary>
    [SerializeField]
	private UILabel message;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		}

	/// <summary>
	/// Only sets the message each time the page is shown.
	/// </summary>
	public override void Initialize()
	{
		message.text = MESSAGE;
	
	}

 
}
