/*
 * Singleton bridge between game code and platform native code. Init attaches a platform
 * implementation to a new GameObject, on Android only. The query methods delegate to that
 * implementation and fall back to local values when there is none. Native results come back as a
 * method name plus a raw string, which _HandleNativeCallback parses into a list of item lists and
 * hands to every callback registered for that name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.NativeCaller
{
    /// <summary>
    /// 平台调用控制器
    /// </summary>
    public class NativeController : Common.NoObjSingleton<NativeController>
    {
        /// <summary>
        /// Separates parameters in raw native data; ITEM_DELIMITER below separates the items inside
        /// one parameter.
        /// </summary>
        private const string PARAMETER_DELIMITER = ";-;";
        private const string ITEM_DELIMITER = ":-:";

        private const string NATIVE_GAME_OBJECT = "NATIVE_GAME_OBJECT";

        /// <summary>
        /// 回调函数代理
        /// </summary>
        /// <param name="parameters">Manager发来的消息体</param>
        public delegate void HandleNativeCallback(List<List<string>> parameters);

        private NativeImplBase _impl;
        private Dictionary<string, List<HandleNativeCallback>> _callbackMap;

        protected override void Init()
        {
            RuntimePlatform rp = Application.platform;

            // The GameObject is created on every platform, but only Android attaches a component
            // to it.
            GameObject obj = new GameObject(NATIVE_GAME_OBJECT);
            switch (rp)
            {
                case RuntimePlatform.Android:
                {
                    _impl = obj.AddComponent<NativeImplAndroid>();
                }
                break;
                // No implementation is attached for iOS, so _impl stays null and the fallbacks
                // below apply, as on every other platform.
                case RuntimePlatform.IPhonePlayer:
                {
                }
                break;
                default:
                    break;
            }

            // Created here, so RegisterNativeCallback and _HandleNativeCallback rely on Init
            // having run first.
            _callbackMap = new Dictionary<string, List<HandleNativeCallback>>();
        }

        /// <summary>
        /// 消除启动屏幕
        /// </summary>
        public void DestoryLoadingSplash()
        {
            if (null != _impl)
            {
                _impl.DestoryLoadingSplash();
            }
        }

        /// <summary>
        /// 获取UUID
        /// </summary>
        /// <returns></returns>
        public string GetUUID()
        {
            if (null == _impl)
            {
                // Fallback: a fresh random GUID as 32 hex digits without dashes, different on
                // every call, so it is not a stable id.
                return System.Guid.NewGuid().ToString().Replace("-", string.Empty);
            }

            return _impl.GetUUID();
        }

        /// <summary>
        /// 获取GAID
        /// </summary>
        /// <returns></returns>
        public string GetGAID()
        {
            if (null == _impl)
            {
                return System.Guid.NewGuid().ToString().Replace("-", string.Empty);
            }

            return _impl.GetGAID();
        }

        /// <summary>
        /// 获取国家码
        /// </summary>
        /// <returns></returns>
        public string GetCountryCode()
        {
            if (null == _impl)
            {
                // Fixed placeholder used when there is no native implementation.
                return "unknown";
            }

            return _impl.GetCountryCode();
        }

        /// <summary>
        /// 注册回调函数
        /// 将目标回调问函数绑定到特定method上
        /// </summary>
        /// <param name="method"></param>
        /// <param name="callback"></param>
        public void RegisterNativeCallback(string method, HandleNativeCallback callback)
        {
            // A null callback is ignored; the same callback registered twice is stored twice and
            // runs twice per event.
            if (null != callback)
            {
                List<HandleNativeCallback> callbackList = null;
                if (!_callbackMap.TryGetValue(method, out callbackList))
                {
                    callbackList = new List<HandleNativeCallback>();
                    _callbackMap.Add(method, callbackList);
                }

                callbackList.Add(callback);
            }
        }

        /// <summary>
        /// 处理Native层回调
        /// </summary>
        /// <param name="method"></param>
        /// <param name="rawData"></param>
        public void _HandleNativeCallback(string method, string rawData)
        {
            List<HandleNativeCallback> callbackList = null;
            // Events for a method with no registered callback are dropped without parsing.
            if (_callbackMap.TryGetValue(method, out callbackList))
            {
                // Iterating a copy lets a callback register more callbacks for the same method
                // without altering the list being enumerated; those run from the next event on.
                List<HandleNativeCallback> copiedCallbackList = new List<HandleNativeCallback>(callbackList);
                // Parsed once, and the same list object is passed to every callback, so a change
                // one callback makes is seen by the callbacks after it.
                List<List<string>> parameters = ParseRawData(rawData);
                foreach (HandleNativeCallback callback in copiedCallbackList)
                {
                    callback(parameters);
                }
            }
        }

        /// <summary>
        /// 将Native返回data解析为实际具体的数据
        /// </summary>
        /// <param name="rawData"></param>
        /// <returns></returns>
        private static List<List<string>> ParseRawData(string rawData)
        {
            List<List<string>> result = new List<List<string>>();

            // Example: "a:-:b;-;c" gives [["a","b"],["c"]]; StringSplitOptions.None keeps empty
            // pieces, so an empty rawData gives one parameter holding one empty item.
            string[] stringParameters = rawData.Split(new string[] { PARAMETER_DELIMITER }, System.StringSplitOptions.None);
            foreach (string parameter in stringParameters)
            {
                string[] items = parameter.Split(new string[] { ITEM_DELIMITER }, System.StringSplitOptions.None);
                result.Add(new List<string>(items));
            }

            return result;
        }
    }
}
