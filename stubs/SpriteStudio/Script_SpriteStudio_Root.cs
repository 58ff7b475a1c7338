// Stands in for the SpriteStudio 5 player: its root component Script_SpriteStudio_Root (play, pause,
// stop, frame, parts hidden) and Library_SpriteStudio's play-end callback type. There is no animation
// data here: every animation is a placeholder of FrameCount frames at FramePerSecond.
using System.Collections.Generic;
using UnityEngine;

public static class Library_SpriteStudio {
	/// <summary>Called when a play's count of loops ends; returning false destroys the root's object.</summary>
	public delegate bool FunctionCallBackPlayEnd(Script_SpriteStudio_Root InstanceRoot, GameObject ObjectControl);
}

public class Script_SpriteStudio_Root : MonoBehaviour {
	public enum PlayStyle { NO_CHANGE = -1 }

	// Long enough for the game's frame checks: the eat clip pauses 34 frames before "_end", at or
	// below frame 40, and counts as finished past frame 40.
	const int FrameCount = 60;
	const float FramePerSecond = 30f;

	public Library_SpriteStudio.FunctionCallBackPlayEnd FunctionPlayEnd;
	public int FrameNoNow;

	int animationNo;
	int playTimes;
	int timesPlayed;
	float rateSpeed = 1f;
	int frameStart, frameEnd;
	float frameTime;
	bool playing, paused;
	readonly List<int> hiddenParts = new List<int>();

	/// <summary>Plays animation No (-1: the current one) PlayTimes times (0 or -1: endless) over the
	/// range between the labels "_start"/"_end" plus their offsets, from FrameInitial in that range.</summary>
	public bool AnimationPlay(int No = -1, int PlayTimes = -1, int FrameInitial = -1, float RateSpeedTimeProgress = 0f,
		PlayStyle KindStylePlay = PlayStyle.NO_CHANGE, string LabelRangeStart = "", int FrameRangeOffsetStart = int.MinValue,
		string LabelRangeEnd = "", int FrameRangeOffsetEnd = int.MaxValue) {
		if (No >= 0) animationNo = No;
		playTimes = PlayTimes < 0 ? 0 : PlayTimes;
		if (RateSpeedTimeProgress > 0f) rateSpeed = RateSpeedTimeProgress;
		frameStart = Mathf.Clamp(LabelFrame(LabelRangeStart, 0) + Offset(FrameRangeOffsetStart), 0, FrameCount - 1);
		frameEnd = Mathf.Clamp(LabelFrame(LabelRangeEnd, FrameCount - 1) + Offset(FrameRangeOffsetEnd), frameStart, FrameCount - 1);
		frameTime = Mathf.Clamp(FrameInitial < 0 ? 0 : FrameInitial, 0, frameEnd - frameStart);
		FrameNoNow = frameStart + (int)frameTime;
		timesPlayed = 0;
		playing = true;
		paused = false;
		return true;
	}

	static int LabelFrame(string label, int frameDefault) {
		if (label == "_start") return 0;
		if (label == "_end") return FrameCount - 1;
		return frameDefault;
	}

	static int Offset(int offset) { return offset == int.MinValue || offset == int.MaxValue ? 0 : offset; }

	public bool AnimationCheckPlay() { return playing; }

	public bool AnimationPause(bool FlagSwitch) {
		paused = FlagSwitch;
		return true;
	}

	public void AnimationStop() {
		playing = false;
		paused = false;
	}

	/// <summary>Keeps the hidden flag of the part (0: the root; the placeholder has no other parts).</summary>
	public bool HideSetForce(int IDParts, bool FlagSwitch, bool FlagSetChildren = false) {
		hiddenParts.Remove(IDParts);
		if (FlagSwitch) hiddenParts.Add(IDParts);
		return true;
	}

	void Update() {
		if (!playing || paused) return;
		frameTime += Time.deltaTime * FramePerSecond * rateSpeed;
		int length = frameEnd - frameStart + 1;
		while (frameTime >= length) {
			timesPlayed++;
			if (playTimes > 0 && timesPlayed >= playTimes) {
				playing = false;
				FrameNoNow = frameEnd;
				// No control object is made here, so the callback gets none.
				if (FunctionPlayEnd != null && !FunctionPlayEnd(this, null)) Destroy(gameObject);
				return;
			}
			frameTime -= length;
		}
		FrameNoNow = frameStart + (int)frameTime;
	}
}
