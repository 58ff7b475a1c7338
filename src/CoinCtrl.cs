/*
 * Moves a pooled coin along a quadratic Bezier curve from a start point, past a control point, to
 * an end point, then pays out its amount and hands itself back to the object pool. Init must run
 * before each flight. FixedUpdate then advances the counter until it reaches 1, plays the drop
 * sound, adds the money and releases the object.
 */
using UnityEngine;
using System;


public class CoinCtrl : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private Vector3 controler;

	private float counter;
	private float speed;

	private Transform transformCache;
	private bool isMove;
	private bool isCollect;
	private decimal money;

	private GameObject labelParent;

	public GameObject popLabel;

	public void SetLocalPos(Vector3 local)
	{
		transformCache.SetLocalPosition(local.x, local.y);
	}

	void Awake()
	{
		transformCache = this.GetComponent<Transform>();
	}

	// Use this for initialization
	void Start()
	{

	}

	/// <summary>
	/// Resets flight state so a pooled coin can be reused. labelParent keeps the first value it was
	/// ever given, because later calls only fill it while it is null.
	/// </summary>
	public void Init(decimal money,GameObject labelParent, Vector3 from, Vector3 to, Vector3 controler)
	{
		this.money = money;
		isMove = false;
		isCollect = false;

		if (transformCache == null)
		{
			// Covers an Init call that comes before Awake has cached the Transform.
			transformCache = this.GetComponent<Transform>();
		}

		if (this.labelParent == null)
		{
			this.labelParent = labelParent;
		}

		this.from = from;
		this.to = to;
		this.controler = controler;

		counter = 0;
		transformCache.SetLocalPosition(this.from.x, this.from.y);
		// Range is 1.0 to 1.5, so a flight lasts between about 1 and 0.67 seconds.
		speed = UnityEngine.Random.Range(1.0f, 1.5f);
	}

	// Update is called once per frame
	void Update()
	{
	}


	public void FixedUpdate()
	{
		//フィーバー中は獲得しない。
		if (LocalData.I.nowState == GameManager.STATE.FEVER)
		{
			return;
		}

		if (counter < 1.0f)
		{
			counter += Time.deltaTime * speed;

			Vector3 pos = CulcCurve(counter, from, controler, to);
			transformCache.SetLocalPosition(pos.x, pos.y);
		}
		else
		{
			SoundCtrl.PlaySe(MST_SOUND_DATA.ROW.DropMoney_Se);

			Framework.Core.Instance.App.userData.AddMoney(money);
			Framework.ObjectPool.Instance.ReleaseGameObject(this.gameObject);

		}

	}

	/// <summary>
	/// Quadratic Bezier. With t=0.5, from (0,0), control (0,2) and to (2,0), x = 0.25·2 = 0.5 and y
	/// = 2·0.5·0.5·2 = 1, so the result is (0.5,1).
	/// </summary>
	public Vector3 CulcCurve(float time, Vector3 from, Vector3 control, Vector3 to)
	{
		float oneMinusT = (1f - time);
		float x = time * time * to.x + 2f * time * oneMinusT * control.x + oneMinusT * oneMinusT * from.x;
		float y = time * time * to.y + 2f * time * oneMinusT * control.y + oneMinusT * oneMinusT * from.y;

		return new Vector3(x, y);
	}
}
