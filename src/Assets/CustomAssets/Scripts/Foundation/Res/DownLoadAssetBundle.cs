/*
 * Brings the asset bundles under the resource folder into line with a server resource list.
 * CheckDownLoadResourceList either fetches a new list or reuses the cached ServerResourceList.txt.
 * CheckDownloadResources then compares that list with LocalResourceList.txt by MD5, deletes files
 * the server no longer lists, and splits changed files into two groups. Necessary downloads are
 * all submitted at once; background downloads are submitted by a coroutine as download agents free
 * up, once AllNecessaryResUpdateOk fires. Download progress, success and failure events keep
 * running byte totals, retry a failing URI up to three times, and hand finished files to a worker
 * thread that decompresses them, checks their MD5 and records them in the local list under
 * _decompressLock. Update polls the byte totals and the pending-decompress lists to fire the two
 * completion actions.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Assets.CustomAssets.Scripts.Foundation._3rdExt.GZip;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using Assets.CustomAssets.Scripts.Foundation.Network;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    /// <summary>
    /// Singleton that owns the whole update pass. Init must have run, which happens in Start,
    /// before CheckDownLoadResourceList is called, because the URLs and paths are built from the
    /// fields Init sets.
    /// </summary>
    public class DownLoadAssetBundle : Singleton<DownLoadAssetBundle>
    {
        #region 成员变量
        /// <summary>
        /// Fired once the necessary files are in place. CheckDownloadResources posts it directly
        /// when nothing necessary must be fetched; otherwise Update posts it. OnEnable hooks the
        /// background download start onto it.
        /// </summary>
        public static Action AllNecessaryResUpdateOk; //Assetbundle更新完毕
        /// <summary>
        /// Base URL ending in a slash, set by CheckDownLoadResourceList; every download URI is this
        /// plus a remote file name.
        /// </summary>
        private string _downloadResourceUrl;  //请求更新资源的地址
        private string _gameVersion;//游戏版本
        private string _platform;//平台
        private string _resourceListPath;//存放资源的本地路径

        private string _resourceListMd5FromServer;
        /// <summary>
        /// Keyed by file name relative to the resource folder. It is filled from the server list
        /// text and holds the reference MD5 for every check.
        /// </summary>
        private Dictionary<string, ResourceFileInfo> _serverResFileDictionary = new Dictionary<string, ResourceFileInfo>();//fileName.assetbundle fileMd5
        /// <summary>
        /// Same key shape, read from LocalResourceList.txt. It is updated after each verified
        /// decompress and then rewritten to disk.
        /// </summary>
        private Dictionary<string, ResourceFileInfo> _localResFileDictionary = new Dictionary<string, ResourceFileInfo>();  //fileName.assetbundle fileMd5 fileSize
        /// <summary>
        /// Failure count per download URI, so retries of the same file share one counter whatever
        /// serial id each attempt gets.
        /// </summary>
        private readonly Dictionary<string, int> _fileDownloadRetryTimes = new Dictionary<string, int>();//下载重试

        /// <summary>
        /// Sum of the listed sizes of the necessary files queued by CheckDownloadResources. Update
        /// treats the necessary pass as done once the downloaded total reaches it.
        /// </summary>
        private long _needDownLoadNecessaryFileTotal; //需要更新的必要文件总大小
        private long _needDownLoadBackgroundFileTotal; //需要更新的后台文件总大小
        /// <summary>
        /// Bytes already counted into a running total for each live download serial id, shared by
        /// both kinds of download. Progress events add only the difference from this value, and a
        /// failure subtracts it back out.
        /// </summary>
        private readonly Dictionary<int, long> _curFileSizeByDownloadId = new Dictionary<int, long>();
        private long _hasDownloadedNecessaryFileSizeTotal; //当前已经下载文件的总大小
        private long _hasDownloadedBackgroundFileSizeTotal; //当前已经下载文件的总大小

        /// <summary>
        /// Filled by CheckDownloadResources and emptied completely by DownloadResources.
        /// </summary>
        private Queue<NecessaryDownLoadQueueItem> _necessaryDownLoadQueue =
            new Queue<NecessaryDownLoadQueueItem>(); //下载队列

        /// <summary>
        /// Background items are added with their list priority; the coroutine pops from this list
        /// while download agents are free.
        /// </summary>
        private BackgroundDownloadList<BackgroundDownloadQueueItem> _backgroundDownloadList =
            new BackgroundDownloadList<BackgroundDownloadQueueItem>(); //下载队列

        /// <summary>
        /// Paths whose download has finished but whose decompress thread has not yet finished
        /// AfterDecompress. The main thread and worker threads both write it, so every change goes
        /// through _decompressLock.
        /// </summary>
        private List<string> _waitForDecompressNecessaryList = new List<string>(); //等待解压文件
        private List<string> _waitForDecompressBackgroundList = new List<string>(); //等待解压文件

        /// <summary>
        /// Static, so every instance and thread shares this one lock.
        /// </summary>
        private static readonly object _decompressLock = new object();//解压需要加锁

        /// <summary>
        /// Set when necessary downloads are submitted and cleared by Update after it fires
        /// AllNecessaryResUpdateOk, so that action fires once per pass.
        /// </summary>
        private bool _startDownloadNecessary;//开始执行DownloadNecessary
        /// <summary>
        /// True after a progress event and false after a success event. Update only fires
        /// completion while this is false, that is, when the latest necessary event was a success
        /// rather than progress.
        /// </summary>
        private bool _updateDownloadNecessary;//是否正在下载DownloadNecessary
        private bool _startDownloadBackground;//开始执行DownloadBackground
        private bool _updateDownloadBackground;//是否正在下载DownloadBackground
        /// <summary>
        /// Guards StartDownloadResourcesBackground so the background coroutine is started only
        /// once.
        /// </summary>
        private bool _isStartDownloadBackgroundAsset;//是否已经开始下载背景AssetBundle
        #endregion

        #region 方法
        protected void OnEnable()
        {
            // AllNecessaryResUpdateOk is static, so this subscription outlives the component
            // unless OnDisable removes it.
            DownLoadAssetBundle.AllNecessaryResUpdateOk += StartDownloadResourcesBackground;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            DownLoadAssetBundle.AllNecessaryResUpdateOk -= StartDownloadResourcesBackground;
        }

        protected void Start()
        {
            // All three handlers tell necessary downloads from background ones by casting the
            // UserData passed to Game.Download.AddDownload back to ResourceUpdateType.
            Game.Event.RegisterHandler(EventId.DownloadSuccess, OnDownloadSuccess);
            Game.Event.RegisterHandler(EventId.DownloadUpdate, OnDownloadUpdate);
            Game.Event.RegisterHandler(EventId.DownloadFailure, OnDownloadFailure);

            Init();
        }

        protected void Init()
        {
            // Fixed platform segment used in every resource URL built by CheckDownLoadResourceList
            // and DownloadResourceList.
            _platform = "android";
            _gameVersion = Singleton<Utility>.Instance.GameVersion;
            _resourceListPath = ResourceUpdateConsts.ResourceListPath;
            _fileDownloadRetryTimes.Clear();
        }

        protected void Update()
        {
            // Necessary completion needs three things at once: the pass has started, the byte
            // total has been reached, and no file is still waiting to decompress.
            if (_startDownloadNecessary && !_updateDownloadNecessary)
            {
                if (_hasDownloadedNecessaryFileSizeTotal >= _needDownLoadNecessaryFileTotal)
                {
                    lock (_decompressLock)
                    {
                        // Checked under the lock because decompress threads remove entries from
                        // this list.
                        if (_waitForDecompressNecessaryList.Count == 0)
                        {
                            Utility.SafePostEvent(AllNecessaryResUpdateOk);

                            // Clearing the flag stops the action from being posted again on later
                            // frames.
                            _startDownloadNecessary = false;
                        }
                    }
                }
            }

            // Same completion test for the background pass, using its own totals and its own wait
            // list.
            if (_startDownloadBackground && !_updateDownloadBackground)
            {
                if (_hasDownloadedBackgroundFileSizeTotal >= _needDownLoadBackgroundFileTotal)
                {
                    lock (_decompressLock)
                    {
                        if (_waitForDecompressBackgroundList.Count == 0)
                        {
                            Utility.SafePostEvent(AllBackgroundResUpdateOk);

                            _startDownloadBackground = false;
                        }
                    }
                }
            }
        }

        public void CheckDownLoadResourceList(string md5, string url)
        {
            // Example: url U and game version V give U/android/V/, which DownloadResources later
            // prefixes to each remote file name.
            _downloadResourceUrl = url + "/" + _platform + "/" + _gameVersion + "/";
            _resourceListMd5FromServer = md5;

            var needDownload = false;
            // MD5 of the cached ServerResourceList.txt, compared with the MD5 the caller supplies.
            var localMd5 = GetServerResourceListMd5FromLocal();
            // An empty or null md5 never triggers a download; the cached list is used as it is.
            if (!string.IsNullOrEmpty(md5))
            {
                if (localMd5 != md5)
                {
                    needDownload = true;
                }
            }

            if (needDownload)
            {
                DownloadResourceList(url, md5);
            }
            else
            {
                // When the hashes match, the cached list is parsed instead of downloading a new
                // one. A parse error here deletes the cached file and leaves the server dictionary
                // empty.
                ReadServerResourceListFile();
                CheckDownloadResources();
            }
        }

        private string GetServerResourceListMd5FromLocal()
        {
            var localUrl = Path.Combine(_resourceListPath, "ServerResourceList.txt");
            return Utility.GetFileMd5(localUrl);
        }

        private void DownloadResourceList(string url, string md5)
        {
            // The list is requested under the same name__MD5__hash scheme as the bundles, but
            // without the .bytes suffix.
            var serverUrl = url + "/" + _platform + "/" + _gameVersion + "/"
                                + "ServerResourceList.txt" + "__MD5__" + md5;

            UnityNet.DownloadTxt(serverUrl, DownloadBundleListOk, null);
        }

        private void DownloadBundleListOk(string txt)
        {
            // A parse exception here is not caught, so neither CheckDownloadResources nor the save
            // runs.
            _serverResFileDictionary = ParseResourceList(txt);
            CheckDownloadResources();
            // The raw text is cached so that a later call whose md5 matches its hash reads it back
            // instead of downloading it again.
            Utility.UtilityStartCoroutine(SaveServerResourceListCoroutine(txt));
        }

        /// <summary>
        /// 解析下载的serverResFileDictionary
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, ResourceFileInfo> ParseResourceList(string bundleListTxt)
        {
            var resFileDictionary = new Dictionary<string, ResourceFileInfo>();
            string bundleData;
            var lineIndex = 0;
            // The loop runs one index past the end so that a last line with no trailing newline is
            // still parsed when i equals Length.
            for (var i = 0; i <= bundleListTxt.Length; i++)
            {
                // Every carriage return or line feed ends a line, so a CRLF pair yields an empty
                // line that the next check skips.
                if (i < bundleListTxt.Length && bundleListTxt[i] != '\r' && bundleListTxt[i] != '\n')
                    continue;
                bundleData = bundleListTxt.Substring(lineIndex, i - lineIndex);
                lineIndex = i + 1;
                if (string.IsNullOrEmpty(bundleData))
                    continue;
                // Line format is name:md5:downloadType:size:priority, the order SaveResourceList
                // writes; fields past the fifth are ignored. For example,
                // "ui/a:abc:NecessaryAssetbundles:1024:2" gives key ui/a, size 1024 and priority
                // 2. A line with fewer than five fields, or a non-numeric size or priority,
                // throws.
                var array = bundleData.Split(':');
                var name = array[0];
                // Names that would resolve outside the resource folder are dropped before any
                // other field is read.
                if (!IsInsideResourceFolder(name))
                    continue;
                var md5 = array[1];
                var downloadType = array[2];
                var size = long.Parse(array[3]);
                var priority = int.Parse(array[4]);

                var resourceFileInfo = new ResourceFileInfo(md5, size, downloadType, priority);


                // A repeated name keeps the values from its last line.
                if (!resFileDictionary.ContainsKey(name))
                    resFileDictionary.Add(name, resourceFileInfo);
                else
                {
                    resFileDictionary[name] = resourceFileInfo;
                }
            }
            return resFileDictionary;
        }

        private bool IsInsideResourceFolder(string name)
        {
            try
            {
                // The base is normalized to end with exactly one separator, so a sibling folder
                // that shares the prefix, such as res2 next to res, does not pass the StartsWith
                // test.
                var basePath = Path.GetFullPath(string.IsNullOrEmpty(_resourceListPath) ? "." : _resourceListPath)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Relative segments are resolved here: base /data/res/ with name ../x gives
                // /data/x, which fails the test. A rooted name replaces the base in Path.Combine
                // and is judged by where it points.
                var fullPath = Path.GetFullPath(Path.Combine(basePath, name));
                return fullPath.StartsWith(basePath, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                // Names that Path rejects, such as those with invalid characters, count as outside
                // the folder.
                return false;
            }
        }


        /// <summary>
        /// 对比MD5，检查本地需要下载的资源
        /// </summary>
        private void CheckDownloadResources()//这里比较重要
        {
            // Per-pass counters are reset before queuing; items already in the necessary queue or
            // the background list are not cleared here.
            _curFileSizeByDownloadId.Clear();
            _needDownLoadNecessaryFileTotal = 0;
            _needDownLoadBackgroundFileTotal = 0;

            // The local list must be read before the comparison and before DeleteUnusefulRes,
            // because both of them use it.
            ReadLocalBundleListFile();

            foreach (var item in _serverResFileDictionary)
            {
                bool needDownload;
                // A file is fetched when it is missing locally or its listed MD5 differs; the
                // files on disk are not hashed here.
                if (_localResFileDictionary.ContainsKey(item.Key))
                    needDownload = _localResFileDictionary[item.Key].Md5 != item.Value.Md5;
                else
                    needDownload = true; //如果是新资源，那么本地是没有的

                // The remote name carries the hash: ui/a with MD5 abc becomes
                // ui/a__MD5__abc.bytes, while the local name stays ui/a.
                string remoteFileName = item.Key + "__MD5__" + item.Value.Md5 + BytesExtension;
                string localFileName = item.Key;
                // The type string is compared with the enum names; an entry whose type matches
                // neither is neither downloaded nor registered with LoadingAssetBundle.
                var downloadType = item.Value.DownloadType;
                var priority = item.Value.Priority;
                var size = item.Value.Size;

                if (needDownload)
                {
                    //判断下载类型，区分是必要更新的还是后台更新的
                    if (downloadType == ResourceUpdateType.NecessaryAssetbundles.ToString())
                    {
                        NecessaryDownLoadQueueItem downLoadItem = new NecessaryDownLoadQueueItem(remoteFileName, localFileName, downloadType, priority, item.Value.Size);
                        // Listed sizes add up into the target that Update compares with the
                        // downloaded bytes.
                        _needDownLoadNecessaryFileTotal += item.Value.Size;

                        _necessaryDownLoadQueue.Enqueue(downLoadItem);

                        // Each queued file is registered with LoadingAssetBundle as waiting, at
                        // zero progress; the boolean flag is false here and true for background
                        // entries.
                        LoadingAssetBundle.AssetBundleItem assetBundleItem = new LoadingAssetBundle.AssetBundleItem(localFileName, DownloadState.WaitToDownload, Path.Combine(_resourceListPath, localFileName), 0, false, size, priority);
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic.Add(localFileName, assetBundleItem);
                    }
                    if (downloadType == ResourceUpdateType.BackgroundAssetbundles.ToString())
                    {
                        var downLoadItem = new BackgroundDownloadQueueItem(remoteFileName, localFileName, downloadType, priority, item.Value.Size);
                        _needDownLoadBackgroundFileTotal += item.Value.Size;
                       
                        // Background items carry their list priority into the list, and none of
                        // them start until the background coroutine runs.
                        _backgroundDownloadList.Add(downLoadItem, priority);

                        LoadingAssetBundle.AssetBundleItem assetBundleItem = new LoadingAssetBundle.AssetBundleItem(localFileName, DownloadState.WaitToDownload, Path.Combine(_resourceListPath, localFileName), 0, true, size, priority);
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic.Add(localFileName, assetBundleItem);
                    }
                }
                else
                {
                    //判断下载类型，区分是必要更新的还是后台更新的
                    if (downloadType == ResourceUpdateType.NecessaryAssetbundles.ToString())
                    {
                        // Up-to-date files are still registered, already in the success state, so
                        // LoadingAssetBundle sees every listed file of either type.
                        LoadingAssetBundle.AssetBundleItem assetBundleItem = new LoadingAssetBundle.AssetBundleItem(localFileName, DownloadState.SuccessDownload, Path.Combine(_resourceListPath, localFileName), 0, false, size, priority);
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic.Add(localFileName, assetBundleItem);
                    }
                    if (downloadType == ResourceUpdateType.BackgroundAssetbundles.ToString())
                    {
                        LoadingAssetBundle.AssetBundleItem assetBundleItem = new LoadingAssetBundle.AssetBundleItem(localFileName, DownloadState.SuccessDownload, Path.Combine(_resourceListPath, localFileName), 0, true, size, priority);
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic.Add(localFileName, assetBundleItem);
                    }                    
                }
            }
            
            // Runs after the loop, so only names absent from the server list are removed.
            DeleteUnusefulRes();

            // With nothing necessary to fetch, the completion action is posted at once.
            // _startDownloadNecessary stays false, so Update does not post it a second time.
            if (_necessaryDownLoadQueue.Count > 0)
            {
                DownloadResources();
            }
            else
            {
                Utility.SafePostEvent(AllNecessaryResUpdateOk);
            }
        }


        /// <summary>
        /// 读取本地资源文件列表
        /// </summary>
        private void ReadLocalBundleListFile()
        {
            _localResFileDictionary = ReadResourceListFile("LocalResourceList.txt");
        }


        /// <summary>
        /// 读取本地资源文件列表
        /// </summary>
        private void ReadServerResourceListFile()
        {
            _serverResFileDictionary = ReadResourceListFile("ServerResourceList.txt");
        }


        /// <summary>
        /// 读取本地资源文件列表
        /// </summary>
        private Dictionary<string, ResourceFileInfo> ReadResourceListFile(string fileName)
        {
            var fileFullName = Path.Combine(_resourceListPath, fileName);
            var txt = Utility.ReadFromFile(fileFullName);
            var resFileDictionary = new Dictionary<string, ResourceFileInfo>();
            try
            {
                resFileDictionary = ParseResourceList(txt);
            }
            catch (Exception)
            {
                // A list that cannot be parsed is deleted and treated as empty. For the local list
                // this makes every server file count as missing; for the server list the pass runs
                // with no entries.
                File.Delete(fileFullName);
            }
            return resFileDictionary;
        }


        private void DeleteUnusefulRes()
        {
            // Names are copied into a list first, because removing from the dictionary while
            // enumerating its keys would throw. An empty server list therefore removes every
            // listed local file.
            List<string> temp = (from bundleName in _localResFileDictionary.Keys
                                 where !_serverResFileDictionary.ContainsKey(bundleName)
                                 select bundleName).ToList();
            for (int i = 0; i < temp.Count; i++)
            {
                var file = temp[i];
                var deleteFileFullPath = Path.Combine(_resourceListPath, file);
                // Only the local dictionary changes here; LocalResourceList.txt is rewritten on
                // the next verified decompress.
                Utility.DeleteFile(deleteFileFullPath);
                _localResFileDictionary.Remove(file);
            }
            temp.Clear();
        }

        /// <summary>
        /// 必要更新资源
        /// </summary>
        private void DownloadResources()
        {
            // All necessary downloads are handed to the download manager in one go; how many run
            // at once is up to the manager.
            while (_necessaryDownLoadQueue.Count > 0)
            {
                var downLoadItem = _necessaryDownLoadQueue.Dequeue();

                var pathTmp = _resourceListPath;
                // The file is saved under its local name plus .compress, and OnDownloadSuccess
                // strips that suffix to find where to decompress it.
                var downloadPath = Path.Combine(pathTmp, downLoadItem.LocalFileName) + CompressSuffix;
                var downloadUri = _downloadResourceUrl + downLoadItem.RemoteFileName;
                var serialId = Game.Download.AddDownload(downloadPath, downloadUri, ResourceUpdateType.NecessaryAssetbundles);
                // Setting this flag is what lets Update start watching for necessary completion.
                _startDownloadNecessary = true;

                TrackController.Track(TrackCategory.DOWNLOAD, serialId + "_StartDownloadNecessaryAsset_" + downloadPath);

                // Start time per serial id, used on success or failure to log the elapsed seconds.
                if (_trackDownLoadTimeDic.ContainsKey(serialId))
                {
                    _trackDownLoadTimeDic[serialId] = Time.time;
                }
                else
                {
                    _trackDownLoadTimeDic.Add(serialId, Time.time);
                }
            }
        }

        /// <summary>
        /// 开始更新背景AssetBundle
        /// </summary>
        private void StartDownloadResourcesBackground()
        {
            // Subscribed to AllNecessaryResUpdateOk in OnEnable.
            if (!_isStartDownloadBackgroundAsset)
            {
                Utility.UtilityStartCoroutine(DownloadResourcesBackground());
                _isStartDownloadBackgroundAsset = true;
            }
        }

        /// <summary>
        /// Start times in Time.time seconds, keyed by serial id; entries are never removed.
        /// </summary>
        private Dictionary<int, float> _trackDownLoadTimeDic = new Dictionary<int, float>();//统计下载日志，单位 sec(s)
        //记录一下下载的AssetBundle和他的ID
        private Dictionary<int, BackgroundDownloadQueueItem> _currentBackgroundDownloadDic = new Dictionary<int, BackgroundDownloadQueueItem>();
        /// <summary>
        /// Runs for the rest of the component's life and checks once per frame; when the list is
        /// empty it simply waits for a later frame.
        /// </summary>
        private IEnumerator DownloadResourcesBackground()
        {
            while (true)
            {
                // No more background downloads are started than the manager reports as free
                // agents. Items leave _currentBackgroundDownloadDic on success or on final
                // failure, which frees a slot. A retry takes over the slot of the attempt it
                // replaces.
                while (_backgroundDownloadList.Count > 0
                    && _currentBackgroundDownloadDic.Count < Game.Download.FreeAgentCount)
                {
                    var downLoadItem = _backgroundDownloadList.Pop();
                    var downloadPath = Path.Combine(_resourceListPath, downLoadItem.LocalFileName) + CompressSuffix;
                    var downloadUri = _downloadResourceUrl + downLoadItem.RemoteFileName;

                    // UserData tags the download as background so the event handlers route it to
                    // the right branch.
                    var serialId = Game.Download.AddDownload(downloadPath, downloadUri, ResourceUpdateType.BackgroundAssetbundles);
                    // Registered under the serial id so that success, failure or a retry can find
                    // and release this slot.
                    _currentBackgroundDownloadDic.Add(serialId, downLoadItem);
                    _startDownloadBackground = true;
                    TrackController.Track(TrackCategory.DOWNLOAD, serialId + "_StartDownloadBackgroundAsset_" + downloadPath);

                    if (_trackDownLoadTimeDic.ContainsKey(serialId))
                    {
                        _trackDownLoadTimeDic[serialId] = Time.time;
                    }
                    else
                    {
                        _trackDownLoadTimeDic.Add(serialId, Time.time);
                    }
                }
                // Yields each frame, so slots freed by events are reused on the next frame.
                yield return null;
            }
        }

        /// <summary>
        /// The file is written on the coroutine's first step, when it is started; the yield only
        /// ends the coroutine.
        /// </summary>
        private IEnumerator SaveServerResourceListCoroutine(string txt)
        {
            var fullPath = Path.Combine(_resourceListPath, "ServerResourceList.txt");
            Utility.WriteToFile(fullPath, txt);
            yield return null;
        }


        private void OnDownloadSuccess(object sender, GameEventArgs e)
        {
            // UserData is cast back to ResourceUpdateType to pick the necessary or the background
            // branch.
            var ne = (DownloadSuccessEventArgs)e;
            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.NecessaryAssetbundles)
            {
                // The per-id counter is dropped, but its bytes stay in the running total.
                _curFileSizeByDownloadId.Remove(ne.SerialId);

                var compressPath = ne.DownloadPath;
                // Example: resource folder /r and download path /r/ui/a.compress give decompress
                // path /r/ui/a and asset name ui/a. This relies on exactly one separator after the
                // folder.
                var decompressPath = compressPath.Substring(0, compressPath.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                // Added before the worker starts, so Update never sees an empty list while this
                // file still waits to be decompressed.
                lock (_decompressLock)
                {
                    _waitForDecompressNecessaryList.Add(decompressPath);
                }

                // Clears the in-progress flag that Update waits on.
                _updateDownloadNecessary = false;

                if (_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_DownloadSuccessNecessaryAsset_" + decompressPath, Time.time - _trackDownLoadTimeDic[ne.SerialId]);
                }

                // Decompression and the MD5 check run off the main thread; AfterDecompress hands
                // the LoadingAssetBundle state change to Utility.ActionOnLateUpdate.
                new Thread(() =>
                {
                    UnZipFile(compressPath, decompressPath);
                    AfterDecompress(decompressPath, ResourceUpdateType.NecessaryAssetbundles, assetName);
                }).Start();
            }
            //处理后台更新的资源
            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.BackgroundAssetbundles)
            {
                // Besides dropping the byte counter, this branch frees the download's slot in
                // _currentBackgroundDownloadDic so the coroutine can start another file.
                _curFileSizeByDownloadId.Remove(ne.SerialId);
                //dispath下载的缓冲区，如果这个id在，那么就先移除
                if (_currentBackgroundDownloadDic.ContainsKey(ne.SerialId))
                {
                    _currentBackgroundDownloadDic.Remove(ne.SerialId);
                }


                var compressPath = ne.DownloadPath;
                var decompressPath = compressPath.Substring(0, compressPath.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                lock (_decompressLock)
                {
                    _waitForDecompressBackgroundList.Add(decompressPath);
                }

                _updateDownloadBackground = false;

                if (_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_DownloadSuccessBackgroundAsset_" + decompressPath, Time.time - _trackDownLoadTimeDic[ne.SerialId]);
                }

                // Same worker pattern as the necessary branch, tagged as background.
                new Thread(() =>
                {
                    UnZipFile(compressPath, decompressPath);//解压
                    AfterDecompress(decompressPath, ResourceUpdateType.BackgroundAssetbundles, assetName);
                }).Start();
            }

        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="compressPath"></param>
        /// <param name="decompressPath"></param>
        /// <returns></returns>
        private bool UnZipFile(string compressPath, string decompressPath)
        {
            // Callers ignore the boolean result; AfterDecompress runs either way, and the MD5
            // check decides what is recorded.
            if (File.Exists(compressPath))
            {
                FileStream source = null;
                FileStream des = null;
                try
                {
                    source = File.Open(compressPath, FileMode.Open);
                    des = new FileStream(decompressPath, FileMode.Create);
                    FileZip.UnZipStreamAndWriteFile(des, source);
                    // The compressed file is deleted once its contents have been written out.
                    File.Delete(compressPath);
                    source.Close();
                    des.Close();
                    source = null;
                    des = null;
                    return true;
                }
                catch (Exception)
                {
                    // Any exception while opening, decompressing or deleting gives false.
                    return false;
                }
            }
            // If the compressed file is missing, nothing is written.
            return false;
        }

        /// <summary>
        /// 解压后处理
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="resourceUpdateType">当前资源类型</param>
        /// <param name="assetName">当前资源的assetbundle名称</param>
        private void AfterDecompress(string filePath, ResourceUpdateType resourceUpdateType, string assetName = "")
        {
            // Runs on a worker thread. The lock serializes it with other decompress threads and
            // with Update's check of the wait lists.
            lock (_decompressLock)
            {
                // Only a file whose hash matches the server entry is copied into the local list,
                // so a mismatched file is queued again the next time CheckDownloadResources
                // compares the lists.
                if (CheckFileMd5(filePath))
                {
                    var file = filePath.Substring(_resourceListPath.Length + 1);
                    if (file != null)
                    {
                        if (_localResFileDictionary.ContainsKey(file))
                            _localResFileDictionary[file] = _serverResFileDictionary[file];
                        else
                            _localResFileDictionary.Add(file, _serverResFileDictionary[file]);

                        // The whole local list is rewritten after each verified file, so a restart
                        // in the middle of a pass keeps the files already verified.
                        SaveResourceList(_localResFileDictionary, "LocalResourceList.txt");
                    }
                }
           

            // Removal from the wait list and the success state both happen whether or not the hash
            // matched.
            if (resourceUpdateType == ResourceUpdateType.NecessaryAssetbundles)
            {
                _waitForDecompressNecessaryList.Remove(filePath);
                // The asset name is passed through as the callback argument and cast back to
                // string to index AssetBundleItemDic.
                Utility.ActionOnLateUpdate(assetName, o => Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[(string)o].DownloadState = DownloadState.SuccessDownload);
            }
            
            if (resourceUpdateType == ResourceUpdateType.BackgroundAssetbundles)
            {
                _waitForDecompressBackgroundList.Remove(filePath);
                Utility.ActionOnLateUpdate(assetName, o => Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[(string)o].DownloadState = DownloadState.SuccessDownload);
            }
            }
        }

        /// <summary>
        /// 检查文件下载后的MD5
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        private bool CheckFileMd5(string fullPath)
        {
            // Hashes the decompressed file, not the downloaded .compress file.
            var md5 = Utility.GetFileMd5(fullPath);
            // Same relative-name derivation as the event handlers use.
            var file = fullPath.Substring(_resourceListPath.Length + 1);
            if (file != null)
            {
                // The path relative to the resource folder must be a key of the server list. The
                // list keys come from the same names the download paths were built from.
                var serverFileMd5 = _serverResFileDictionary[file].Md5;//获取资源服务器资源列表里面的MD5
                return md5 == serverFileMd5;
            }
            return false;
        }

        /// <summary>
        /// 保存资源列表
        /// </summary>
        /// <param name="fileInfoDictionary"></param>
        /// <param name="fileName"></param>
        private void SaveResourceList(Dictionary<string, ResourceFileInfo> fileInfoDictionary, string fileName)
        {
            // Any existing file is removed first, then written from scratch with one line per
            // entry.
            var serverResFileFullName = Path.Combine(_resourceListPath, fileName);
            if (File.Exists(serverResFileFullName))
                File.Delete(serverResFileFullName);

            using (var fileStream = new StreamWriter(serverResFileFullName, false))
            {
                foreach (var key in fileInfoDictionary.Keys)
                {
                    //"name:md5:downloadType:size:priority"
                    var content = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", key, ":", fileInfoDictionary[key].Md5, ":",
                        fileInfoDictionary[key].DownloadType,
                        ":", fileInfoDictionary[key].Size, ":", fileInfoDictionary[key].Priority);
                    // Lines follow the same five-field order that ParseResourceList reads.
                    fileStream.WriteLine(content);
                }
                fileStream.Close();
            }
        }


        private void OnDownloadFailure(object sender, GameEventArgs e)
        {
            var ne = (DownloadFailureEventArgs)e;
            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.NecessaryAssetbundles)
            {
                var path = ne.DownloadPath;

                var decompressPath = path.Substring(0, path.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                // A failure takes back the bytes this attempt added, so the running total counts
                // only files still in transfer or already fetched.
                if (_curFileSizeByDownloadId.ContainsKey(ne.SerialId))
                {
                    _hasDownloadedNecessaryFileSizeTotal -= _curFileSizeByDownloadId[ne.SerialId];
                    _curFileSizeByDownloadId[ne.SerialId] = 0;

                    Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadProcess = 0;
                    //发送事件
                    Utility.SafePostEvent(OnNecessaryResUpdateProgress, _hasDownloadedNecessaryFileSizeTotal, _needDownLoadNecessaryFileTotal);
                }


                // The retry count is keyed by URI. The first failure records 1 and retries; later
                // failures retry while the count is below 3. A file therefore gets three retries,
                // four attempts in total, before it is marked failed.
                if (_fileDownloadRetryTimes.ContainsKey(ne.DownloadUri))
                {
                    if (_fileDownloadRetryTimes[ne.DownloadUri] < 3)
                    {
                        _fileDownloadRetryTimes[ne.DownloadUri] += 1;
                        // The retry reuses the path, URI and UserData; its new serial id gets a
                        // start time from the first OnDownloadUpdate event.
                        Game.Download.AddDownload(ne.DownloadPath, ne.DownloadUri, ne.UserData);
                    }
                    else
                    {
                        // After this final failure, nothing here queues the file again.
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadState = DownloadState.FailureDownload;
                        Debug.LogError("Download Necessary resource retry more than 3 times, resourceId: " + ne.SerialId + " resourceUrl: " + ne.DownloadUri);
                    }
                }
                else
                {
                    _fileDownloadRetryTimes.Add(ne.DownloadUri, 1);
                    Game.Download.AddDownload(ne.DownloadPath, ne.DownloadUri, ne.UserData);
                }

                // Elapsed time is measured from the start recorded for this serial id.
                if (_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_FailureDownloadNecessaryAsset_" + ne.DownloadUri, Time.time - _trackDownLoadTimeDic[ne.SerialId]);
                }

                // Logs the number of attempts so far for this URI.
                if (_fileDownloadRetryTimes.ContainsKey(ne.DownloadUri))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_FailureDownloadNecessaryAssetRetryTimes_" + ne.DownloadUri, _fileDownloadRetryTimes[ne.DownloadUri]);
                }
            }

            //处理后台更新的资源
            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.BackgroundAssetbundles)
            {
                var path = ne.DownloadPath;

                var decompressPath = path.Substring(0, path.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                if (_curFileSizeByDownloadId.ContainsKey(ne.SerialId))
                {
                    _hasDownloadedBackgroundFileSizeTotal -= _curFileSizeByDownloadId[ne.SerialId];
                    _curFileSizeByDownloadId[ne.SerialId] = 0;

                    Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadProcess = 0;
                    //发送事件
                    Utility.SafePostEvent(OnBackgroundResUpdateProgress, _hasDownloadedBackgroundFileSizeTotal, _needDownLoadBackgroundFileTotal);
                }


                if (_fileDownloadRetryTimes.ContainsKey(ne.DownloadUri))
                {
                    //如果是重试小于3次，那么就重试
                    if (_fileDownloadRetryTimes[ne.DownloadUri] < 3)
                    {
                        _fileDownloadRetryTimes[ne.DownloadUri] += 1;
                        //重试
                        RetryBackgroundDownload(ne);
                    }
                    else
                    {

                        // Final failure: the slot is released so the coroutine can move on to
                        // other files.
                        Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadState = DownloadState.FailureDownload;
                        if (_currentBackgroundDownloadDic.ContainsKey(ne.SerialId))
                        {
                            _currentBackgroundDownloadDic.Remove(ne.SerialId);
                        }

                        Debug.LogError("Download Background resource retry more than 3 times, resourceId: " + ne.SerialId + " resourceUrl: " + ne.DownloadUri);
                    }
                }
                else
                {
                    //第一次失败，记录重试次数并重新下载
                    _fileDownloadRetryTimes.Add(ne.DownloadUri, 1);
                    // First failure for this URI.
                    RetryBackgroundDownload(ne);
                }

                if (_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_FailureDownloadBackgroundAsset_" + ne.DownloadUri, Time.time - _trackDownLoadTimeDic[ne.SerialId]);
                }

                if (_fileDownloadRetryTimes.ContainsKey(ne.DownloadUri))
                {
                    TrackController.TrackValue(TrackCategory.DOWNLOAD, ne.SerialId + "_FailureDownloadBackgorundAssetRetryTimes_" + ne.DownloadUri, _fileDownloadRetryTimes[ne.DownloadUri]);
                }
            }
        }

        /// <summary>
        /// Starts the same download again and moves the slot entry from the failed serial id to the
        /// new one, so the number of slots in use stays the same.
        /// </summary>
        private void RetryBackgroundDownload(DownloadFailureEventArgs ne)
        {
            var serialId = Game.Download.AddDownload(ne.DownloadPath, ne.DownloadUri, ne.UserData);
            BackgroundDownloadQueueItem item;
            // If the failed id held no slot, the new download runs without one.
            if (_currentBackgroundDownloadDic.TryGetValue(ne.SerialId, out item))
            {
                _currentBackgroundDownloadDic.Remove(ne.SerialId);
                _currentBackgroundDownloadDic[serialId] = item;
            }
        }

        private void OnDownloadUpdate(object sender, GameEventArgs e)
        {
            var ne = (DownloadUpdateEventArgs)e;
            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.NecessaryAssetbundles)
            {
                var path = ne.DownloadPath;
                var decompressPath = path.Substring(0, path.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                // Marks a necessary transfer as in progress until the next success event.
                _updateDownloadNecessary = true;

                // A new serial id, including one from a retry, starts at zero counted bytes.
                if (!_curFileSizeByDownloadId.ContainsKey(ne.SerialId))
                    _curFileSizeByDownloadId.Add(ne.SerialId, 0);

                if (!_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                    _trackDownLoadTimeDic.Add(ne.SerialId, Time.time);

                // CurrentLength is cumulative, so only the growth since the last event is added;
                // events at 300 and then 700 bytes add 300 and then 400.
                long deltaDownloadSize = ne.CurrentLength - _curFileSizeByDownloadId[ne.SerialId];
                _curFileSizeByDownloadId[ne.SerialId] = ne.CurrentLength;
                _hasDownloadedNecessaryFileSizeTotal += deltaDownloadSize;

                //发送状态
                Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadState = DownloadState.Downloading;
                // Progress is CurrentLength over the listed size: 700 of 1000 gives 0.7. A listed
                // size of zero gives infinity or NaN from float division rather than an exception.
                Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadProcess = ne.CurrentLength / (float)Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].FileSize;
                //发送事件
                Utility.SafePostEvent(OnNecessaryResUpdateProgress, _hasDownloadedNecessaryFileSizeTotal, _needDownLoadNecessaryFileTotal);
            }

            if ((ResourceUpdateType)ne.UserData == ResourceUpdateType.BackgroundAssetbundles)
            {
                var path = ne.DownloadPath;
                var decompressPath = path.Substring(0, path.Length - CompressSuffix.Length);
                var assetName = decompressPath.Substring(_resourceListPath.Length + 1);

                _updateDownloadBackground = true;

                if (!_curFileSizeByDownloadId.ContainsKey(ne.SerialId))
                    _curFileSizeByDownloadId.Add(ne.SerialId, 0);

                if (!_trackDownLoadTimeDic.ContainsKey(ne.SerialId))
                    _trackDownLoadTimeDic.Add(ne.SerialId, Time.time);

                // Same delta counting as the necessary branch, against the shared per-id table.
                long deltaDownloadSize = ne.CurrentLength - _curFileSizeByDownloadId[ne.SerialId];
                _curFileSizeByDownloadId[ne.SerialId] = ne.CurrentLength;

                _hasDownloadedBackgroundFileSizeTotal += deltaDownloadSize;
                //发送状态
                Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadState = DownloadState.Downloading;
                Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].DownloadProcess = ne.CurrentLength / (float)Singleton<LoadingAssetBundle>.Instance.AssetBundleItemDic[assetName].FileSize;
                //发送事件
                Utility.SafePostEvent(OnBackgroundResUpdateProgress, _hasDownloadedBackgroundFileSizeTotal, _needDownLoadBackgroundFileTotal);
            }
        }

        /// <summary>
        /// Gives access to the background list that the coroutine pops from.
        /// </summary>
        public BackgroundDownloadList<BackgroundDownloadQueueItem> BackgroundDownloadList
        {
            get { return _backgroundDownloadList; }
        }

        /// <summary>
        /// Number of necessary files downloaded but not yet through AfterDecompress.
        /// </summary>
        public int WaitForDecompressNecessaryAssetCount
        {
            get
            {
                return _waitForDecompressNecessaryList.Count;
            }
        }
        #endregion

        #region 数据结构
        /// <summary>
        /// Posted by Update once background bytes reach their total and no background file is
        /// waiting to decompress.
        /// </summary>
        public static Action AllBackgroundResUpdateOk; //Assetbundle更新完毕
        /// <summary>
        /// Arguments are the bytes counted so far and the total listed size for the pass; failures
        /// can make the first value go down.
        /// </summary>
        public static Action<long, long> OnNecessaryResUpdateProgress; //资源更新回调，已下载字节和下载总字节
        public static Action<long, long> OnBackgroundResUpdateProgress; //资源更新回调，已下载字节和下载总字节
        /// <summary>
        /// Appended to local names for the downloaded, still-compressed file and stripped again
        /// before decompressing.
        /// </summary>
        private static string CompressSuffix = ".compress"; //压缩后缀
        /// <summary>
        /// Appended to remote names after the __MD5__ hash segment.
        /// </summary>
        private static string BytesExtension = ".bytes";//bytes后缀
        #endregion

    }
}
