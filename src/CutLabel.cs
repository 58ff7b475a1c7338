/*
 * Shows a pooled label at a random spot, keeps it opaque for part of lifeTime and fades it over
 * the rest, then returns it to the object pool.
 */
using Framework;
using UnityEngine;

public class CutLabel : MonoBehaviour
{
	private float timeCount;

	public float lifeTime;

	/// <summary>
	/// Percentage of lifeTime spent fully opaque before the fade begins.
	/// </summary>
	[Range(0f, 100f)]
	public int alpha;

	public AnimatedAlpha animAlpha;

	public Transform transformCache;

	private void Start()
	{
	}

	public void Init()
	{
		animAlpha.alpha = 1f;
		timeCount = 0f;
		// The angle is in radians within ±1, so cos stays above about 0.54. The label therefore
		// always lands above the origin, shifted left or right by sin.
		var angle = Random.Range(-1f, 1f);
		var sin = Mathf.Sin(angle);
		var cos = Mathf.Cos(angle);
		transformCache.localPosition = new Vector3(sin * Random.Range(140, 240), cos * Random.Range(180, 300));
	}

	private void Update()
	{
		if (timeCount < lifeTime)
		{
			timeCount += Time.deltaTime;
			// With lifeTime 2 and alpha 50 the fade starts at 1 s, and at 1.5 s alpha is 1 - 0.5/1
			// = 0.5.
			if (timeCount > lifeTime * (alpha * 0.01f))
			{
				animAlpha.alpha = 1f - (timeCount - lifeTime * (alpha * 0.01f)) / (lifeTime - lifeTime * (alpha * 0.01f));
			}
		}
		else
		{
			ObjectPool.Instance.ReleaseGameObject(base.gameObject);
		}
	}
}
