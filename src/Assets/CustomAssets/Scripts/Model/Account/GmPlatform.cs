/*
 * Asks a resource server for the location and hash of the resource list, then hands a successful
 * answer to the asset bundle downloader. RequestResourceListUrlAndMd5 puts the query fields in key
 * order, signs them together with AppKey through Utility.GetStringMd5, and posts the fields plus
 * the signature as a form. UnityNet calls back into GetResourceListError, which only logs, or
 * GetResourceListOk, which parses the JSON into GmPlatformResult and forwards body.hashCode and
 * body.url to DownLoadAssetBundle.CheckDownLoadResourceList.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Account
{
    /// <summary>
    /// 对接GM platform, 获取资源更新信息.
    /// </summary>
    public class GmPlatform : NoObjSingleton<GmPlatform>
    {

        protected const string AppKey = "YOUR_APP_KEY";
        protected string DebugGmUrl = "http://203.0.113.27:8100/services/v1/resource/get/10013001";
        protected string ReleaseGmRrl = "https://accountapi1.example/services/v1/resource/get/10013001";

        public void RequestResourceListUrlAndMd5()
        {
            var postData = new WWWForm();

            // A SortedDictionary enumerates in key order, so the signed string and the posted
            // fields come out in the same order whatever the insertion order: appVersion, country,
            // isTest, osType, serverId.
            SortedDictionary<string, string> queryDic = new SortedDictionary<string, string>();
            queryDic.Add("appVersion", Application.version);
            queryDic.Add("osType", GameMain.Platform);
            queryDic.Add("country", "CN");
            queryDic.Add("isTest", "0");
            queryDic.Add("serverId", "1");

            string beforeSort = string.Empty;
            foreach (string key in queryDic.Keys)
            {
                // Every pair ends with "&", so the key term follows directly and the string reads
                // "appVersion=…&country=CN&isTest=0&osType=…&serverId=1&key=" plus AppKey, with
                // the key always last rather than sorted.
                beforeSort += string.Format("{0}={1}&", key, queryDic[key]);
            }
            beforeSort += string.Format("key={0}", AppKey);

            // The signature covers the app key, but only the query fields and sig are posted, so
            // the key itself is never sent.
            string finalSig = Utility.GetStringMd5(beforeSort);
            foreach (string key in queryDic.Keys)
            {
                postData.AddField(key, queryDic[key]);
            }
            postData.AddField("sig", finalSig);

            // Debug builds go to the debug endpoint and release builds to the release one, unless
            // the "GmPlatformUrl" setting names another address.
            string url = PlayerPrefs.GetString("GmPlatformUrl", UnityEngine.Debug.isDebugBuild ? DebugGmUrl : ReleaseGmRrl);
            // The request goes out asynchronously; the result comes back only through the two
            // callbacks below.
            UnityNet.PostRequest(url, postData, GetResourceListOk, GetResourceListError);
        }

        private void GetResourceListError(string errormsg)
        {
            UnityEngine.Debug.LogError("GmPlatForm request error: " + errormsg);

        }

        /// <summary>
        /// Code 0 is the only value treated as success; any other code is logged and the downloader
        /// is never called.
        /// </summary>
        private void GetResourceListOk(string result)
        {
            GmPlatformResult gr = JsonConvert.DeserializeObject<GmPlatformResult>(result);
            if (gr.code != 0)
            {
                UnityEngine.Debug.Log("GmPlatForm response error, code = " + gr.code + " msg: " + gr.message);
                return;
            }
            // Only hashCode and url from the body are used here; the per-resource entries in res
            // are not read.
            Singleton<DownLoadAssetBundle>.Instance.CheckDownLoadResourceList(gr.body.hashCode, gr.body.url);
        }

        /// <summary>
        /// 单个资源元数据
        /// </summary>
        public class SubRes
        {

            public string name;
            public string url;
            public string hashcode;
            public int length;
            public string zipHashCode;
            public int zipLength;

        }

        /// <summary>
        /// Mirrors the JSON "body" object. res starts as an empty list, so a response without "res"
        /// still leaves a usable list.
        /// </summary>
        public class MsgBody
        {
            public string hashCode;
            public int length;
            public string zipHashCode;
            public int zipLength;
            public string url;
            public List<SubRes> res = new List<SubRes>();
        }

        /// <summary>
        /// Top-level response envelope: code 0 means success, and message is only logged when code
        /// is non-zero.
        /// </summary>
        public class GmPlatformResult
        {
            public int code;
            public string message;
            public MsgBody body;
        }

    }
}
