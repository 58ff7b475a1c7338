// Stands in for Unity's Java bridge on Android: AndroidJavaObject, AndroidJavaClass and AndroidJNI. Only
// the Java the game calls is emulated: the activity, its context, its package manager's list of
// installed apps (the SNS apps whose posts the SocialWorker stand-in takes), and the game's own gallery
// saver, which copies the picture into the data folder's gallery and says so.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

public class AndroidJavaObject : IDisposable {
	/// <summary>The packages the package manager lists as installed; a test may change it.</summary>
	public static readonly List<string> InstalledPackages = new List<string> { "com.twitter.android", "jp.naver.line.android", "com.facebook.katana" };

	readonly string className;
	readonly List<AndroidJavaObject> items = new List<AndroidJavaObject>();
	string packageName;

	public AndroidJavaObject(string className, params object[] args) { this.className = className; }

	public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
	public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }

	public FieldType Get<FieldType>(string fieldName) {
		if (className == "android.content.pm.ApplicationInfo" && fieldName == "packageName") return (FieldType)(object)packageName;
		throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
	}

	public FieldType GetStatic<FieldType>(string fieldName) {
		if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
		throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
	}

	public void Dispose() { }

	object Invoke(string methodName, object[] args) {
		switch (className + "." + methodName) {
		case "android.app.Activity.getApplicationContext":
			return new AndroidJavaObject("android.content.Context");
		case "android.app.Activity.getPackageManager":
			return new AndroidJavaObject("android.content.pm.PackageManager");
		case "android.content.pm.PackageManager.getInstalledApplications":
			AndroidJavaObject list = new AndroidJavaObject("java.util.List");
			foreach (string p in InstalledPackages) list.items.Add(new AndroidJavaObject("android.content.pm.ApplicationInfo") { packageName = p });
			return list;
		case "java.util.List.size":
			return items.Count;
		case "java.util.List.get":
			return items[(int)args[0]];
		case "com.CymemexNtmNyachi.SaveImage.GetStrageDirectory":
			return Path.Combine(Application.persistentDataPath, "gallery");
		case "com.CymemexNtmNyachi.SaveImage.Save":
			SaveToGallery((string)args[1], (string)args[2], (string)args[3]);
			return null;
		}
		throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
	}

	/// <summary>Copies the picture at source into the gallery's album folder as fileName.</summary>
	static void SaveToGallery(string album, string fileName, string source) {
		if (!File.Exists(source)) {
			Console.WriteLine("[gallery] not saved, no file " + source);
			return;
		}
		string dir = Path.Combine(Application.persistentDataPath, "gallery", album);
		Directory.CreateDirectory(dir);
		string path = Path.Combine(dir, fileName);
		File.Copy(source, path, true);
		Console.WriteLine("[gallery] saved " + path);
	}
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass(string className) : base(className) { }
}

/// <summary>JNI thread and reference-frame calls; there is no JVM here, so each succeeds (0 is JNI_OK).</summary>
public static class AndroidJNI {
	public static int AttachCurrentThread() { return 0; }
	public static int PushLocalFrame(int capacity) { return 0; }
	public static IntPtr PopLocalFrame(IntPtr ptr) { return IntPtr.Zero; }
}

}
