/*
 * Sends text or an image to LINE through SWorker.SocialWorker. PostLine gets either the message or
 * the image path, with the other argument empty. If LINE is not installed, both methods open its
 * store page instead.
 */
using UnityEngine;

public class ShareLINE
{

    public ShareLINE()
    {
    }

    public static void SendMessage(string message)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.LINE_PACKAGE_NAME))
        {
            // An empty image path posts text only; no result callback is passed.
            SWorker.SocialWorker.PostLine(message, string.Empty, null);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.LINE_PACKAGE_NAME);
            Application.OpenURL(url);
        }
    }

    public static void SendImage(string path)
    {
        if (ShareSNS.CheckInstalledPackage(ShareSNS.LINE_PACKAGE_NAME))
        {
            // An empty message posts the image only.
            SWorker.SocialWorker.PostLine(string.Empty, path, null);
        }
        else
        {
            var url = string.Format("market://details?id={0}", ShareSNS.LINE_PACKAGE_NAME);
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
