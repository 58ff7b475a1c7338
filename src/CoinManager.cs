/*
 * Spawns money particle effects under a UI parent and removes coin objects from the scene.
 */
using Framework;
using UnityEngine;

public class CoinManager : MonoBehaviour
{
	public GameObject particlePopParent;
	public MoneyParticleScript moneyParticle;
    public Transform      labelParent;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// CookingToolが同じところから発生させたいのでParentを追加。
	/// </summary>
	public void CreateMoneyParticle(decimal money, Vector3 popPos, GameObject parent = null)
	{
		// Without an explicit parent the shared particlePopParent is used; callers pass their own
		// parent to spawn from their own position.
		if (parent == null) {
			parent = particlePopParent;
		}

		MoneyParticleScript particle = NGUITools.AddChild(parent, moneyParticle.gameObject).GetComponent<MoneyParticleScript> ();
		particle.transform.localEulerAngles = new Vector3 (-90, 0, 0);
		particle.SetMaterial (money);
        particle.labelParent = labelParent;
		particle.OnActive();
		// A zero popPos keeps the position given at instantiation, so the exact origin cannot be
		// asked for.
		if (popPos != Vector3.zero) {
			particle.transform.localPosition = popPos;
		}
	}

	public void Reset()
	{
		// Only active objects tagged "coin" are found, and they are destroyed rather than returned
		// to the pool.
		GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
		foreach(GameObject coin in coins)
		{
			Destroy(coin);
		}
	}
}
