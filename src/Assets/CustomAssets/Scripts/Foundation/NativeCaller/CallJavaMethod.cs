/*
 * Static helpers that call static methods of one fixed Java class through AndroidJavaClass on
 * Android, and do nothing on any other platform.
 */
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.NativeCaller
{
    public class CallJavaMethod
    {
        public const string ClassPath = "com.stac.gos.MainActivity.GOSActivity";

        public static void Call(string method, params object[] args)
        {
            //判断是什么平台运行
            if (Application.platform == RuntimePlatform.Android)
            {
                //声明一个class类型，指向Java的类
                using (AndroidJavaClass jc = new AndroidJavaClass(ClassPath))
                {
                    // A new class reference is made for each call and released by the using block
                    // when the call returns.
                    jc.CallStatic(method, args);
                }
            }
        }

        public static string CallString(string method, params object[] args)
        {
            //判断是什么平台运行
            if (Application.platform == RuntimePlatform.Android)
            {
                //声明一个class类型，指向Java的类
                using (AndroidJavaClass jc = new AndroidJavaClass(ClassPath))
                {
                    return jc.CallStatic<string>(method, args);
                }
            }
            else
            {
                // On platforms other than Android callers get an empty string rather than null.
                return string.Empty;
            }
        }
    }
}
