// Stand-in for the Android activity (not rebuilt): it prints each call and answers as the Java side
// does, by a message to "Main Camera". Purchases stay unpaid unless a test's own call sets paid;
// the CD-key dialog never answers, so every key is refused.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }

    public class AndroidJavaObject
    {
        // Set only by a test's own call.
        public static bool paid;

        // The queries and ads whose answers the host may change.
        public static readonly Dictionary<string, string[]> answers = new Dictionary<string, string[]>();

        // Each query or ad, the callback that answers it and the answer it starts with.
        static readonly string[][] table =
        {
            new[] { "show_Inter_Video_Ad", "GetVideoCallback", "true" }, new[] { "show_Cm_Dialog", "GetCmCallback", "true" },
            new[] { "get_Show_Video_Button", "GetValueOfVideoCallback", "1" }, new[] { "get_Show_Cm_Button", "GetValueOfCommentCallback", "1" },
            new[] { "get_NoTest_BL", "GetPercentCallback", "0" }, new[] { "get_Show_Ad_Level", "GetShowAdsLevel", "0" },
            new[] { "get_UI_Type", "GetUIType", "1" },
        };

        static AndroidJavaObject() => Reset();
        internal static void Reset()
        {
            paid = false;
            answers.Clear();
            foreach (var row in table) answers[row[0]] = new[] { row[1], row[2] };
        }

        public void Call(string methodName, params object[] args)
        {
            Engine.Print("android: " + methodName + "(" + string.Join(", ", args) + ")");
            string[] answer = methodName == "SDKPay" ? new[] { "GetPayCallback", paid ? "true" : "false" }
                : methodName == "check_Budan_Now" ? new[] { "GetBudanCallback", "0" }
                : answers.TryGetValue(methodName, out var a) ? a : null;
            if (answer != null) GameObject.Find("Main Camera")?.SendMessage(answer[0], answer[1]);
        }
    }
}
