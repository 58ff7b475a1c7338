/*
 * Base class for list panels, holding an icon, three labels and a button. Each virtual setter
 * writes one value straight to one widget, so a subclass can override any setter to change how
 * that value is shown.
 */
using UnityEngine;

public class DialogPanelBase : MonoBehaviour {
	public UISprite icon;
	public UILabel name;
	public UILabel detail;
	public UILabel cookSpd;

	public UIButton button;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void ChangeIconSprite(string spriteName){
		icon.spriteName = spriteName;
	}

	public virtual void SetNameLabel(string text){
		name.text = text;
	}

	public virtual void SetDetailLabel(string text){
		detail.text = text;
	}

	public virtual void SetCookSpd(string text){
		cookSpd.text = text;
	}

	public virtual void ChangeActiveButton(bool active){
		// A disabled UIButton ignores clicks and shows its disabled colour.
		button.isEnabled = active;
	}

}
