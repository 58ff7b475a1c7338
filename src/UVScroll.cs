/*
 * Scrolls the UITexture's UV diagonally at speed units per second. The offset wraps after passing
 * 1. At 0.5 one cycle takes about 2 seconds.
 */
using UnityEngine;

public class UVScroll : MonoBehaviour {

    public float speed = 0.5f;
    private UITexture texture;
    private float offset;

	void Awake () {
        texture = GetComponent<UITexture>();
	}
	
	void Update () {
        offset += Time.deltaTime * speed;
        texture.uvRect = new Rect(offset,-offset,1.0f,1.0f);

        if(offset > 1.0f){
            offset -= 1;
        }
	}
}
