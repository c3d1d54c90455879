// Stand-in for the Android billing reached through Unity's Java bridge (AndroidJavaClass). The
// UnityPlayer's currentActivity is the store. It answers unpaid: "pay" records the product id
// in Engine.Payments, grants nothing and calls nothing back. "exit" quits, as Application.Quit.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "pay") Engine.Payments.Add((string)args[0]);
            if (methodName == "exit") Application.Quit();
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaClass(string className) => this.className = className;
    }
}
