using UnityEngine;

public class CookingToolAnimCtrl : MonoBehaviour
{
	private int id;

	public Animation anim;
	public string animName;

	/// <summary>
	/// First play comes 3 seconds after Init, then every 5 seconds.
	/// </summary>
	float timer = 3;

	// Use this for initialization
	void Start()
	{
	}

	public void Init(int id)
	{
		this.id = id + 1;
		timer = 3;
	}
	// Update is called once per frame
	void Update()
	{
		timer -= Time.deltaTime;
		if (timer < 0)
		{
			if(anim != null)
			{
				anim.PlayQueued(animName, QueueMode.PlayNow);
			}
			// Adding rather than resetting keeps the overshoot, so the interval does not drift.
			timer += 5;
		}
	}
}
