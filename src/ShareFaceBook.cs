using UnityEngine;

public class ShareFaceBook
{

    public ShareFaceBook()
    {
    }

    public static void SendImage(string path)
    {
        // The check walks the full installed-app list through JNI (see ShareSNS).
        if (ShareSNS.CheckInstalledPackage(ShareSNS.FACEBOOK_PACKAGE_NAME))
        {
            System.Action<SWorker.SocialWorkerResult> callback = new System.Action<SWorker.SocialWorkerResult>(OnSocialWorkerResult);
            SWorker.SocialWorker.PostFacebook(path, callback);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.FACEBOOK_PACKAGE_NAME);
            Application.OpenURL(url);
        }
    }

    /// <summary>
    /// Result callback passed to PostFacebook; each case breaks without further action.
    /// </summary>
    public static void OnSocialWorkerResult(SWorker.SocialWorkerResult result)
    {
        switch (result)
        {
            case SWorker.SocialWorkerResult.NotAvailable:
            case SWorker.SocialWorkerResult.Error:
                break;
            case SWorker.SocialWorkerResult.Success:
                break;
        }
    }
}
