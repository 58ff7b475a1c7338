// Stands in for the SocialWorker plugin (SWorker): posts to Twitter, LINE and Facebook. No network: the
// post is said on one line, the app counts as installed, and the result is Success.
using System;

namespace SWorker {

public enum SocialWorkerResult { Success = 0, NotAvailable = 1, Error = 2 }

public static class SocialWorker {
	public static void PostTwitter(string message, string imagePath, Action<SocialWorkerResult> onResult = null) {
		Post("twitter", onResult, message, imagePath);
	}

	public static void PostTwitter(string message, string url, string imagePath, Action<SocialWorkerResult> onResult = null) {
		Post("twitter", onResult, message, url, imagePath);
	}

	public static void PostLine(string message, string imagePath, Action<SocialWorkerResult> onResult = null) {
		Post("line", onResult, message, imagePath);
	}

	public static void PostFacebook(string imagePath, Action<SocialWorkerResult> onResult = null) {
		Post("facebook", onResult, imagePath);
	}

	static void Post(string app, Action<SocialWorkerResult> onResult, params string[] parts) {
		Console.WriteLine("[sns] " + app + ": " + string.Join(" ", Array.FindAll(parts, p => !string.IsNullOrEmpty(p))));
		if (onResult != null) onResult(SocialWorkerResult.Success);
	}
}

}
