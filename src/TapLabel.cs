using System;
using Framework;
using UnityEngine;

[Serializable]
public class FontParam
{
	public int fontSize;

	public Color color;
}

/// <summary>
/// A pooled count label that drifts up and sideways, fades, and releases itself.
/// </summary>
public class TapLabel : MonoBehaviour
{
	private int vec = 1;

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

	private float tempY;

	private float tempX;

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
			transformCache.SetLocalPositionY(transformCache.localPosition.y + Time.deltaTime * 30f * speed);
			// The sideways step shrinks as x nears targetX, giving an ease-out curve. If
			// targetPosX is 0, targetX equals tempX and the step divides by zero.
			transformCache.SetLocalPositionX(transformCache.localPosition.x + Time.deltaTime * 30f * speed * (1f - (transformCache.localPosition.x - tempX) / (targetX - tempX)) * (float)vec);
			if (tempY + targetPosY * 0.8f < transformCache.localPosition.y)
			{
				animAlpha.alpha = 1f - (transformCache.localPosition.y - (tempY + targetPosY * 0.8f)) / (targetY - (tempY + targetPosY * 0.8f));
			}
		}
		else
		{
			OnMoveEnd();
		}
	}

	public void PopUp(float local_x, float local_y, decimal num, decimal baseCost)
	{
		// Shows num divided by baseCost as a count. A baseCost of 0 throws DivideByZeroException.
		label_num.text = "+" + Core.Instance.App.UnitChange(num / baseCost, true) + "個";
		transformCache.localPosition = new Vector3(local_x, local_y);
		// vec is always -1 after PopUp, so the label always drifts left.
		vec = -1;
		animAlpha.alpha = 1f;
		tempY = local_y;
		targetY = local_y + targetPosY;
		tempX = local_x;
		targetX = local_x + targetPosX * (float)vec;
		// InitSkillLabel must run before PopUp to keep the skill style. isSkill is then cleared,
		// so the next reuse from the pool reverts to the default style.
		if (!isSkill)
		{
			label_num.fontSize = 26;
			label_num.color = Color.white;
		}
		isSkill = false;
	}

	public void InitSkillLabel()
	{
		label_num.fontSize = 80;
		label_num.color = new Color(1f, 1f, 0f);
		isSkill = true;
	}

	public void OnMoveEnd()
	{
		animAlpha.alpha = 0f;
		ObjectPool.Instance.ReleaseGameObject(base.gameObject);
	}
}
