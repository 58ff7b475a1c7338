/*
 * Scales a sprite's width in proportion to v out of max, treating the sprite's starting width as
 * full.
 */
using UnityEngine;

public class UIGauge : MonoBehaviour {

	public UISprite target;
	public float v;
	public float max;

    private float defaultWidth;
    
	// Use this for initialization
	void Start () {
	    defaultWidth = 1;        
        if( target == null ){
			target = gameObject.GetComponent<UISprite>();
			if( target == null ){
			}
        }
        if( target != null ){
            defaultWidth = target.width;
        }
	}

	// Update is called once per frame
	void Update () {

		// Rounds up: with a starting width of 200 and max 100, v 25 gives 50 and v 0.1 gives 1.
		target.width = Mathf.CeilToInt( defaultWidth/max*v );
	}

}
