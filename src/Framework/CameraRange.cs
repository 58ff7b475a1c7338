/*
 * Component with no members of its own, so attaching it adds nothing beyond MonoBehaviour.
 */
using UnityEngine;

namespace Framework {
	public class CameraRange : MonoBehaviour {
	}
}
