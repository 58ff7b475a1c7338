/*
 * Animation event handlers for the fever animation. They switch the two particle objects on and
 * off, and when the animation ends they disable this object and its Animation. onStartAnimEnd is
 * run only if one is assigned.
 */
using UnityEngine;

public class FeverAnimScript : MonoBehaviour
{
    public GameObject particle_00;
    public GameObject particle_01;
    private Animation anim;
    public EventDelegate onStartAnimEnd;

    /// <summary>
    /// Fetches the Animation component on first use and caches it in anim.
    /// </summary>
    Animation animation
    {
        get
        {
            if (null == anim) anim = this.GetComponent<Animation>();
            return anim;
        }
    }

    public void OnParticle00()
    {
        particle_00.SetActive(true);
    }

    public void OnParticle01()
    {
        particle_01.SetActive(true);
    }

    public void OnAnimeEnd()
    {
        particle_00.SetActive(false);
        particle_01.SetActive(false);
    }

    public void OnAnimEndDisable()
    {
        gameObject.SetActive(false);
        // The object is deactivated first and the component disabled afterwards, through the
        // cached property.
        animation.enabled = false;
    }

    public void OnStartAnimEnd()
    {
        if (onStartAnimEnd != null)
        {
            onStartAnimEnd.Execute();
        }
    }

}
