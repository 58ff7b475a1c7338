/*
 * Tweens the object's local scale linearly from one vector to another over a duration, then
 * optionally sends a message to a receiver and switches itself off; SetParam resets the timer and
 * restarts it from the given start scale.
 */
using UnityEngine;

public class ChageScale : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration;
	public float delay;
	public bool isEnable;
	public float durationTimer { get; private set; }

	public GameObject eventReceiver = null;
	public string callWhenFinished = "";

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (isEnable)
		{
			// Progress is elapsed time over duration: with duration 0.5, after 0.2 s it is 0.4, so
			// the scale is 40% of the way from from to to.
			durationTimer += Time.deltaTime;
			float progress = durationTimer / duration;
			transform.localScale = Vector3.Lerp(from, to, progress);

			// Ends once the ratio reaches 1; with duration 0 the ratio is infinite, which Lerp
			// clamps.
			if (progress >= 1f)
			{
				if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				{
					eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
				}
				isEnable = false;

				// Disabling the component stops Update entirely until SetParam enables it again.
				enabled = false;
			}
		}
	}

	public void SetParam(Vector3 _from, Vector3 _to, float _duration, float _delay, GameObject receiver = null, string onFinish = "")
	{
		enabled = true;
		transform.localScale = _from;
		from = _from;
		to = _to;
		duration = _duration;
		delay = _delay;
		durationTimer = 0;
		isEnable = true;
		eventReceiver = receiver;
		callWhenFinished = onFinish;
	}

	public void SetParam(float _to, float _duration, float _delay, GameObject receiver = null, string onFinish = "")
	{
		// Starts from the current scale; the two-argument Vector3 constructor sets z to 0, so only
		// x and y reach _to.
		SetParam(transform.localScale, new Vector3(_to, _to), _duration, _delay, receiver, onFinish);
	}
}
