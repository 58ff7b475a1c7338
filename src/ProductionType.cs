/*
 * Holds which ALERT this object represents, set in the inspector.
 */
using UnityEngine;

public class ProductionType : MonoBehaviour
{
	public ProductionManager.ALERT alert;
}
