using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace Framework{
	using UnityEngine;
	
	/// <summary>
	/// アプリケーション コンフィグ
	/// </summary>
	public class AppSettings : ScriptableObject
	{
		/// <summary>
		/// 初期シーン名.
		/// </summary>
		public string firstSceneName;

		/// <summary>
		/// デバッグシーン名.
		/// </summary>
		public string debugSceneName;

		/// <summary>
		/// ローディングシーンを持つ場合は入力.
		/// </summary>
		public string loadingSceneName;

		/// <summary>
		/// 表示FPS.
		/// </summary>
		public int fps = 30;

		/// <summary>
		/// アスペクト比.
		/// </summary>
		public Vector2 aspect = new Vector2(16, 9);
	}
}
