/*
 * Unpacks the compressed bundles stored in Resources into UnZipBundlePath/<game version>, using
 * one background thread per bundle. UnZipAllBundles reads a resource list and adds each target
 * path to a lock-guarded pending list. It then starts a thread that decompresses the bytes and
 * removes its path when done. Update raises AllAssetsBundleUnZipOk once after a run has started
 * and the pending list has emptied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Assets.CustomAssets.Scripts.Foundation._3rdExt.GZip;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using UnityEngine;
using ThreadPriority = System.Threading.ThreadPriority;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class AssetUnZip : Singleton<AssetUnZip>
    {
        #region 成员及属性
        private static readonly object _decompressLock = new object();
        private bool _startUnZip;
        private string _unZipBundlePath = string.Empty;

        /// <summary>
        /// Paths of packages still being written: the main thread adds them and the worker threads
        /// remove them.
        /// </summary>
        private List<string> _waitForDecompressList = new List<string>();
        public static Action AllAssetsBundleUnZipOk;
        #endregion

        #region 流程
        protected void Update()
        {
            // All additions happen inside one UnZipAllBundles call, so Update cannot see an empty
            // list before every thread has been queued. An empty resource list fires the event on
            // the next frame.
            if(_startUnZip && _waitForDecompressList.Count == 0)
            {
                _startUnZip = false;
                Utility.SafePostEvent(AllAssetsBundleUnZipOk);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            _startUnZip = false;
            _unZipBundlePath = ResourceUpdateConsts.UnZipBundlePath;
        }

        public void UnZipAllBundles()
        {
            _startUnZip = true;

            if(!Directory.Exists(ResourceUpdateConsts.UnZipBundlePath))
            {
                Directory.CreateDirectory(ResourceUpdateConsts.UnZipBundlePath);
            }

            if(!Directory.Exists(ResourceUpdateConsts.UnZipBundlePath + "/" + Utility.Instance.GameVersion))
            {
                Directory.CreateDirectory(ResourceUpdateConsts.UnZipBundlePath + "/" + Utility.Instance.GameVersion);
            }

            var serverResList = Resources.Load<TextAsset>("ZipAssetbundles/ServerResourceList").text;
            int frame = 0;
            // Running to i == Length handles a last line with no trailing newline; a "\r\n" pair
            // yields an empty segment that is skipped.
            for(int i = 0; i <= serverResList.Length; i++)
            {
                if(i == serverResList.Length || serverResList[i] == '\r' || serverResList[i] == '\n')
                {
                    string tmp = serverResList.Substring(frame, i - frame);
                    frame = i + 1;
                    if(string.IsNullOrEmpty(tmp))
                    {
                        continue;
                    }
                    // Each line is "path:md5". For example, "ui:abc" reads the resource
                    // "ZipAssetbundles/ui__MD5__abc" and writes it to ".../<version>/ui". A line
                    // without a colon throws here.
                    var tmpAssetBundleInfo = tmp.Split(':');
                    var path = tmpAssetBundleInfo[0];
                    var md5 = tmpAssetBundleInfo[1];
                    var assetName = path + "__MD5__" + md5;
                    string targetBundlePath = ResourceUpdateConsts.UnZipBundlePath + "/" + Utility.Instance.GameVersion + "/" + path;
                    lock(_decompressLock)
                    {
                        _waitForDecompressList.Add(targetBundlePath);
                    }
                    // The bytes are loaded here, before the thread starts, so the worker only
                    // receives a byte array.
                    byte[] zipData = Resources.Load<TextAsset>("ZipAssetbundles/" + assetName).bytes;
                    // One thread per package; each removes its target path from the pending list
                    // once it has finished, whether or not the write succeeded.
                    new Thread(() =>
                    {
                        try
                        {
                            UnZipFile(zipData, targetBundlePath);
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                        finally
                        {
                            AfterUnzip(targetBundlePath);
                        }
                    }).Start();
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file at the target path.
        /// </summary>
        private void UnZipFile(byte[] data, string decompressPath)
        {
            Stream src = new MemoryStream(data);
            FileStream dec = new FileStream(decompressPath, FileMode.Create);
            FileZip.UnZipStreamAndWriteFile(dec, src);
            src.Close();
            dec.Close();
        }

        private void AfterUnzip(string filePath)
        {
            lock(_decompressLock)
            {
                _waitForDecompressList.Remove(filePath);
            }
        }
        #endregion
    }
}
