// Stand-in for UnityEngine.AndroidJavaClass (Unity engine): a Java class handle whose calls are recorded (AndroidJavaObject).
namespace UnityEngine
{
    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
