/*
 * Gives each component type T one lazily created instance: the first read of Instance makes a
 * GameObject named after T, adds T to it and keeps it across scene loads. Unity's overloaded ==
 * treats a destroyed object as null, so a destroyed instance is replaced on the next read.
 */
using UnityEngine;

public class SingletonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject();
                obj.name = typeof(T).ToString();
                instance = obj.AddComponent<T>();
                DontDestroyOnLoad(obj);
            }

            return instance;
        }
    }

    public void IsDone()
    {

    }
}
