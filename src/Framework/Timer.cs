/*
 * Counts interval seconds down and, each time it runs out, sends OnTimer with itself to notify's
 * GameObject, then restarts from interval.
 */
using UnityEngine;

namespace Framework {

	public class Timer : MonoBehaviour {
		
		public Component notify;
		public float interval;
		
		private float time;
		
		private void Start() {
			time = this.interval;
		}
		
		private void Update() {
			time -= Time.deltaTime;
			if (time <= 0) {
				if (this.notify != null) {
					this.notify.SendMessage("OnTimer", this);
				}
				time = this.interval;
			}
		}
	}
}
