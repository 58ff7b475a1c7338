/*
 * Keeps a button's caption in step with the parent UIButton's state; the caption is a UILabel or a
 * numbered UISprite on this object. Awake records the state, the original colors and the sprite
 * base name, and applies them once. On each frame where the state has changed, Update tints the
 * caption by the amount the button's sprite has moved from its default color. It also moves the
 * caption to newPos while pressed and to initPos otherwise, and for sprites it swaps the two-digit
 * number. ChangeLabel replaces the base name at run time.
 */
using UnityEngine;

public class ButtonLabelCtrl : MonoBehaviour {

	private const int STRING_CUT_NUM = 2;

	public GameObject parentButtonObj;
	public Vector3 newPos;
	public Vector3 initPos;
	public int normalSpriteNum;
	public int hoverSpriteNum;
	public int pressedSpriteNum;
    public int disabledSpriteNum = 1;
	public bool isNotChangeSprite;

	/// <summary>
	/// Sprite name minus its last two characters: "label01" becomes "label", and formatting with
	/// "{0}{1:00}" and 3 rebuilds "label03".
	/// </summary>
	private string filename;

	private Transform _cacheTransfrom;
	/// <summary>
	/// Lazy lookup: GetComponent runs on first use and the result is reused after that; the
	/// properties below follow the same pattern.
	/// </summary>
	private Transform cacheTransform
	{
		get
		{
			if(_cacheTransfrom == null)
			{
				_cacheTransfrom = GetComponent<Transform>();
			}
			return _cacheTransfrom;
		}
	}
	
	private UISprite _labelSprite;
	private UISprite labelSprite
	{
		get
		{
			if(_labelSprite == null)
			{
				_labelSprite = GetComponent<UISprite>();
			}
			return _labelSprite;
		}
	}
	
	private UILabel _label;
	private UILabel label
	{
		get
		{
			if(_label == null)
			{
				_label = GetComponent<UILabel>();
			}
			return _label;
		}
	}
	
	private UIButton _parentButton;
	private UIButton parentButton
	{
		get
		{
			if(_parentButton == null)
			{
				// parentButtonObj must be assigned before Awake, because Awake reads the button
				// state straight away.
				_parentButton = parentButtonObj.GetComponent<UIButton>();
			}
			return _parentButton;
		}
	}
	
	private UISprite _parentButtonSprite;
	private UISprite parentButtonSprite
	{
		get
		{
			if(_parentButtonSprite == null)
			{
				_parentButtonSprite = parentButtonObj.GetComponent<UISprite>();
			}
			return _parentButtonSprite;
		}
	}
	
	private UITexture _parentButtonTex;
	private UITexture parentButtonTex
	{
		get
		{
			if(_parentButtonTex == null)
			{
				_parentButtonTex = parentButtonObj.GetComponent<UITexture>();
			}
			return _parentButtonTex;
		}
	}
	
	/// <summary>
	/// State the caption was last synced to; Update does work only on frames where the button's
	/// state differs from it.
	/// </summary>
	private UIButtonColor.State lastButtonState;
	
	private Color labelColor;
	private Color labelEffectColor;
	
	void Awake()
	{
		lastButtonState = parentButton.state;

		if(labelSprite )
		{
			// Needs a sprite name of at least two characters, otherwise Remove throws.
			filename = labelSprite.spriteName.Remove(labelSprite.spriteName.Length - 2);//数字２つ分
			
			SwitchLabelSprite();
		}

		if(label)
		{
			labelColor = label.color;
			
			if(label.effectStyle != UILabel.Effect.None){
				labelEffectColor = label.effectColor;
			}
			
			SwitchLabel();
		}
	}
	
	void Start () {
	}
	
	void Update () {
	
		if(label != null && lastButtonState != parentButton.state){
			// Example: a white default color and a sprite now at (0.8,0.8,0.8,1) differ by 0.2 per
			// channel, so the caption darkens by 0.2 with alpha unchanged.
			label.color = labelColor - (parentButton.defaultColor - parentButtonSprite.color);
			
			if(label.effectStyle != UILabel.Effect.None){
				label.effectColor = labelEffectColor - (parentButton.defaultColor - parentButtonSprite.color);
			}
			
			SwitchLabel();
			
			// Because the state is recorded here, an object with both a label and a sprite finds
			// no change in the sprite branch below during this frame.
			lastButtonState = parentButton.state;
		}
		
		if(labelSprite != null && lastButtonState != parentButton.state){
			labelSprite.color = parentButtonSprite.color;
			
			// With isNotChangeSprite set, only the color follows the button and the recorded state
			// stays old, so this color copy repeats on every frame while the states differ.
			if(!isNotChangeSprite){
				SwitchLabelSprite();
				
				lastButtonState = parentButton.state;
			}
		}
	
	}
	
	public void ChangeLabel(string _filename)
	{
        // Takes a full sprite name and drops its two-digit suffix; unlike SwitchLabelSprite, it
        // leaves the position alone.
        filename = _filename.Remove(_filename.Length - 2);//数字２つ分

        switch (parentButton.state)
        {
            case UIButtonColor.State.Normal:
                {
                    labelSprite.spriteName = string.Format("{0}{1:00}", filename, normalSpriteNum);
                }
                break;
            case UIButtonColor.State.Hover:
                {
                    labelSprite.spriteName = string.Format("{0}{1:00}", filename, hoverSpriteNum);
                }
                break;
            case UIButtonColor.State.Pressed:
                {
                    labelSprite.spriteName = string.Format("{0}{1:00}", filename, pressedSpriteNum);
                }
                break;
            case UIButtonColor.State.Disabled:
                {
                    labelSprite.spriteName = string.Format("{0}{1:00}", filename, disabledSpriteNum);
                }
                break;
        }

        labelSprite.MakePixelPerfect();
    }

	public void SwitchLabel()
	{
		switch (parentButton.state)
		{
		case UIButtonColor.State.Normal:
            {
                cacheTransform.SetLocalPosition(initPos.x, initPos.y);
            }
			break;
		case UIButtonColor.State.Hover:
            {
                cacheTransform.SetLocalPosition(initPos.x, initPos.y);
            }
			break;
		case UIButtonColor.State.Pressed:
            {
                cacheTransform.SetLocalPosition(newPos.x, newPos.y);
            }
			break;
        case UIButtonColor.State.Disabled:
            {
                cacheTransform.SetLocalPosition(initPos.x, initPos.y);
            }
            break;
		}
	}
	
	public void SwitchLabelSprite()
	{
		switch (parentButton.state)
		{
		case UIButtonColor.State.Normal:
		{
			labelSprite.spriteName = string.Format("{0}{1:00}", filename, normalSpriteNum);
			cacheTransform.SetLocalPosition(initPos.x, initPos.y);
		}
			break;
		case UIButtonColor.State.Hover:
		{
			labelSprite.spriteName = string.Format("{0}{1:00}", filename, hoverSpriteNum);
			cacheTransform.SetLocalPosition(initPos.x, initPos.y);
		}
			break;
		case UIButtonColor.State.Pressed:
		{
			labelSprite.spriteName = string.Format("{0}{1:00}", filename, pressedSpriteNum);
			cacheTransform.SetLocalPosition(newPos.x, newPos.y);
		}
			break;
        case UIButtonColor.State.Disabled:
            {
                labelSprite.spriteName = string.Format("{0}{1:00}", filename, disabledSpriteNum);
                cacheTransform.SetLocalPosition(initPos.x, initPos.y);
            }
            break;
		}

		// Resizes the sprite to the new sprite's native pixel size.
		labelSprite.MakePixelPerfect();
	}
}
