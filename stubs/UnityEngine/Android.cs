// Stand-in for Android's Java side, only what sharegame calls: a Java object keeps its class name
// and what its calls set, and the activity's startActivity stands in for the share sheet.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;

        /// <summary>
        /// What the calls set: an Intent's action and type, and its extras by key.
        /// </summary>
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// setAction, putExtra and setType return the same intent, as Android's do.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
            {
                AndroidJavaObject intent = (AndroidJavaObject)args[0];
                Console.WriteLine("share sheet: " + intent.className);
                foreach (KeyValuePair<string, object> value in intent.values)
                {
                    Console.WriteLine(value.Key + ": " + value.Value);
                }
            }
            else if (methodName == "putExtra")
            {
                values[(string)args[0]] = args[1];
            }
            else
            {
                values[methodName] = args[0];
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>
        /// A String constant is its own name; UnityPlayer's currentActivity is a stand-in activity.
        /// </summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)fieldName;
            }
            return (T)(object)new AndroidJavaObject("android.app.Activity");
        }
    }
}
