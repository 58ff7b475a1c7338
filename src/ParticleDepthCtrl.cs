/*
 * On Start, gives the renderer its own copy of its material with render queue set to renderQueue +
 * depth. With the default 3000 and depth 5 that is 3005. The copy is destroyed along with the
 * component.
 */
using UnityEngine;

public class ParticleDepthCtrl : MonoBehaviour {

	public int depth;

	private Material mMat;
	public int renderQueue = 3000;
	// Use this for initialization
	void Start () {
		Renderer renderer = GetComponent<Renderer>();
		if (renderer == null){
			ParticleSystem particle = GetComponent<ParticleSystem>();
			if (particle != null)
				renderer=particle.GetComponent<Renderer>();
		}
		if (renderer != null)
		{
			mMat = new Material(renderer.sharedMaterial);   
			mMat.renderQueue = renderQueue + depth;
			renderer.material = mMat;
		}
	}

	void OnDestroy()
	{
		if (mMat != null)
		{
			Destroy(mMat);
		}
	}
}
