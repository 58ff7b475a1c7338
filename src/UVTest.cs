/*
 * Grows a UISprite each frame by speed pixels in both dimensions, starting from 640 x 1136, and
 * snaps it back once the total growth reaches the sprite's original width.
 */
using UnityEngine;

public class UVTest : MonoBehaviour
{
	private UISprite sprite;
	private int counter;

	public int speed;
	private int end;
	
	void Awake()
	{
		sprite = GetComponent<UISprite>();
	}
	// Use this for initialization
	void Start ()
	{
		// The original width is read before it is overwritten; with width 300 and speed 3, the
		// reset comes every 100 frames.
		end = sprite.width;
		sprite.width = 640;
		sprite.height = 1136;
		counter = 0;
		// Overrides any inspector value with 3.
		speed = 3;
	}
	
	void Update()
	{
		sprite.width += speed;
		sprite.height += speed;
		counter += speed;

		if( counter >= end )
		{
			sprite.width = 640;
			sprite.height = 1136;
			counter = 0;
		}
	}
}
