/*
 * Receives movie reward ad status callbacks and forwards each status to the Action that
 * SetRewardAction registered for it. Init registers this object's GameObject with
 * AdfurikunMovieRewardUtility once. The static instance is the first one that ran Awake. Update
 * also advances a small quit state machine one step per frame.
 */
using Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovieAdManager : MonoBehaviour
{
	
	static MovieAdManager mInstance = null;

	//動画リワード
	public static MovieAdManager instance
	{
		get{
			return mInstance;
		}
	}

	//初期化処理
	private void Awake()
	{
		if(mInstance == null)
		{
			// Only the first instance is stored; a later one stays alive but is not returned by
			// instance.
			mInstance = this;
		}
	}

	private SCENE_STATE sceneState;

	private bool initialized;
	public void Init()
	{
		// Makes sure the source object is registered only once per instance.
		if (!initialized)
		{
			initialized = true;
			AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(this.gameObject);
		}
	}

	void Update()
	{
		switch (this.sceneState)
		{
			case SCENE_STATE.MAIN:
				break;
			case SCENE_STATE.QUIT_WAIT:
				// QUIT_WAIT becomes QUIT on one frame; on the next frame Application.Quit is
				// called and the state moves to END, which does nothing further.
				this.sceneState = SCENE_STATE.QUIT;
				break;
			case SCENE_STATE.QUIT:
				this.sceneState = SCENE_STATE.END;
				UnityEngine.Application.Quit();
				break;
			case SCENE_STATE.END:
				break;
		}
	}
	
	public void SetRewardAction(Action onNotPrepared = null,
		Action onPrepareSuccess = null,
		Action onStartPlaying = null,
		Action onFinishedPlaying = null,
		Action onFailedPlaying = null,
		Action onAdClose = null)
	{
		// Every call replaces the whole table, so handlers from an earlier call are dropped; a
		// null entry means that status is ignored.
		this.onRewardAct = new Dictionary<AdfurikunMovieRewardUtility.ADF_MovieStatus, Action>();
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.NOT_PREPARED, onNotPrepared);
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS, onPrepareSuccess);
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.START_PLAYING, onStartPlaying);
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED_PLAYING, onFinishedPlaying);
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.FAILED_PLAYING, onFailedPlaying);
		this.onRewardAct.Add(AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE, onAdClose);
	}

	private Dictionary<AdfurikunMovieRewardUtility.ADF_MovieStatus, Action> onRewardAct;

	private void MovieRewardCallback(ArrayList vars)
	{
		object status = vars[0];	// 変化した MovieStatus が入る
		object userData = vars[1];	// 開発者の任意のデータが入る(基本init時のobjが入るはずだけど一応)
		object errorCode = vars[2];	// エラーコードが入る

		// The status arrives boxed as an int in element 0; it is unboxed and then cast to the
		// enum.
		AdfurikunMovieRewardUtility.ADF_MovieStatus movieStatus = (AdfurikunMovieRewardUtility.ADF_MovieStatus)((int)status);
		
		// Any value outside the six listed statuses returns without running a handler.
		switch (movieStatus)
		{
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.NOT_PREPARED:
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.START_PLAYING:
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED_PLAYING:
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FAILED_PLAYING:
				break;
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
				break;
			default:
				return;
		}

		// onRewardAct is null until SetRewardAction has run, so that call must come first.
		if (this.onRewardAct.ContainsKey(movieStatus))
		{
			if (this.onRewardAct[movieStatus] != null)
			{
				this.onRewardAct[movieStatus]();
			}
		}
	}
	
	enum SCENE_STATE
	{
		MAIN = 0,
		QUIT_WAIT,
		QUIT,
		END
	}
}
