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

    /// <summary>
    /// Does nothing on platforms other than Android.
    /// </summary>
    public static void ScanMedia(string path, string fileName)
    {
        if (Application.platform != RuntimePlatform.Android) return;

        using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var ojb_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (var cls_Context = ojb_Activity.Call<AndroidJavaObject>("getApplicationContext"))
                {
                    using (var cls_SaveToGallery = new AndroidJavaObject(ClassName, new object[] { }))
                    {
                        //最初に保存先のディレクトリを取得する
                        string result = cls_SaveToGallery.Call<string>("GetStrageDirectory");

                        // The arguments are passed in this order: the context, the album name, the
                        // file name and the source path.
                        object[] param1 = { cls_Context, "Nyachi", fileName, path };

                        cls_SaveToGallery.Call("Save", param1);
                    }
                }
            }
        }
    }
}
