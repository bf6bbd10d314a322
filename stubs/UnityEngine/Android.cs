// Stand-in for the Android Java bridge (AndroidJavaClass, AndroidJavaObject): there is no Java
// runtime here, so each object only keeps the calls made on it in AndroidJavaObject.calls, where a
// run can see the share intent that was built and started.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public class JavaCall
        {
            public AndroidJavaObject target;
            public string method;
            public object[] args;
        }

        /// <summary>Stand-in-only: every call made on a Java object or class, in order.</summary>
        public static readonly List<JavaCall> calls = new List<JavaCall>();

        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        /// <summary>A call that returns an object gives back this object, as the builder methods of an Intent do.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(new JavaCall { target = this, method = methodName, args = args });
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>A static field reads as its qualified name; an object field as an object of that name.</summary>
        public T GetStatic<T>(string fieldName)
        {
            string qualified = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)qualified : (T)(object)new AndroidJavaObject(qualified);
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
