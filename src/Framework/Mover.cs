/*
 * Moves its GameObject every frame by Speed in parent-local space; AimAt and Shoot only set Speed,
 * which keeps applying until changed. Speed is a per-frame step, not scaled by Time.deltaTime, so
 * motion follows frame rate.
 */
using UnityEngine;

namespace Framework {

	/// <summary>
	/// 移動スクリプト
	/// </summary>
	public class Mover : MonoBehaviour {
		
		#region protected member

		/// <summary>
		/// 移動速度
		/// </summary>
		[SerializeField]
		private Vector3 _speed;

		#endregion
		
		#region public accessor
		
		/// <summary>
		/// 移動速度
		/// </summary>
		public Vector3 Speed {
			get {
				return _speed;
			}
			set {
				_speed = value;
			}
		}

		#endregion
		
		#region public member
		
		public void AimAt(Vector2 target, float speed) {
			Vector2 pos = (Vector2)this.transform.localPosition;
			Vector2 direction = (target - pos).normalized;
			this.Speed = (Vector3)(direction * speed);
		}

		public void Shoot(float angle, float speed) {
			float radian = angle * Mathf.Deg2Rad;
			// Angle 0 points along +y and 90 along +x, because sine feeds x and cosine feeds y.
			Vector2 direction = (new Vector2(Mathf.Sin(radian), Mathf.Cos(radian))).normalized;
			this.Speed = (Vector3)(direction * speed);
		}
		
		#endregion
		
		#region public virtual

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			transform.localPosition = transform.localPosition + Speed;
		}
		
		#endregion
	}
}
