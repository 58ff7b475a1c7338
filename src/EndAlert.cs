/*
 * Animation-event handlers that disable this object's Animation, one also deactivating the object.
 */
using UnityEngine;

public class EndAlert : MonoBehaviour
{
	public void OnAlertEnd()
	{
		GetComponent<Animation>().enabled = false;
		gameObject.SetActive(false);
	}
	public void EndIconAnim()
	{
		GetComponent<Animation>().enabled = false;
	}
}
