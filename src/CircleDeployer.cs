/*
 * Spreads this object's children evenly on a circle of _radius around its local origin, in name
 * order, starting at the top and going clockwise. It reruns on Awake, on inspector edits and from
 * the context menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleDeployer : MonoBehaviour
{
    [SerializeField] float _radius;
	
	void Awake () {
        Deploy();
	}
	
	void OnValidate () {
        Deploy();
	}

    [ContextMenu("Deploy")]
    void Deploy()
    {
        var children = new List<GameObject>();

        foreach (Transform child in transform)
        {
            children.Add(child.gameObject);
        }

        children.Sort((a, b) => (string.Compare(a.name, b.name)));

        var angle = 360f / children.Count;

        for (var i = 0; i < children.Count; i += 1)
        {
            // The children sit in this object's space, so the circle is centred on its origin.
            var position = Vector3.zero;

            // With four children the step is 90°, giving angles of 90°, 0°, −90° and −180°: top,
            // right, bottom, left.
            var radian = (90f - angle * i) * Mathf.Deg2Rad;

            position.x += _radius * Mathf.Cos(radian);
            position.y += _radius * Mathf.Sin(radian);

            children[i].transform.localPosition = position;
        }
    }
}
