// Stand-in for UnityEngine.AndroidJavaProxy (Unity engine): a C# implementation of a Java interface; Invoke is
// what the Java side calls, and runs the C# method of that name.
namespace UnityEngine
{
    public partial class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface)
        {
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            GetType().GetMethod(methodName).Invoke(this, args);
            return null;
        }
    }
}
