/*
 * Holds the Android package names of the sharing apps and checks whether one of them is installed.
 * CheckInstalledPackage asks the current activity's PackageManager for the installed applications
 * and compares each entry's packageName, read by GetPackageName, with the wanted name. Both
 * methods attach the thread to the JVM and wrap their work in a JNI local frame, so local
 * references made while walking the list are freed in finally. Any Java exception is swallowed and
 * reported as "not installed" or as an empty name.
 */
using UnityEngine;

public class ShareSNS
{
    public const string TWITTER_PACKAGE_NAME = "com.twitter.android";
    public const string LINE_PACKAGE_NAME = "jp.naver.line.android";
    public const string FACEBOOK_PACKAGE_NAME = "com.facebook.katana";

    public ShareSNS()
    {
    }
    public static bool CheckInstalledPackage(string packageName)
    {
        var installed = false;
        // AttachCurrentThread makes JNI calls valid on the calling thread; PushLocalFrame opens a
        // frame whose local references PopLocalFrame frees.
        AndroidJNI.AttachCurrentThread();
        AndroidJNI.PushLocalFrame(0);
        try
        {
            using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (var obj_PackageManager = obj_Activity.Call<AndroidJavaObject>("getPackageManager"))
                    {
                        const int noFlags = 0;
                        // Flags value 0 asks for the plain ApplicationInfo list.
                        using (var objApplicationInfoList = obj_PackageManager.Call<AndroidJavaObject>("getInstalledApplications", noFlags))
                        {
                            var count = objApplicationInfoList.Call<int>("size");
                            for (var i = 0; i < count; i++)
                            {
                                var installedName = GetPackageName(objApplicationInfoList, i);
                                // Exact, case-sensitive match; empty names are skipped, and the
                                // loop stops at the first match.
                                if (!string.IsNullOrEmpty(installedName) && packageName.Equals(installedName))
                                {
                                    installed = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception) { }
        finally
        {
            // Runs on success and on exception, so every PushLocalFrame is balanced.
            AndroidJNI.PopLocalFrame(System.IntPtr.Zero);
        }

        return installed;
    }

    static string GetPackageName(AndroidJavaObject joApplicationInfoList, int index)
    {
        var packageName = string.Empty;
        AndroidJNI.AttachCurrentThread();
        // A nested frame per entry frees each ApplicationInfo reference at once, so references do
        // not pile up over a long list.
        AndroidJNI.PushLocalFrame(0);
        try
        {
            using (AndroidJavaObject applicationInfo = joApplicationInfoList.Call<AndroidJavaObject>("get", index))
            {
                packageName = applicationInfo.Get<string>("packageName");
            }
        }
        catch (System.Exception)
        {
            // finally still pops the frame before this empty string is returned.
            return string.Empty;
        }
        finally
        {
            AndroidJNI.PopLocalFrame(System.IntPtr.Zero);
        }

        return packageName;
    }

}
