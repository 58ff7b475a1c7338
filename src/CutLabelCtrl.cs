/*
 * Takes a cutLabel instance from the object pool, passing this object, and has it reset its fade
 * and pick a new position.
 */
using Framework;
using UnityEngine;

public class CutLabelCtrl : MonoBehaviour
{
	public GameObject cutLabel;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnLabelCreat()
	{
		var label = ObjectPool.Instance.GetGameObject(base.gameObject, cutLabel);
		label.GetComponent<CutLabel>().Init();
	}
}
