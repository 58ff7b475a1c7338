/*
 * Destroys its own game object when OnFinish is called.
 */
using UnityEngine;

public class LevelLabel : MonoBehaviour
{
	public void OnFinish()
	{
		Object.Destroy(base.gameObject);
	}
}
