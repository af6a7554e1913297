// Stand-in for the billing service's PayBuild SDK: there is no billing here, so every payment answers unpaid.
using System;
using UnityEngine;

namespace PayBuild
{
    public class PayBuildPayManage
    {
        static readonly PayBuildPayManage instance = new PayBuildPayManage();
        public static PayBuildPayManage Instance { get { return instance; } }

        /// <summary>TEST ONLY: the answer Pay gives instead of "Fail" (e.g. "Success"); null means unpaid.
        /// Only a test's own code sets it (and sets it back to null); no start, setting or example may.</summary>
        public string AnswerForTest;

        /// <summary>Asks for payment <paramref name="payId"/> and answers at once: "Fail" (unpaid), or
        /// AnswerForTest when a test set it.</summary>
        public void Pay(int payId, Action<string> callback)
        {
            string answer = AnswerForTest ?? "Fail";
            Debug.Log("PayBuild: pay " + payId + " -> " + answer + " (no billing service here)");
            if (callback != null) callback(answer);
        }

        /// <summary>Closes the billing service in the SDK; only logged here.</summary>
        public void Exit() { Debug.Log("PayBuild: exit"); }
    }
}
