// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: each call is only written to the log.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string kind, className;

        internal AndroidJavaObject(string kind, string className) { this.kind = kind; this.className = className; }

        void Log(string what, string method, object[] args)
        {
            Debug.Log(kind + "(" + className + ")." + what + "(" + method + (args.Length > 0 ? ", " + string.Join(", ", args) : "") + ")");
        }

        public void CallStatic(string methodName, params object[] args) { Log("CallStatic", methodName, args); }
        public T GetStatic<T>(string fieldName)
        {
            Log("GetStatic", fieldName, new object[0]);
            // Gives default(T), or a new logging AndroidJavaObject when T is AndroidJavaObject,
            // while Unity's GetStatic reads the Java static field.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("AndroidJavaObject", className + "." + fieldName) : default(T);
        }
        public override string ToString() { return kind + "(" + className + ")"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base("AndroidJavaClass", className) { }
    }
}
