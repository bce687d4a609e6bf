/*
 * Gives each subclass type T one shared instance that survives scene loads.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component{

    private static T _instance;
    public static T Instance
    {
        get
        {

            // Lazily finds an existing T in the scene, or else creates a hidden, unsaved object
            // carrying a new T.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    GameObject go = new GameObject();
                    go.hideFlags = HideFlags.HideAndDontSave;
                    _instance = go.AddComponent(typeof(T)) as T;
                }
            }

            return _instance;
        }
    }

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        // The first Awake claims the instance; any later copy destroys its own game object.
        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(this.gameObject);
        }
    }
}
