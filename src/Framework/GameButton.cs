/*
 * Turns key presses and touches into repeated OnGameButton messages to a target object. Update
 * polls the keys in keycodeList and routes them through press, which sends OnPress to this object.
 * That is the message NGUI sends for a touch, so both inputs share one path. OnPress sets
 * pressCount to 1 on down and -1 on release. FixedUpdate then advances the count and resends every
 * physics step, so the target can read how long the button has been held. Input is ignored while
 * Core's transition is enabled.
 */
using UnityEngine;

namespace Framework {
[RequireComponent(typeof(UIButton))]
public class GameButton : MonoBehaviour
{
	public GameObject target;
	public KeyCode[] keycodeList;
	/// <summary>
	/// 指が乗っている間カウントする
	/// </summary>
	public int pressCount;
    private UIButton uiButton;
    
	// Use this for initialization
	void Awake()
    {        
        uiButton = GetComponent<UIButton>();
	}

    void Start()
    {
		pressCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if( Core.Instance.Transition.enabled ) {
            return;
        }

		if( uiButton.isEnabled ){
			// Only the first key with a down or up edge this frame is handled; the break keeps a
			// second key from sending a conflicting press.
			foreach (KeyCode kc in keycodeList) {
				if (Input.GetKeyDown (kc)) {
					press (true);
					break;
				} else if (Input.GetKeyUp (kc)) {
					press (false);
					break;
				}
			}
		}
	}

	void FixedUpdate(){
		// While held, the count goes 1, 2, 3 and so on, one step each. After release it goes from
		// -1 to 0 with one last message, then rests at 0 and nothing more is sent.
		if( pressCount != 0 ){
			pressCount++;
			if( target != null ){
				target.SendMessage("OnGameButton",gameObject);
			}
		}
	}
    
    void OnDisable(){
    	// Clearing on disable keeps a hold from resuming when the object is enabled again.
    	pressCount=0;
    }
    
    void OnPress(bool isDown){
		if( isDown ){
			pressCount=1;
		}else{
			// A release only counts after a seen press, so a release after OnDisable or OnDragOut
			// has zeroed the counter leaves it at 0.
			if (pressCount > 0){
				pressCount=-1;
			}
		}
	    
		// タッチでもフィックスアップデートを行うため、
		// ここからも呼び出しを行う
		if( target != null && !Core.Instance.Transition.enabled ){
			target.SendMessage("OnGameButton",gameObject);
		}
	}
    private void OnDragStart()
    {
    }

    private void OnDragEnd()
    {
    }

    private void OnDragOver()
    {
    }

    private void OnDragOut()
    {
        // Dragging off the button cancels the hold: FixedUpdate stops sending, and OnPress ignores
        // the later release.
        pressCount=0;
    }



    public void press(bool isDown){
        if( Core.Instance.Transition.enabled ) {
            return;
        }

        // SendMessage reaches every component on this object with an OnPress method, including
        // this one.
        gameObject.SendMessage("OnPress",isDown);
    }

}
}
