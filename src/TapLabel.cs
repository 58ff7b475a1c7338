/*
 * Floats a count label from a tap point upward and to the left, fades it near the top, and returns
 * it to the object pool. PopUp sets the text, position and targets. InitSkillLabel, if called just
 * before PopUp, makes that one popup large and yellow. Update moves the label each frame until it
 * passes targetY, and then OnMoveEnd releases it.
 */
using System;
using Framework;
using UnityEngine;

/// <summary>
/// A font size and colour pair that can be edited in the inspector.
/// </summary>
[Serializable]
public class FontParam
{
	public int fontSize;

	public Color color;
}

public class TapLabel : MonoBehaviour
{
	private int direction = 1;

	private const float PERCENT80 = 0.8f;

	private const int GAME_FRAME_RATE = 30;

	private const int DEF_FONT_SIZE = 26;

	private const int SKILL_FONT_SIZE = 80;

	[SerializeField]
	private Transform transformCache;

	[SerializeField]
	private UILabel label_num;

	[SerializeField]
	private AnimatedAlpha animAlpha;

	[SerializeField]
	private FontParam defaultFont;

	[SerializeField]
	private FontParam skillFont;

	public float targetPosY;

	public float targetPosX;

	private float targetY;

	private float targetX;

	private float startY;

	private float startX;

	/// <summary>
	/// Set by InitSkillLabel and consumed by the next PopUp, so skill styling lasts for only one
	/// popup of a pooled object.
	/// </summary>
	private bool isSkill;

	public float speed = 1f;

	private void Awake()
	{
		isSkill = false;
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
			transformCache.SetLocalPositionY(transformCache.localPosition.y + Time.deltaTime * GAME_FRAME_RATE * speed);
			// The sideways step shrinks as x nears targetX, giving an ease-out curve. If
			// targetPosX is 0, targetX equals startX and the step divides by zero.
			transformCache.SetLocalPositionX(transformCache.localPosition.x + Time.deltaTime * GAME_FRAME_RATE * speed * (1f - (transformCache.localPosition.x - startX) / (targetX - startX)) * direction);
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

	public void PopUp(float local_x, float local_y, decimal num, decimal baseCost)
	{
		// Shows num divided by baseCost, so num 500 with baseCost 100 gives 5. A baseCost of 0
		// throws DivideByZeroException.
		label_num.text = "+" + Core.Instance.App.UnitChange(num / baseCost, true) + "個";
		transformCache.localPosition = new Vector3(local_x, local_y);
		// direction is always -1 after PopUp, so the label always drifts left.
		direction = -1;
		animAlpha.alpha = 1f;
		startY = local_y;
		targetY = local_y + targetPosY;
		startX = local_x;
		// With local_x 100 and targetPosX 50, targetX is 50. The sideways step factor is then 1 at
		// x 100 and 0.5 at x 75.
		targetX = local_x + targetPosX * direction;
		// A pooled label reused without InitSkillLabel returns here to the 26-point white default.
		if (!isSkill)
		{
			label_num.fontSize = DEF_FONT_SIZE;
			label_num.color = Color.white;
		}
		isSkill = false;
	}

	public void InitSkillLabel()
	{
		label_num.fontSize = SKILL_FONT_SIZE;
		label_num.color = new Color(1f, 1f, 0f);
		isSkill = true;
	}

	public void OnMoveEnd()
	{
		animAlpha.alpha = 0f;
		ObjectPool.Instance.ReleaseGameObject(base.gameObject);
	}
}
