using UnityEngine;

public class ShareTwitter
{
    public ShareTwitter()
    {
    }

    public static void SendMessageAndUrl(string message, string url)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.TWITTER_PACKAGE_NAME))
        {
            // Four-argument overload: message, URL, an empty image path and no callback.
            SWorker.SocialWorker.PostTwitter(message, url, string.Empty, null);
        }
        else
        {
            var twitterUrl = string.Format("market://details?id={0}", ShareSNS.TWITTER_PACKAGE_NAME);
            Application.OpenURL(twitterUrl);
        }
    }

    public static void SendMessageAndImage(string message, string path)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.TWITTER_PACKAGE_NAME))
        {
            // Three-argument overload with the message and the image path.
            SWorker.SocialWorker.PostTwitter(message, path, null);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.TWITTER_PACKAGE_NAME);
            Application.OpenURL(url);
        }
    }

    public static void SendMessage(string message)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.TWITTER_PACKAGE_NAME))
        {
            // An empty image path posts text only.
            SWorker.SocialWorker.PostTwitter(message, string.Empty, null);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.TWITTER_PACKAGE_NAME);
            Application.OpenURL(url);
        }
    }

    public static void SendImage(string path)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.TWITTER_PACKAGE_NAME))
        {
            System.Action<SWorker.SocialWorkerResult> callback = new System.Action<SWorker.SocialWorkerResult>(OnSocialWorkerResult);
            // Posts the image with empty text and a null callback.
            SWorker.SocialWorker.PostTwitter(string.Empty, path, null);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.TWITTER_PACKAGE_NAME);
            Application.OpenURL(url);
        }
    }

    /// <summary>
    /// Every result case breaks without further action.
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
