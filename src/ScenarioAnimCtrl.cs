/*
 * Queues a named animation clip to play after the current one finishes, fetching the Animation
 * component lazily on first use.
 */
using UnityEngine;

public class ScenarioAnimCtrl : MonoBehaviour
{
	// Animation応用部分
    Animation anim = null;
    private Animation animation
    {
        get
        {
            if (anim == null)
                anim = GetComponent<Animation>();

            return anim;
        }
    }

    public void OnPlayNextAnim(string next)
    {
        animation.PlayQueued(next);
    }
}
