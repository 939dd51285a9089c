using UnityEngine;

namespace WelbeVel
{
    /// <summary>
    /// The one object of T; instance is set when the object wakes.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T instance;

        protected virtual void Awake()
        {
            instance = this as T;
        }
    }
}
