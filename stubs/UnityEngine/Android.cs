// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: each call is only written to the log.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string kind, className;

        public AndroidJavaObject(string className, params object[] args) : this("AndroidJavaObject", className) { }
        internal AndroidJavaObject(string kind, string className) { this.kind = kind; this.className = className; }

        T Log<T>(string what, string method, object[] args)
        {
            Debug.Log(kind + "(" + className + ")." + what + "(" + method + (args.Length > 0 ? ", " + string.Join(", ", args) : "") + ")");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("AndroidJavaObject", className + "." + method);
            return default(T);
        }

        public void Call(string methodName, params object[] args) { Log<object>("Call", methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Log<T>("Call", methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Log<object>("CallStatic", methodName, args); }
        public T GetStatic<T>(string fieldName) { return Log<T>("GetStatic", fieldName, new object[0]); }
        public override string ToString() { return kind + "(" + className + ")"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base("AndroidJavaClass", className) { }
    }
}
