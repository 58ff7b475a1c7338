/*
 * Sizes a frame sprite 20 pixels larger than the given size, and activates the tool object stored
 * by SetObject, which must be called first.
 */
using UnityEngine;

public class ToolOpenScript : MonoBehaviour {

    [SerializeField]
    UISprite sprite;

    private GameObject toolObj;

    public void SetSize(int w,int h){
        sprite.width = w + 20;
        sprite.height = h + 20;
    }

    public void SetObject(GameObject toolObj){
        this.toolObj = toolObj;
    }

    public void OnToolActive(){
        toolObj.SetActive(true);
    }
}
