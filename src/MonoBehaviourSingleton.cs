/*
 * Generic scene singleton: the first instance to run Awake stores its T component in Instance, and
 * any later instance immediately destroys its own GameObject.
 */
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T:MonoBehaviour {
    protected static T _instance;

    public static T Instance {
        get {
            return _instance;
        } 
    }

    protected virtual void Awake() {
        if (_instance != null) {
            DestroyImmediate(this.gameObject);
            return;
        }
        _instance = this.gameObject.GetComponent<T>();
    }
    
}
