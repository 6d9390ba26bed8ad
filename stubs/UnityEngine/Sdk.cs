// Stand-in for Unity's engine (UnityEngine): AndroidJavaClass, standing in for the publisher SDK com.xstargame.sdk.U3dPlugin
// (ads and billing): every ad is ready and watched, every payment refused; answers come back like the Java side's
// UnitySendMessage, as SendMessage("SDKCallU3D", answer) to the active GameObject "UnityCallSDK" at the start of the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        internal static List<string> queue = new List<string>();
        public AndroidJavaClass(string className) { }
        public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args)
        {
            string id = args.Length > 0 ? args[0]?.ToString() : "";
            if (methodName == "U3dCallIOSBackString") return (T)(object)"1";
            if (methodName != "U3dCallIOS") { Debug.Log("SDK " + methodName + " " + id); return default; }
            switch (id)
            {
                case "800": queue.Add("801|1"); break;
                case "1": case "10": queue.Add("11"); break;
                case "13": case "51": case "53": case "54": case "55": case "56": queue.Add(id + "|0"); break;
                case "111": Application.Quit(); break;
                default: Debug.Log("SDK " + id + " (no answer)"); break;
            }
            return default;
        }

        internal static void Deliver()
        {
            var q = queue;
            queue = new List<string>();
            foreach (var a in q)
            {
                var g = GameObject.Find("UnityCallSDK");
                if (g != null) g.SendMessage("SDKCallU3D", a);
                else Debug.Log("SDK answer " + a + " lost: no active UnityCallSDK");
            }
        }
    }
}
