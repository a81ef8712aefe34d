// Stand-in for the Unity engine: the Java bridge (AndroidJavaObject, AndroidJavaClass). The
// Android side is a device that is not here: each call is written to the log (Debug.Log) and
// answers its type's default.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        static readonly AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// Logs "className.methodName(arg1, arg2)"; a null argument shows as "null".
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, arg => arg ?? "null")) + ")");
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(ReturnType);
        }

        /// <summary>
        /// UnityPlayer's currentActivity is the activity object (the same one each time); any other
        /// field gives its type's default.
        /// </summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className == UnityPlayer && fieldName == "currentActivity")
            {
                return (FieldType)(object)activity;
            }
            return default(FieldType);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
