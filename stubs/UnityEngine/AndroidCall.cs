// Stand-in for a native Android call (see AndroidJavaObject): one recorded call.
namespace UnityEngine
{
    /// <summary>A call made through an AndroidJavaObject.</summary>
    public class AndroidCall
    {
        /// <summary>The Java class name.</summary>
        public string ClassName;

        /// <summary>The method name.</summary>
        public string Method;

        /// <summary>The arguments.</summary>
        public object[] Args;
    }
}
