/*
 * Stores the start position as the shown spot, pushes the object two screen sizes off in dir, and
 * tweens x and y between the two spots over time seconds with iTween. The screen size is added in
 * local units while both spots are read in world space.
 */
using UnityEngine;

namespace Framework {
	public class UiSlideIn : MonoBehaviour {
		public enum Dir{
			Up,Down,Left,Right
		}
		public Dir dir;
		public float time = 1.0f;

		private Vector3 inPos;
		private Vector3 outPos;

		// Use this for initialization
		void Start () {
			inPos = transform.position;
			switch( dir ){
			case Dir.Up:
				transform.localPosition += Vector3.up * Screen.height * 2;
				break;
			case Dir.Down:
				transform.localPosition += Vector3.up * -Screen.height * 2;
				break;
			case Dir.Left:
				transform.localPosition += Vector3.left * Screen.width * 2;
				break;
			case Dir.Right:
				transform.localPosition += Vector3.left * -Screen.width * 2;
				break;
			}
			outPos = transform.position;
		}
		
		// Update is called once per frame
		void Update () {
	
		}
		public void SlideIn(){
			iTween.MoveTo(this.gameObject,iTween.Hash("x",inPos.x,"y",inPos.y, "time",time, "easetype",iTween.EaseType.easeInOutQuad));
		}
		public void SlideOut(){
			iTween.MoveTo(this.gameObject,iTween.Hash("x",outPos.x,"y",outPos.y, "time",time, "easetype",iTween.EaseType.easeInOutQuad));
		}
	}
}
