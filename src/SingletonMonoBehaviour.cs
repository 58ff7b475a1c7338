/*
 * Gives each subclass a static Instance that is found lazily with FindObjectOfType and then
 * cached. It is null when no such object exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance

    {

        get

        {

            if (instance == null) {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }

    protected bool existInstance()
    {
        // A second object destroys its whole GameObject and reports true.
        if (this != Instance) {
            Destroy(this.gameObject);
            return true;
        }
        return false;
    }

    protected void releaseInstance()
    {
        instance = null;
    }
}
