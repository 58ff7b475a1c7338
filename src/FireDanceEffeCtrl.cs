/*
 * Lets animation events show and hide this effect. OnActive turns on the object and then its
 * Animation, and OnEnd turns them off in reverse order.
 */
using UnityEngine;

public class FireDanceEffeCtrl : MonoBehaviour {

    private Animation anim;

	void Awake () {
        anim = GetComponent<Animation>();
	}

    /// <summary>
    /// アクティブ化
    /// AnimationでEvent使用のため
    /// </summary>
    public void OnActive()
    {
        gameObject.SetActive(true);
        anim.enabled = true;
    }

    /// <summary>
    /// アニメーション終了
    /// </summary>
    public void OnEnd()
    {
        anim.enabled = false;
        gameObject.SetActive(false);
    }
}
