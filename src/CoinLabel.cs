/*
 * Floats a "+amount" label up from a given point and fades it out near the top. PopUp sets the
 * text, start position and target height, then activates the object. Update raises it each frame
 * until it passes the target, and then OnMoveEnd hides and destroys it.
 */
using Framework;
using UnityEngine;

public class CoinLabel : MonoBehaviour
{
	private const float PERCENT80 = 0.8f;

	private const int GAME_FRAME_RATE = 30;

	[SerializeField]
	private Transform transformCache;

	[SerializeField]
	private UILabel label_num;

	[SerializeField]
	private AnimatedAlpha animAlpha;

	public float targetPosY;

	private float targetY;

	private float startY;

	public float speed = 1f;

	/// <summary>
	/// Any reference left unassigned in the inspector falls back to this object's own transform or
	/// component.
	/// </summary>
	private void Awake()
	{
		if (!transformCache)
		{
			transformCache = base.gameObject.transform;
		}
		if (!label_num)
		{
			label_num = GetComponent<UILabel>();
		}
		if (!animAlpha)
		{
			animAlpha = GetComponent<AnimatedAlpha>();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (transformCache.localPosition.y <= targetY)
		{
			// The label rises 30 * speed units per second, whatever the frame rate.
			transformCache.SetLocalPositionY(transformCache.localPosition.y + Time.deltaTime * GAME_FRAME_RATE * speed);
			// Fading starts after 80% of the rise. With startY 0 and targetPosY 100 it begins at y
			// 80, and at y 90 alpha is 1 - 10/20 = 0.5.
			if (startY + targetPosY * PERCENT80 < transformCache.localPosition.y)
			{
				animAlpha.alpha = 1f - (transformCache.localPosition.y - (startY + targetPosY * PERCENT80)) / (targetY - (startY + targetPosY * PERCENT80));
			}
		}
		else
		{
			OnMoveEnd();
		}
	}

	public void PopUp(float local_x, float local_y, decimal num)
	{
		label_num.text = "+" + Core.Instance.App.UnitChange(num, true);
		transformCache.localPosition = new Vector3(local_x, local_y);
		animAlpha.alpha = 1f;
		startY = local_y;
		targetY = local_y + targetPosY;
		base.gameObject.SetActive(true);
	}

	public void OnMoveEnd()
	{
		animAlpha.alpha = 0f;
		Object.Destroy(base.gameObject);
	}
}
