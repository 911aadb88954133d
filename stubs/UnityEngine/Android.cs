// Stand-in for the Unity engine (UnityEngine): Java (Android) objects. There is no Java VM here, so each
// call is logged and answers the default value; a static field of object type answers a named stand-in object.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public string className { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        protected T Answer<T>(string what)
        {
            Debug.LogWarning("No Java VM: " + className + "." + what + " not run");
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
                return (T)(object)new AndroidJavaObject(className + "." + what);
            return default;
        }
        public void Call(string method, params object[] args) => Answer<object>(method);
        public T Call<T>(string method, params object[] args) => Answer<T>(method);
        public void CallStatic(string method, params object[] args) => Answer<object>(method);
        public T CallStatic<T>(string method, params object[] args) => Answer<T>(method);
        public T Get<T>(string field) => Answer<T>(field);
        public T GetStatic<T>(string field) => Answer<T>(field);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
