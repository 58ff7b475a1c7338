// Stands in for the Adfurikun movie reward SDK: AdfurikunMovieRewardUtility with its status enum. No
// network: a video is ready as soon as the game names its receiver, and playing one reports start,
// finish and close, then the next video ready; one status per frame, sent to the receiver as
// MovieRewardCallback(ArrayList { status, null, null }) and said on one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus { NOT_PREPARED = 0, PREPARE_SUCCESS = 1, START_PLAYING = 2, FINISHED_PLAYING = 3, FAILED_PLAYING = 4, CLOSE = 5 }

	static readonly string[] said = { "not ready", "video ready", "video started", "video finished", "video failed", "video closed" };
	static AdfurikunMovieRewardUtility mInstance;

	GameObject receiver;
	bool prepared;
	readonly List<ADF_MovieStatus> pending = new List<ADF_MovieStatus>();

	public static AdfurikunMovieRewardUtility instance {
		get {
			if (mInstance == null) {
				GameObject go = new GameObject("AdfurikunMovieRewardUtility");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<AdfurikunMovieRewardUtility>();
			}
			return mInstance;
		}
	}

	public void setMovieRewardSrcObject(GameObject obj) {
		receiver = obj;
		Console.WriteLine("[ads] movie reward loading a video");
		pending.Add(ADF_MovieStatus.PREPARE_SUCCESS);
	}

	public void playMovieReward() {
		if (receiver == null || !prepared) {
			Console.WriteLine("[ads] movie reward asked to play, no video ready");
			if (receiver != null) pending.Add(ADF_MovieStatus.NOT_PREPARED);
			return;
		}
		prepared = false;
		Console.WriteLine("[ads] movie reward play");
		pending.AddRange(new[] { ADF_MovieStatus.START_PLAYING, ADF_MovieStatus.FINISHED_PLAYING, ADF_MovieStatus.CLOSE, ADF_MovieStatus.PREPARE_SUCCESS });
	}

	void Update() {
		if (pending.Count == 0) return;
		ADF_MovieStatus status = pending[0];
		pending.RemoveAt(0);
		if (status == ADF_MovieStatus.PREPARE_SUCCESS) prepared = true;
		Console.WriteLine("[ads] movie reward " + said[(int)status]);
		if (receiver != null) receiver.SendMessage("MovieRewardCallback", new ArrayList { (int)status, null, null }, SendMessageOptions.DontRequireReceiver);
	}
}
