// Stand-in for the native Android plug-ins the scripts construct (com.privifen.util.NativeUtil: ads, app links; com.unity.sdks.Share: share sheet): calls are logged and kept, nothing runs.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A handle on a native Java class; its calls are recorded in Calls.</summary>
    public class AndroidJavaObject
    {
        /// <summary>Every call so far, in order.</summary>
        public static List<AndroidCall> Calls = new List<AndroidCall>();

        private readonly string m_className;

        /// <summary>A handle on className; the constructor arguments are not used.</summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
        }

        /// <summary>Calls a void method.</summary>
        public void Call(string method, params object[] args)
        {
            Record(method, args);
        }

        /// <summary>Calls a method; answers default(T), as no native side is there (no ad ready, no app installed).</summary>
        public T Call<T>(string method, params object[] args)
        {
            Record(method, args);
            return default(T);
        }

        private void Record(string method, object[] args)
        {
            Calls.Add(new AndroidCall { ClassName = m_className, Method = method, Args = args });
            Debug.Log(m_className + "." + method + "(" + string.Join(", ", args) + ")");
        }
    }
}
