/*
 * Static HTTP helpers that run as coroutines on Utility.Instance. Each public call starts a
 * coroutine that sends one UnityWebRequest, waits for it, then calls either the error handler or
 * the success handler. Protobuf requests and text and byte downloads are resolved against BaseUrl,
 * while POST forms, PUT and the log GET take full URLs. Handlers therefore run on a later frame,
 * never inside the call that started the request. Address helpers for the client IP and a URL's
 * host are also provided.
 */
using System;
using System.Collections;
using System.Net;
using System.Text;
using Assets.CustomAssets.Scripts.Foundation.Common;
using ProtoBuf;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.CustomAssets.Scripts.Foundation.Network
{
    public class UnityNet : NoObjSingleton<UnityNet>
    {
        /// <summary>
        /// Passed as the second argument to every ErrorHandler call, alongside the error message.
        /// </summary>
        private const string NetError = "NetworkError";

        /// <summary>
        /// BaseUrl
        /// </summary>
        public string BaseUrl { get; set; }

        public static string ClientIP()
        {
            string returnStr = UnityEngine.Network.player.externalIP;
            // When the external address is not known the player reports this placeholder text, and
            // the local address is used instead.
            if (returnStr.Equals("UNASSIGNED_SYSTEM_ADDRESS"))
            {
                returnStr = UnityEngine.Network.player.ipAddress;
            }

            return returnStr;
        }

        public static string ResolveIP(string url)
        {
            url = url.Replace("http://", string.Empty);
            url = url.Replace("https://", string.Empty);

            int index = url.IndexOf("/");
            if (index >= 0)
            {
                url = url.Substring(0, index);
            }

            try
            {
                // Dns.GetHostEntry blocks the calling thread until resolution finishes or fails.
                IPHostEntry host = Dns.GetHostEntry(url);
                if (host.AddressList.Length > 0)
                    return host.AddressList[0].ToString();
            }
            catch
            {
                // Lookup failures are logged and end in the empty-string result below, the same as
                // a host with no addresses.
                Debug.Log("Could not get IP for URL " + url);
            }

            return string.Empty;
        }

        /// <summary>
        /// 发送Web请求
        /// </summary>
        /// <param name="url"></param> 
        /// <param name="okHandler"></param>
        /// <typeparam name="T"></typeparam>
        /// <param name="packet"></param>
        /// <param name="errorHandler"></param>
        public static void SendWebRequest<T>(string url, IExtensible packet, OkHandler<T> okHandler,
            ErrorHandler errorHandler = null) where T : IExtensible
        {
            BaseSendWebRequest(NoObjSingleton<UnityNet>.Instance.BaseUrl + url, packet, okHandler, errorHandler);
        }

        /// <summary>
        /// 发送下载TXT文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="okHandler"></param>
        /// <param name="errorHandler"></param>
        public static void DownloadTxt(string url, DownloadTxtOk okHandler, ErrorHandler errorHandler = null)
        {
            BaseDownloadTxt(NoObjSingleton<UnityNet>.Instance.BaseUrl + url, okHandler, errorHandler);
        }

        /// <summary>
        /// 发送下载Byte
        /// </summary>
        /// <param name="url"></param>
        /// <param name="okHandler"></param>
        /// <param name="errorHandler"></param>
        public static void DownloadBytes(string url, DownloadBytesOk okHandler, ErrorHandler errorHandler)
        {
            BaseDownloadBytes(NoObjSingleton<UnityNet>.Instance.BaseUrl + url, okHandler, errorHandler);
        }

        public static void PostRequest(string url, WWWForm form, PostOkHandler okHandler, PostErrorHandler errorHandler)
        {
            // Unlike the three methods above, the url is used as given, without BaseUrl.
            Utility.Instance.StartCoroutine(RealPostRequest(url, form, okHandler, errorHandler));
        }

        public static void PutRequest(string url, string data)
        {
            Utility.Instance.StartCoroutine(RealPutRequest(url, data));
        }

        public static void HttpLogError(string url)
        {
            Utility.Instance.StartCoroutine(HttpLogRequest(url));
        }

        #region Base

        protected static void BaseSendWebRequest<T>(string url, IExtensible packet, OkHandler<T> okHandler,
            ErrorHandler errorHandler) where  T : IExtensible
        {
            // Every request uses Utility.Instance as its coroutine host, so pending requests stop
            // if that component's GameObject is deactivated or destroyed.
            Utility.Instance.StartCoroutine(RealSendWebRequest(url, packet, okHandler, errorHandler));
        }

        protected static void BaseDownloadTxt(string url, DownloadTxtOk okHandler,
            ErrorHandler errorHandler)
        {
            Utility.Instance.StartCoroutine(RealDownloadTxt(url, okHandler, errorHandler));
        }

        protected static void BaseDownloadBytes(string url, DownloadBytesOk okHandler,
            ErrorHandler errorHandler)
        {
            Utility.Instance.StartCoroutine(RealDownloadBytes(url, okHandler, errorHandler));
        }

        #endregion

        #region WWW请求

        protected static IEnumerator RealSendWebRequest<T>(string url, IExtensible packet, OkHandler<T> okHandler,
            ErrorHandler errorHandler) where T : IExtensible
        {
            // The packet is serialized to a Base64 string and sent as the POST body; the reply is
            // read back as raw bytes.
            UnityWebRequest request = UnityWebRequest.Post(url, Utility.SerializePbMsg2Base64Str(packet));

            yield return request.Send();

            // isError reports only transport failures, so an HTTP error status is checked as well.
            if (request.isError || request.responseCode >= 400)
            {
                if (errorHandler != null)
                {
                    // When only the status is bad, error may be null, so the message falls back to
                    // the status code, for example "HTTP 404".
                    errorHandler(request.error ?? ("HTTP " + request.responseCode), NetError);
                }
            }
            else
            {
                // T is the expected protobuf reply type; okHandler is invoked without a null
                // check, so callers must supply one.
                T resultMeg = Utility.DeserializePbMsgFromBytes<T>(request.downloadHandler.data);
                okHandler(resultMeg);
            }
        }

        protected static IEnumerator RealDownloadTxt(string url, DownloadTxtOk okHandler,
            ErrorHandler errorHandler)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);

            yield return request.Send();

            if (request.isError || request.responseCode >= 400)
            {
                if (errorHandler != null)
                {
                    errorHandler(request.error ?? ("HTTP " + request.responseCode), NetError);
                }
            }
            else
            {
                // Decoded by the download handler; here too okHandler must be non-null.
                okHandler(request.downloadHandler.text);
            }
        }

        protected static IEnumerator RealDownloadBytes(string url, DownloadBytesOk okHandler,
            ErrorHandler errorHandler)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);

            yield return request.Send();

            if (request.isError || request.responseCode >= 400)
            {
                if (errorHandler != null)
                {
                    errorHandler(request.error ?? ("HTTP " + request.responseCode), NetError);
                }
            }
            else
            {
                okHandler(request.downloadHandler.data);
            }
        }

        protected static IEnumerator RealPostRequest(string url, WWWForm form, PostOkHandler okHandler,
            PostErrorHandler errorHandler)
        {
            // The WWWForm becomes the form-encoded request body.
            UnityWebRequest request = UnityWebRequest.Post(url, form);

            yield return request.Send();

            if (request.isError || request.responseCode >= 400)
            {
                if (errorHandler != null)
                {
                    errorHandler(request.error ?? ("HTTP " + request.responseCode));
                }
            }
            else
            {
                // Unlike the other success paths, a null okHandler is allowed here, and the body
                // is then simply not read.
                if (okHandler != null)
                {
                    // The body is decoded explicitly as UTF-8 rather than through
                    // downloadHandler.text.
                    string content = Encoding.UTF8.GetString(request.downloadHandler.data);
                    okHandler(content);
                }
            }
        }

        protected static IEnumerator RealPutRequest(string url, string data)
        {
            UnityWebRequest request = UnityWebRequest.Put(url, data);

            yield return request.Send();

            // There is no callback; failures flagged by isError are only logged, together with the
            // url and the data sent.
            if (request.isError)
            {
                Common.EDebug.Log("UnityWebRequest.Put Error, Url: " + url + " data: " + data);
            }
        }

        protected static IEnumerator HttpLogRequest(string url)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);

            // Fire-and-forget: neither the response nor any error is inspected.
            yield return request.Send();
        }

        #endregion
    }
}
