/*
 * Debug overlay showing frame rate, managed memory and Unity profiler figures in the left 30% of
 * the screen. Update keeps a once-per-second frame count. OnGUI first samples memory and GC data
 * into three dictionaries and then draws them, so sampling runs on every GUI event. Buttons toggle
 * the panel and its profiler and GC sections. Start must run before OnGUI because it creates the
 * dictionaries, and drawing needs Core.Instance to supply a skin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Framework{
	[ExecuteInEditMode]
	public class ProfileStats : MonoBehaviour {

		public const int SIZE_KB = 1024;
		public const int SIZE_MB  = 1024 *1024; 

		//profile variables
		
	    public bool m_IsShow = false;
		public bool m_IsShowProf = false;
		public bool m_IsShowGC = false;
	
	    private long m_UsedMemSize;
	    private long m_MaxUsedMemSize;

		private float m_LastCollectTime;
		private float m_LastCollectNum;
		private float m_CollectDeltaTime;
		private float m_LastCollectDeltaTime;
		private long m_AllocRate;
		private long m_LastAllocMemSize;
		/// <summary>
		/// Starts far in the past so the first profile call computes an allocation rate at once.
		/// </summary>
		private float m_LastAllocSet = -9999;

		private float m_FpsTimeCount;
		private float m_FrameCount;
		private float m_Fps;

		private Dictionary<string, float> m_SysStats;
		private Dictionary<string, float> m_ProfStats;
		private Dictionary<string, string> m_GCStats;

		// Initialization
		void Start(){
			
			m_SysStats = new Dictionary<string, float>();
			m_ProfStats = new Dictionary<string, float>();
			m_GCStats = new Dictionary<string, string>();
	
			m_FpsTimeCount = 0;
			m_FrameCount = 0;
		}
	
		// Main
		void Update () {
			//simple FPS
			m_FrameCount ++;
			m_FpsTimeCount += Time.deltaTime;
			// Once a full second has built up, the frames counted become the FPS and one second is
			// subtracted, keeping the remainder; e.g. 61 frames over 1.02 s give 61 and carry 0.02
			// s.
			if(m_FpsTimeCount >= 1){
				m_Fps = m_FrameCount;
				m_FrameCount = 0;
				m_FpsTimeCount -= 1;
			}
		}
	
		// display Info.
		void OnGUI(){

			profileStats();

			drawStats();


		}

		/// <summary>
		/// profile
		/// </summary>
		private void profileStats(){
			int collectNum = System.GC.CollectionCount(0);

			// A change in the generation-0 collection count marks a new collection; the time since
			// the previous one and that frame's delta are recorded.
			if (m_LastCollectNum != collectNum){

				m_LastCollectNum = collectNum;
				m_CollectDeltaTime = Time.realtimeSinceStartup - m_LastCollectTime;
				m_LastCollectTime = Time.realtimeSinceStartup;
				m_LastCollectDeltaTime = Time.deltaTime;

			}

			m_UsedMemSize = System.GC.GetTotalMemory(false);
			if(m_UsedMemSize > m_MaxUsedMemSize){
				m_MaxUsedMemSize = m_UsedMemSize;
			}
			
			//0.3秒ごとにアロケーションレートを1度計算
			if (Time.realtimeSinceStartup - m_LastAllocSet > 0.3f){
				// Memory growth over a window of at least 0.3 s; a drop, as after a collection,
				// keeps the previous rate, so the shown rate is bytes per window rather than per
				// second.
				long allocMem = m_UsedMemSize - m_LastAllocMemSize;
				m_LastAllocMemSize = m_UsedMemSize;
				m_LastAllocSet = Time.realtimeSinceStartup;

				if (allocMem >= 0){
					m_AllocRate = allocMem;
				}

			}

			// プロファイル結果オブジェクト作成
			m_SysStats["Used Mem"] = (float)m_UsedMemSize;
			m_SysStats["Max Used Mem"] = (float)m_MaxUsedMemSize;
			// SystemInfo reports megabytes, so these are scaled to bytes to match the other
			// entries, which drawStats divides back by SIZE_MB.
			m_SysStats["System Memory"] = (float)UnityEngine.SystemInfo.systemMemorySize * SIZE_MB;
			m_SysStats["Graphics Memory"] = (float)UnityEngine.SystemInfo.graphicsMemorySize * SIZE_MB;
			
			m_ProfStats["Used Prog Heap"] = (float)UnityEngine.Profiler.usedHeapSize;
			m_ProfStats["Mono Used"] = (float)UnityEngine.Profiler.GetMonoUsedSize();
			m_ProfStats["Mono Heap"] = (float)UnityEngine.Profiler.GetMonoHeapSize();
			m_ProfStats["Total Alloc Mem"] = (float)UnityEngine.Profiler.GetTotalAllocatedMemory();
			m_ProfStats["Total Reserved Mem"] = (float)UnityEngine.Profiler.GetTotalReservedMemory();
			m_ProfStats["Total Unused Res-Mem"] = (float)UnityEngine.Profiler.GetTotalUnusedReservedMemory();

			m_GCStats["Allocation rate"] = (m_AllocRate / (float)SIZE_MB).ToString("0.00") + "MB";
			m_GCStats["Collection frequency"] = m_CollectDeltaTime.ToString("0.00")  + " s";
			m_GCStats["Last collect delta"] = m_LastCollectDeltaTime.ToString("0.000") + " s (" + (1.0f / m_LastCollectDeltaTime).ToString("0.0") + " fps)";
		}

		/// <summary>
		/// プロファイル結果表示
		/// <note>描画処理なのでイベント中では実行出来無い</note>
		/// </summary>
		void drawStats(){

			GUI.skin = Core.Instance.GUISkinDebug;

			GUILayout.BeginArea(new Rect(0, 0, Screen.width * 0.3f, Screen.height));

			GUILayout.BeginHorizontal();
			// The button shows the instant rate from this frame's delta next to the one-second
			// count from Update.
			float fps = (1.0f / Time.deltaTime);
			if(GUILayout.Button("Stats Show  [" + fps.ToString("00.00") + " / " + m_Fps.ToString("00") + " FPS]")){
				m_IsShow = !m_IsShow;
			}
			GUILayout.EndHorizontal();
				
			if(m_IsShow){

				var style = new GUIStyle(GUI.skin.label);
				style.alignment = TextAnchor.MiddleRight;

				GUILayout.BeginHorizontal();
				if(GUILayout.Button("Prof")){
					m_IsShowProf = !m_IsShowProf;
				}
				if(GUILayout.Button("GC")){
					m_IsShowGC = !m_IsShowGC;
				}
				GUILayout.EndHorizontal();
				
				//ボックス内開始
				GUILayout.BeginVertical("Box");
				
				//プロファイラ結果
				foreach(KeyValuePair<string, float> pair in m_SysStats){
					GUILayout.BeginHorizontal();
					GUILayout.Label(pair.Key);
					GUILayout.Label( (pair.Value / (float)SIZE_MB).ToString("0.00") + " MB", style);
					GUILayout.EndHorizontal();
				}
				
				if(m_IsShowProf){
					foreach(KeyValuePair<string, float> pair in m_ProfStats){
						GUILayout.BeginHorizontal();
						GUILayout.Label(pair.Key);
						GUILayout.Label( (pair.Value / (float)SIZE_MB).ToString("0.00") + " MB", style);
						GUILayout.EndHorizontal();
					}
				}
				
				if(m_IsShowGC){
					foreach(KeyValuePair<string, string> pair in m_GCStats){
						GUILayout.BeginHorizontal();
						GUILayout.Label(pair.Key);
						GUILayout.Label(pair.Value, style);
						GUILayout.EndHorizontal();
					}
				}

				//ボックス内終了
				GUILayout.EndVertical();
			}

			GUILayout.EndArea();
		}
	
		
	}
}
