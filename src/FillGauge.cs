/*
 * Drives a fill-type gauge: SetGauge sets the front sprite's fill amount, using 1 − value when
 * inverted, and ChangeSprite swaps the front sprite only when the name differs from the last one
 * set.
 */
using UnityEngine;

public class FillGauge : MonoBehaviour 
{

	[SerializeField]
	private UISprite back;

	[SerializeField]
	private UISprite front;

	string currentSpriteName;

	public void SetGauge(float value,bool invert = false)
	{
		if(invert){
			front.fillAmount = 1-value;
		}else{
			front.fillAmount = value;
		}
	}

	public void ChangeSprite(string sprite_name)
	{
		if(!string.Equals(currentSpriteName,sprite_name))
		{
			front.spriteName = sprite_name;
			front.MakePixelPerfect();
			currentSpriteName = sprite_name;
		}
	}
}
