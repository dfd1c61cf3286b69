/*
 * Keeps the gds archive gds.zip matching a checksum supplied by the server. CheckDownloadGdsZip
 * compares the local archive's MD5 with that value and either posts AllGdsUpdateOk at once or
 * queues a download through Game.Download tagged ResourceUpdateType.Gds. The success and failure
 * handlers registered in Start act only on downloads with that tag. A success is checked again and
 * unpacked into GdsPath on a worker thread before completion is posted; a failure posts completion
 * straight away. Start must run before CheckDownloadGdsZip, because Init fills the game version
 * used in the URL.
 */
using System;
using System.IO;
using System.Threading;
using Assets.CustomAssets.Scripts.Foundation._3rdExt.GZip;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    public class GdsUpdate : Singleton<GdsUpdate>
    {
        public string Platform
        {
            get
            {
                return _platform;
            }
            set
            {
                _platform = value;
            }
        }
        /// <summary>
        /// gds文件全部下载完毕
        /// </summary>
        public static Action AllGdsUpdateOk;
        public static Action<long, long> OnGdsUpdateProgress;

        string _downloadGdsUrl;
        string _gdsZipMd5Server;

        string _gameVersion;
        string _platform;
        string _gdsListPath;
        protected void Start()
        {
            Game.Event.RegisterHandler(EventId.DownloadSuccess, OnDownloadSuccess);
            Game.Event.RegisterHandler(EventId.DownloadFailure, OnDownloadFailure);
            Init();
        }

        protected void Init()
        {
            Platform = "android";
            _gameVersion = Singleton<Utility>.Instance.GameVersion;
            _gdsListPath = ResourceUpdateConsts.GdsListPath;
        }

        public void CheckDownloadGdsZip(string gdsMd5, string url)
        {
            // A base of X yields X/gds/<game version>/. The expected MD5 is kept for the check
            // after the download.
            _downloadGdsUrl = url + "/gds/" + _gameVersion + "/";
            _gdsZipMd5Server = gdsMd5;
            var md5 = GetGdsZipMd5();
            if (md5 != _gdsZipMd5Server)
            {
                DownloadGdsZip();
                return;
            }
			Common.Utility.SafePostEvent(AllGdsUpdateOk);
        }

        void DownloadGdsZip()
        {
            var fullpath = Path.Combine(_gdsListPath, ResourceUpdateConsts.GdsPath);
            var localName = Path.Combine(fullpath,"gds.zip");
            // The expected MD5 travels in the remote name, as gds.zip__MD5__ followed by the
            // checksum.
            var remoteName = _downloadGdsUrl + "gds.zip" + "__MD5__" + _gdsZipMd5Server;
            Game.Download.AddDownload(localName, remoteName, ResourceUpdateType.Gds);
        }

        string GetGdsZipMd5()
        {
            // The local checksum is read from gds.zip directly under GdsPath, the folder the
            // archive is unpacked into.
            var fullPath = Path.Combine(ResourceUpdateConsts.GdsPath, "gds.zip");
            return Common.Utility.GetFileMd5(fullPath);
        }

        void OnDownloadSuccess(object sender, GameEventArgs e)
        {
            var downloadArgs = e as DownloadSuccessEventArgs;
            // Downloads of other update types raise this same event and are ignored here.
            if ((ResourceUpdateType) downloadArgs.UserData != ResourceUpdateType.Gds)
                return;

            // The downloaded file is checked again before unpacking; on a mismatch nothing is
            // unpacked and completion is posted with the tables as they were, so the update flow
            // goes on and the archive is fetched again next check.
            var md5 = Common.Utility.GetFileMd5(downloadArgs.DownloadPath);
            if (md5 == _gdsZipMd5Server)
            {
                // Unpacking runs off the calling thread; AllGdsUpdateOk is posted only after
                // UnZipToMutiFiles returns.
                new Thread(() =>
                {
                    FileZip.UnZipToMutiFiles(downloadArgs.DownloadPath, ResourceUpdateConsts.GdsPath);
                    Common.Utility.SafePostEvent(AllGdsUpdateOk);
                }).Start();
            }
            else
            {
                Debug.LogWarning("GdsZip Md5 wrong, local: " + md5 + "  server:" + _gdsZipMd5Server);
                Common.Utility.SafePostEvent(AllGdsUpdateOk);
            }
        }

        void OnDownloadFailure(object sender, GameEventArgs e)
        {
            var downloadArgs = e as DownloadFailureEventArgs;
            if (downloadArgs == null || (ResourceUpdateType)downloadArgs.UserData != ResourceUpdateType.Gds)
                return;
            // As on a checksum mismatch, the update flow goes on with the tables as they were.
            Common.Utility.SafePostEvent(AllGdsUpdateOk);
        }

    }
}
