/*
 * Test hook that makes targetGameObject clickable. It adds a UIButton if none exists, clears all
 * existing onClick delegates and registers one that calls sendClick with fixed arguments.
 */
using UnityEngine;

public class TestManager : MonoBehaviour
{
    public GameObject targetGameObject;
    void Awake()
    {
        if (!Framework.Core.Instance.App.isLoadedComp)
        {
        }
    }

    // Use this for initialization
    void Start()
    {
        if (targetGameObject.GetComponent<UIButton>() == null)
        {
            targetGameObject.AddComponent<UIButton>();
        }

        UIButton uiButton = targetGameObject.GetComponent<UIButton>();
        if (uiButton.onClick.Count > 0)
        {
            // Removes from the end so the indices of the remaining entries stay valid while
            // deleting.
            for (int i = uiButton.onClick.Count - 1; i >= 0; i--)
            {
                uiButton.onClick.RemoveAt(i);
            }
        }
        EventDelegate.Add(uiButton.onClick, () => sendClick("TEST", 20160510));
    }

    // Update is called once per frame
    void Update()
    {
    }

    public static void sendClick(string recieverGameObjectName, int nativeAdObjectIndex)
    {
    }
}
