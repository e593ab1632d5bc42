using UnityEngine;

namespace SelneTo
{
    /// <summary>
    /// Parent class for singleton scriptable objects. That is, ensures there can be only one instance of a desired scriptable object at a time.
    /// Also has an easy static accessor, e.g., to obtain the instance and access values inside the scriptable object, e.g.,
    ///     public float someValueFromScriptableObject = SingletonScriptableObject<SomeScriptableObjectClass>.Instance.varInClass;
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject, ISingletonScriptableObject
    {
        private static T instance;

        /// <summary>
        /// ScriptableObjects are made through CreateInstance or loaded as assets, not built with
        /// new.
        /// </summary>
        protected SingletonScriptableObject() { }

        public static T Instance
        {
            get
            {
                // Unity's == treats a destroyed object as null, so a destroyed instance is
                // reloaded.
                if (SingletonScriptableObject<T>.instance == null)
                {
                    // 1. Load from the Resources folder
                    SingletonScriptableObject<T>.instance = Resources.Load(typeof(T).Name) as T;

                    // 2. Worst case a user didn't create any asset in the required folder and we create a temporary instance
                    if (SingletonScriptableObject<T>.instance == null)
                    {
                        // This instance is not saved as an asset. It holds default values, and
                        // changes to it are lost when it is unloaded.
                        SingletonScriptableObject<T>.instance = CreateInstance<T>();
                    }
                }

                return SingletonScriptableObject<T>.instance;
            }
        }
    }
}
