/*
 * Keeps one persistent Core object. On the first Awake it sets the frame rate, builds the debug
 * GUI skin, and creates the app, transition and audio helpers, plus a profiling helper in debug
 * builds. Any later Core copy passes its showDevInfo flag to the live one and then destroys
 * itself. Scene changes run as a coroutine guarded by IsChangeScene: block NGUI touches, close the
 * transition, save (name form only), unload unused assets, load the scene, open the transition,
 * then unblock touches. On Android the back key saves loaded data, pauses time and opens the close
 * dialog whenever no scene change is running.
 */
using UnityEngine;
using System.Collections;
using Framework;
using System;

namespace Framework {

public class Core : SingletonMonoBehaviour<Core> {
	
	public AppMain App { get; private set; }
	public CoreInfo Info { get; private set; }

	public TransitionBase Transition { get; private set; }
	public AudioManager Audio { get; private set; }

	public ProfileStats DevInfo { get; private set; }
	public GUISkin GUISkinDebug { get; private set; }

	private const string NGUIRootName = "NGUI Root";
	private const string NGUITouchBlockName = "Touch Block";

	public string PrevSceneName { get; private set; }
	public bool IsChangeScene { get; private set; }

	/// <summary>
	/// Setting false shows a touch-blocking collider under the NGUI root, creating it once if it is
	/// absent. Setting true hides it, and does nothing if no blocker exists.
	/// </summary>
	public bool NGUIActionEnabled {
		set {
			GameObject go = GameObject.Find(NGUIRootName + "/" + NGUITouchBlockName);
			if(go != null) {
				go.SetActive(!value);
			} else if(!value) {
				go = GameObject.Find(NGUIRootName);
				if(go != null) {
					go = go.AddNewGameObject(NGUITouchBlockName);
					go.layer = LayerMask.NameToLayer("NGUI");
					UIWidget widget = go.AddComponent<UIWidget>();
					widget.depth = 500;
					BoxCollider boxCollider = go.AddComponent<BoxCollider>();
					boxCollider.size = new Vector3 (1200, 800, 500);
				}
			}
		}
	}

	public void ChangeScene(string name) {
		if(!IsChangeScene) StartCoroutine(ChangeSceneCoroutine(name, 1f));
	}

	public void ChangeScene(AsyncOperation async) {
		if(!IsChangeScene) StartCoroutine(ChangeSceneCoroutine(async, 1f));
	}

	public void SetFps(int fps) {
		// Vsync is turned off because Unity ignores targetFrameRate while vsync is on.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = fps;
	}

	
	#region Unity lifecycle

	public AppSettings appSettings;

	public int frame = 0;
	
	public bool showDevInfo = true;


	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake() {
		if(this.existInstance()) {
			Core.Instance.showDevInfo = showDevInfo;
			return;
		}

		DontDestroyOnLoad(gameObject);
		
		QualitySettings.vSyncCount = 0;
		IsChangeScene = false;

		if(appSettings != null) {
			SetFps(appSettings.fps);
		}

		if(GUISkinDebug == null) {
			GUISkinDebug = Resources.Load("Data/GUISkinDebug") as GUISkin;
			// Sizes follow screen height. At 720 pixels, labels get 22, and buttons get 30 with 15
			// padding above and below.
			GUISkinDebug.label.fontSize = Screen.height / 32;
			GUISkinDebug.button.fontSize = Screen.height / 24;
			GUISkinDebug.button.padding.top = (int) (GUISkinDebug.button.fontSize * 0.5f);
			GUISkinDebug.button.padding.bottom = (int) (GUISkinDebug.button.fontSize * 0.5f);
		}

		if(App == null) {
			App = gameObject.AddNewGameObject<AppMain>("AppMain");
		}

		if(Info == null) {
			Info = new CoreInfo();
		}
		
		if(Transition == null) {
			if(GetComponent<TransitionBase>() == null) {
				gameObject.AddComponent<TransitionBase>();
			}
			Transition = GetComponent<TransitionBase>();
			Transition.enabled = false;
		}

		if(Audio == null) {
			Audio = gameObject.AddNewGameObject<AudioManager>("Audio");
		}

		if(DevInfo == null) {
			// Profiling stats are added only in debug builds, so DevInfo stays null in release
			// builds.
			if(Debug.isDebugBuild) {
				if(GetComponent<ProfileStats>() == null) {
					gameObject.AddComponent<ProfileStats>();
				}
				DevInfo = GetComponent<ProfileStats>();
			}
		}
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {
		frame = 0;
	}

    [SerializeField]
    AppCloseDialog closeDialog;

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update() {
		frame++;

		if (DevInfo != null && showDevInfo != DevInfo.enabled)
		{
			DevInfo.enabled = showDevInfo;
		}
		if(!IsChangeScene && Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			if(SaveLoad.I.isLoaded) SaveLoad.I.Save();
			Time.timeScale = 0;
			this.closeDialog.Init();
		}
	}

	#endregion

	#region Coroutine

	private IEnumerator ChangeSceneCoroutine(string sceneName, float interval) {
		IsChangeScene = true;
		PrevSceneName = Application.loadedLevelName;
		NGUIActionEnabled = false;
		Transition.enabled = true;

		yield return StartCoroutine(Transition.transitionClose(interval));

		if(SaveLoad.I.isLoaded) SaveLoad.I.Save();
		
		// If a loading scene is named, it is loaded synchronously first. The transition overlay is
		// switched off a frame later, while the target scene loads in the background.
		if(!string.IsNullOrEmpty(appSettings.loadingSceneName)) {
			Application.LoadLevel(appSettings.loadingSceneName);
			yield return 0;
			Transition.enabled = false;
		}
		
		Audio.StopLoopSe();

		// Unused assets are unloaded and memory is collected between the closed transition and the
		// new load.
		Resources.UnloadUnusedAssets();
		GC.Collect();

		AsyncOperation async = Application.LoadLevelAsync(sceneName);

		while (!async.isDone) {
			yield return new WaitForSeconds(0);
		}

		Transition.enabled = true;
		yield return StartCoroutine(Transition.transitionOpen(interval));
		Transition.enabled = false;

		NGUIActionEnabled = true;
		IsChangeScene = false;
	}

	/// <summary>
	/// Takes a load that the caller has already started. Unlike the name overload, it neither saves
	/// nor shows a loading scene.
	/// </summary>
	private IEnumerator ChangeSceneCoroutine(AsyncOperation async, float interval) {
		IsChangeScene = true;
		PrevSceneName = Application.loadedLevelName;
		NGUIActionEnabled = false;
		Transition.enabled = true;

		yield return StartCoroutine(Transition.transitionClose(interval));

		Audio.StopLoopSe();
		
		Resources.UnloadUnusedAssets();
		GC.Collect();

		// An operation held back with allowSceneActivation false never reports isDone, so this
		// flag must be set before the wait loop.
		async.allowSceneActivation = true;

		while (!async.isDone) {
			yield return new WaitForSeconds(0);
		}

		Transition.enabled = true;
		yield return StartCoroutine(Transition.transitionOpen(interval));
		Transition.enabled = false;

		NGUIActionEnabled = true;
		IsChangeScene = false;
	}

	#endregion

}

}
