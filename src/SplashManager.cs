using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the splash logos one at a time, then moves to the loading scene.
/// </summary>
public class SplashManager : MonoBehaviour
{
    /// <summary>
    /// Logos
    /// </summary>
    public GameObject[] LogoList;

    /// <summary>
    /// Current Logo index
    /// </summary>
    public int logoIdx;

    /// <summary>
    /// Is there a history of pressing
    /// </summary>
    private bool isStart;

    /// <summary>
    /// Start
    /// </summary>
    private IEnumerator Start()
    {
        isStart = false;

        // Initialize index
        logoIdx = 0;

        // Every logo is hidden first so only one is ever visible.
        foreach (var logo in LogoList)
        {
            logo.SetActive(false);
        }

        // When displaying, it may shake depending on the environment (e.g. on iPhone), wait a moment
        yield return new WaitForSeconds(0.1f);
        // Show first logo
        LogoList[logoIdx].SetActive(true);
    }

    /// <summary>
    /// Next Logo
    /// </summary>
    public void OnNextLogo()
    {
        logoIdx++;

        // If you are showing the last logo, switch scenes
        if (logoIdx >= LogoList.Length)
        {
            if (!Framework.Core.Instance.IsChangeScene)
            {
                Framework.Core.Instance.ChangeScene("SceneLoading");
            }
            return;
        }

        if (logoIdx > 0)
        {
            LogoList[logoIdx - 1].SetActive(false);
        }

        // if is not the last logo, display the next one
        if (logoIdx < LogoList.Length)
        {
            LogoList[logoIdx].SetActive(true);
        }
    }
}
