/*
 * Android implementation that maps each NativeImplBase query to a static Java method through
 * CallJavaMethod, and routes incoming native messages into NativeController.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.NativeCaller
{
    public class NativeImplAndroid : NativeImplBase
    {
        private const string NativeMethodDelimiter = "$-$";

        private const string NativeGetUUIDMethod = "GetUUID";
        private const string NativeGetGAIDMethod = "GetGAID";
        private const string NativeGetCountryCodeMethod = "GetCountryCode";
        private const string NativeDestoryLoadingSplash = "destoryLoadingSplash";

        public override string GetUUID()
        {
            return CallJavaMethod.CallString(NativeGetUUIDMethod);
        }

        public override string GetGAID()
        {
            return CallJavaMethod.CallString(NativeGetGAIDMethod);
        }

        public override string GetCountryCode()
        {
            return CallJavaMethod.CallString(NativeGetCountryCodeMethod);
        }

        public override void DestoryLoadingSplash()
        {
            CallJavaMethod.Call(NativeDestoryLoadingSplash);
        }

        /// <summary>
        /// 接口数据的回传
        /// </summary>
        /// <param name="info"></param>
        private void NativeCallback(string info)
        {
            // Example: "M$-$a:-:b" splits into method "M" and data "a:-:b". RemoveEmptyEntries
            // drops empty pieces, so "M$-$" leaves one piece, and data that itself contains "$-$"
            // leaves three; both cases are logged and ignored.
            string[] splits = info.Split(new string[] { NativeMethodDelimiter }, System.StringSplitOptions.RemoveEmptyEntries);
            if (2 != splits.Length)
            {
                Debug.Log("Native Callback Info Format Error : " + info);
                return;
            }

            string methodName = splits[0];
            string rawData = splits[1];

            NativeController.Instance._HandleNativeCallback(methodName, rawData);
        }
    }
}
