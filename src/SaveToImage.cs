/*
 * Passes an image file to an Android Java helper class that stores it under the given file name;
 * on other platforms ScanMedia returns at once.
 */
using UnityEngine;

public class SaveToImage
{
    const string ClassName = "com.CymemexNtmNyachi.SaveImage";
    public SaveToImage()
    {
    }

    public static void CopyImage(string filepath)
    {
    }

    private void CallbackImageToAlbum(string error)
    {
    }

    public static void ScanMedia(string path, string fileName)
    {
        // Keeps the AndroidJavaClass calls from running anywhere but on Android.
        if (Application.platform != RuntimePlatform.Android) return;

        // Gets the current activity from UnityPlayer, then its application context, which Save
        // takes as its first argument; each Java reference is disposed by its using block.
        using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (var obj_Context = obj_Activity.Call<AndroidJavaObject>("getApplicationContext"))
                {
                    using (var obj_SaveToGallery = new AndroidJavaObject(ClassName, new object[] { }))
                    {
                        //最初に保存先のディレクトリを取得する
                        string result = obj_SaveToGallery.Call<string>("GetStrageDirectory");

                        // Argument order for Save: context, the string "Nyachi", the file name,
                        // then the source path.
                        object[] args = { obj_Context, "Nyachi", fileName, path };

                        obj_SaveToGallery.Call("Save", args);
                    }
                }
            }
        }
    }
}
