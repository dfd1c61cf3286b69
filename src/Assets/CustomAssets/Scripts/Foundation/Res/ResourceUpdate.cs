/*
 * Brings the resource files under ResourceListPath in line with the server's list.
 * CheckDownLoadResourceList refetches ServerResourceList.txt only when its MD5 changes.
 * CheckDownloadResources then compares that list with LocalResourceList.txt, queues new or changed
 * files, drops entries the server no longer lists, and posts either NeedDownloadResources with the
 * byte total or AllResUpdateOk. DownloadResources hands the queue to Game.Download. Progress
 * events add to a byte counter, and each finished file is unpacked on its own thread, MD5-checked
 * and written into the local list. Update posts AllResUpdateOk once the counted bytes reach the
 * total and nothing is waiting to be unpacked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.CustomAssets.Scripts.Foundation._3rdExt.GZip;
using Assets.CustomAssets.Scripts.Foundation.Common;
using static Assets.CustomAssets.Scripts.Foundation.Common.Consts;
using Assets.CustomAssets.Scripts.Foundation.GameFramework.Event;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend;
using Assets.CustomAssets.Scripts.Foundation.GameFrameworkExtend.Events;
using Assets.CustomAssets.Scripts.Foundation.Network;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    /// <summary>
    /// 文件下载信息
    /// </summary>
    public struct ResFileInfo
    {
        public string Md5;
        /// <summary>
        /// 文件大小，单位 bytes
        /// </summary>
        public long Size;
        /// <summary>
        /// Subfolder under ResourceListPath that the file is saved in.
        /// </summary>
        public string DirectoryName;
        public ResFileInfo(string md5, long size, string directoryName)
        {
            Md5 = md5;
            Size = size;
            DirectoryName = directoryName;
        }
    }

    public class ResourceUpdate : Singleton<ResourceUpdate>
    {
        public static Action AllResUpdateOk;
        public static Action<long> NeedDownloadResources;
        public static Action<long, long> OnResUpdateProgress;
        /// <summary>
        /// Downloads are saved at the local path plus this suffix, and success strips it to get the
        /// unpacked path, so a.bundle.compress unpacks to a.bundle.
        /// </summary>
        private static string CompressSuffix = ".compress";
        /// <summary>
        /// Set once DownloadResources queues a file and cleared when Update posts completion, so
        /// completion is posted once per batch.
        /// </summary>
        private bool _startDownload;
        /// <summary>
        /// True after a progress event until the next success or give-up; Update skips its
        /// completion check while it is set.
        /// </summary>
        private bool _updateDownload;

        private Dictionary<string, ResFileInfo> _serverResFileDictionary =
            new Dictionary<string, ResFileInfo>();

        private Dictionary<string, ResFileInfo> _localResFileDictionary =
            new Dictionary<string, ResFileInfo>();

        /// <summary>
        /// Unpacked paths whose worker thread has not finished yet.
        /// </summary>
        private readonly List<string> _waitForDecompressList = new List<string>();
        private readonly Queue<DownLoadQueueItem> _needDownLoadQueue = new Queue<DownLoadQueueItem>();
        /// <summary>
        /// Bytes already counted for each download serial id, so a progress event adds only what
        /// arrived since the previous one.
        /// </summary>
        private Dictionary<int, long> _curFileSizeByDownloadId = new Dictionary<int, long>();
        private long _needDownloadFileSizeTotal;
        private long _hasDownloadedFileSizeTotal;

        private string _resourceListMd5FromServer;
        private string _downloadResourceUrl;
        private string _gameVersion;
        private string _platform;
        private string _resourceListPath;

        /// <summary>
        /// Failure counts per download URI, kept across batches until Init clears them.
        /// </summary>
        private Dictionary<string, int> _fileDownloadRetryTimes = new Dictionary<string, int>();
        /// <summary>
        /// Taken around every use of _waitForDecompressList and around AfterDecompress's update of
        /// the local list, since unpack threads touch both.
        /// </summary>
        private static readonly object _decompressLock = new object();

        /// <summary>
        /// Start must run before CheckDownLoadResourceList, because Init sets the platform, game
        /// version and folder used to build every URL and path.
        /// </summary>
        protected void Start()
        {
            Game.Event.RegisterHandler(EventId.DownloadSuccess, OnDownloadSuccess);
            Game.Event.RegisterHandler(EventId.DownloadUpdate, OnDownloadUpdate);
            Game.Event.RegisterHandler(EventId.DownloadFailure, OnDownloadFailure);

            Init();
        }

        protected void Update()
        {
            // There is nothing to finish before a batch starts, and no check is made while bytes
            // are still arriving.
            if (!_startDownload || _updateDownload)
                return;
            // With 300 of 300 bytes counted and no file left to unpack, completion is posted and
            // _startDownload is cleared so it is not posted again.
            if (_hasDownloadedFileSizeTotal >= _needDownloadFileSizeTotal)
            {
                lock (_decompressLock)
                {
                    if (_waitForDecompressList.Count == 0)
                    {
						Common.Utility.SafePostEvent(AllResUpdateOk);
                        _startDownload = false;
                    }
                }
            }
        }

        protected void Init()
        {
            _platform = "android";
            _gameVersion = Singleton<Utility>.Instance.GameVersion;
            _resourceListPath = ResourceUpdateConsts.ResourceListPath;
            _fileDownloadRetryTimes.Clear();
        }

        public void CheckDownLoadResourceList(string md5, string url)
        {
            // A base of X gives X/android/<game version>/, the prefix of every file request.
            _downloadResourceUrl = url + "/" + _platform + "/" + _gameVersion + "/";
            _resourceListMd5FromServer = md5;
            bool downloadBundleList = false;
            string serverResourceListMd5 = GetServerResourceListMd5();
            // An empty server MD5 never triggers a refetch; the saved list is used as it is.
            if (!string.IsNullOrEmpty(md5) && serverResourceListMd5 != md5)
            {
                downloadBundleList = true;
            }

            if (downloadBundleList)
            {
                DownloadResourceList(url, md5);
            }
            else
            {
                ReadServerResourceListFile();
                CheckDownloadResources();
            }
        }


        public string GetServerResourceListMd5()
        {
            var serverBundleListPath = Path.Combine(_resourceListPath, "ServerResourceList.txt");
            return Common.Utility.GetFileMd5(serverBundleListPath);
        }

        public void DownloadResources()
        {
            // Drains the queue filled by CheckDownloadResources. An empty queue leaves
            // _startDownload false, as when CheckDownloadResources found nothing to fetch and
            // posted completion itself.
            while (_needDownLoadQueue.Count > 0)
            {
                var item = _needDownLoadQueue.Dequeue();
                string fullPath = Path.Combine(_resourceListPath, item.LocalDirectoryName);
                string localName = Path.Combine(fullPath, item.LocalFileName) + CompressSuffix;
                // Remote names already carry __MD5__ and the checksum, added in
                // CheckDownloadResources.
                string remoteName = _downloadResourceUrl + item.RemoteFileName;
                Game.Download.AddDownload(localName, remoteName, ResourceUpdateType.NecessaryAssetbundles);
                _startDownload = true;
            }
        }

        /// <summary>
        /// Runs on the unpack thread. Only a file whose MD5 matches the server entry is recorded,
        /// and the whole LocalResourceList.txt is rewritten each time. A mismatch keeps the old
        /// entry, so the next check fetches the file again. Either way the path leaves the waiting
        /// list, which lets Update finish.
        /// </summary>
        private void AfterDecompress(string filePath)
        {
            lock (_decompressLock)
            {
                if (CheckFileMd5(filePath))
                {
                    string fileName = Path.GetFileName(filePath);
                    if (fileName != null)
                    {
                        if (_localResFileDictionary.ContainsKey(fileName))
                        {
                            _localResFileDictionary[fileName] = _serverResFileDictionary[fileName];
                        }
                        else
                        {
                            _localResFileDictionary.Add(fileName, _serverResFileDictionary[fileName]);
                        }

                        SaveResourceList(_localResFileDictionary, "LocalResourceList.txt");
                    }
                }

                _waitForDecompressList.Remove(filePath);
            }
        }

        void OnDownloadSuccess(object sender, GameEventArgs e)
        {
            var downloadArgs = e as DownloadSuccessEventArgs;
            if ((ResourceUpdateType) downloadArgs.UserData !=
                ResourceUpdateType.NecessaryAssetbundles)
                return;

            // Drops the running byte count for this id, so a later failure event for it subtracts
            // nothing.
            _curFileSizeByDownloadId.Remove(downloadArgs.SerialId);

            string compressPath = downloadArgs.DownloadPath;
            // Strips CompressSuffix, so x/a.bundle.compress becomes x/a.bundle.
            string decompressPath = compressPath.Substring(0, compressPath.Length - CompressSuffix.Length);
            lock (_decompressLock)
            {
                // Added before _updateDownload is cleared and before the thread starts, so the
                // completion check in Update already counts this file as waiting.
                _waitForDecompressList.Add(decompressPath);
            }

            _updateDownload = false;
            //decompress
            new Thread(() =>
            {
                UnZipFile(compressPath, decompressPath);
                AfterDecompress(decompressPath);
            }).Start();
        }

        void OnDownloadFailure(object sender, GameEventArgs e)
        {
            var errorArgs = e as DownloadFailureEventArgs;
            if ((ResourceUpdateType) errorArgs.UserData !=
                ResourceUpdateType.NecessaryAssetbundles)
                return;

            // Takes back the bytes counted for the failed attempt. With 40 bytes of a 100-byte
            // file counted, the total drops by 40 and the id restarts from zero.
            if (_curFileSizeByDownloadId.ContainsKey(errorArgs.SerialId))
            {
                _hasDownloadedFileSizeTotal -= _curFileSizeByDownloadId[errorArgs.SerialId];
                _curFileSizeByDownloadId[errorArgs.SerialId] = 0;
                Common.Utility.SafePostEvent(OnResUpdateProgress, _hasDownloadedFileSizeTotal, _needDownloadFileSizeTotal);
            }

            // The first failure stores 1 and requeues the file. Later failures requeue it while
            // the count is below 3, so a file gets one try plus three retries before it is given
            // up.
            if (_fileDownloadRetryTimes.ContainsKey(errorArgs.DownloadUri))
            {
                if (_fileDownloadRetryTimes[errorArgs.DownloadUri] < 3)
                {
                    _fileDownloadRetryTimes[errorArgs.DownloadUri] += 1;
                    Game.Download.AddDownload(errorArgs.DownloadPath, errorArgs.DownloadUri, errorArgs.UserData);
                }
                else
                {
                    Debug.LogError("Download resource retry more than 3 times, resourceId: " + errorArgs.SerialId +
                                   " resourceUrl: " + errorArgs.DownloadUri);
                    // The file leaves this batch's total, as a bad unpack leaves the list, so Update
                    // can still post completion; it is not recorded and is fetched again next check.
                    string fileName = Path.GetFileName(errorArgs.DownloadPath.Substring(0, errorArgs.DownloadPath.Length - CompressSuffix.Length));
                    _needDownloadFileSizeTotal -= _serverResFileDictionary[fileName].Size;
                    _updateDownload = false;
                }
            }
            else
            {
                _fileDownloadRetryTimes.Add(errorArgs.DownloadUri, 1);
                Game.Download.AddDownload(errorArgs.DownloadPath, errorArgs.DownloadUri, errorArgs.UserData);
            }
        }

        void OnDownloadUpdate(object sender, GameEventArgs e)
        {
            var downloadArgs = e as DownloadUpdateEventArgs;
            if ((ResourceUpdateType) downloadArgs.UserData !=
                ResourceUpdateType.NecessaryAssetbundles)
                return;
            _updateDownload = true;
            if (!_curFileSizeByDownloadId.ContainsKey(downloadArgs.SerialId))
            {
                _curFileSizeByDownloadId.Add(downloadArgs.SerialId, 0L);
            }

            // Progress reports the file's length so far, so reports of 30 and then 70 bytes add 30
            // and then 40.
            var curDownloadSize = downloadArgs.CurrentLength - _curFileSizeByDownloadId[downloadArgs.SerialId];
            _curFileSizeByDownloadId[downloadArgs.SerialId] = downloadArgs.CurrentLength;
            _hasDownloadedFileSizeTotal += curDownloadSize;
			Common.Utility.SafePostEvent(OnResUpdateProgress, _hasDownloadedFileSizeTotal, _needDownloadFileSizeTotal);
        }

        private void CheckDownloadResources()
        {
            // Counters restart for each check, and the local list is reread from disk rather than
            // reused.
            _curFileSizeByDownloadId.Clear();
            _needDownloadFileSizeTotal = 0;
            _hasDownloadedFileSizeTotal = 0;

            ReadLocalBundleListFile();
            foreach (var serverBundle in _serverResFileDictionary)
            {
                bool download;
                if (_localResFileDictionary.ContainsKey(serverBundle.Key))
                {
                    // A file is fetched when it is missing locally or its MD5 differs from the
                    // server's.
                    download = (_localResFileDictionary[serverBundle.Key].Md5 !=
                                serverBundle.Value.Md5);
                }
                else
                {
                    download = true;
                }

                if (download)
                {
                    string targetPath = Path.Combine(Path.Combine(_resourceListPath, serverBundle.Value.DirectoryName), serverBundle.Key);
                    // Entries whose folder or name would resolve outside the resource folder are
                    // skipped and not added to the byte total.
                    if (!IsInsideResourceFolder(targetPath))
                    {
                        Debug.LogWarning("Resource path outside resource folder, skipped: " + serverBundle.Key);
                        continue;
                    }
                    // The remote name is the file name followed by __MD5__ and its expected
                    // checksum.
                    string remoteName = serverBundle.Key + "__MD5__" + serverBundle.Value.Md5;
                    string localName = serverBundle.Key;
                    var downLoadQueueItem = new DownLoadQueueItem(remoteName, localName, serverBundle.Value.DirectoryName);
                    _needDownloadFileSizeTotal += serverBundle.Value.Size;
                    _needDownLoadQueue.Enqueue(downLoadQueueItem);
                }
            }

            // Runs after the queue is built and only touches files the server list no longer
            // names.
            DeleteUnusefulRes();

            // Posting NeedDownloadResources starts nothing; files are fetched only when
            // DownloadResources is called.
            if (_needDownLoadQueue.Count > 0)
            {
				Common.Utility.SafePostEvent(NeedDownloadResources, _needDownloadFileSizeTotal);
            }
            else
            {
				Common.Utility.SafePostEvent(AllResUpdateOk);
            }
        }

        /// <summary>
        /// Returns false if the compressed file is absent or anything throws. The compressed file
        /// is deleted only after the unpacked copy has been written.
        /// </summary>
        private bool UnZipFile(string compressPath, string decompressPath)
        {
            if (File.Exists(compressPath))
            {
                try
                {
                    using (FileStream compressFileStream = File.Open(compressPath, FileMode.Open))
                    {
                        using (FileStream decompressFileStream = new FileStream(decompressPath, FileMode.Create))
                        {
                            FileZip.UnZipStreamAndWriteFile(decompressFileStream, compressFileStream);
                            File.Delete(compressPath);

                            compressFileStream.Close();
                            decompressFileStream.Close();
                        }
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Matches by the bare file name, which must be a key of the server list.
        /// </summary>
        private bool CheckFileMd5(string fullPath)
        {
            string md5String = Common.Utility.GetFileMd5(fullPath);
            var fileName = Path.GetFileName(fullPath);
            if (fileName != null)
            {
                var serverBundleMd5 = _serverResFileDictionary[fileName].Md5;
                if (md5String == serverBundleMd5)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Local entries absent from the server list are removed from the dictionary. Their files
        /// are deleted only when the path, built from the folder root and the entry name, lies
        /// inside the resource folder.
        /// </summary>
        private void DeleteUnusefulRes()
        {
            var willDelLocates =
                _localResFileDictionary.Keys.Where(
                    (bundleName) => !_serverResFileDictionary.ContainsKey(bundleName))
                    .ToList();
            foreach (var localname in willDelLocates)
            {
                var fullPath = Path.Combine(_resourceListPath, localname);
                if (IsInsideResourceFolder(fullPath))
                {
                    Common.Utility.DeleteFile(fullPath);
                }
                _localResFileDictionary.Remove(localname);
            }
            willDelLocates.Clear();

        }

        private bool IsInsideResourceFolder(string path)
        {
            try
            {
                // An empty folder setting falls back to the current directory, and any path error
                // from GetFullPath yields false.
                string root = Path.GetFullPath(string.IsNullOrEmpty(_resourceListPath) ? Directory.GetCurrentDirectory() : _resourceListPath);
                // The trailing separator keeps a sibling such as /data/Res2 from passing for root
                // /data/Res. GetFullPath resolves .. first, so /data/Res/../x becomes /data/x and
                // fails.
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                // Ordinal comparison is case-sensitive.
                return fullPath.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void DownloadResourceList(string url, string md5)
        {
            // For a base X this requests X/android/<game
            // version>/ServerResourceList.txt__MD5__<md5>.
            string downloadUrl = url + "/" + _platform + "/" + _gameVersion + "/ServerResourceList.txt__MD5__" + md5;
            UnityNet.DownloadTxt(downloadUrl, DownloadBundleListOk, null);
        }


        private void DownloadBundleListOk(string txt)
        {
            // Parsing comes first, so text that fails to parse is never saved as
            // ServerResourceList.txt.
            _serverResFileDictionary = ParseResourceList(txt);
            CheckDownloadResources();
            Common.Utility.UtilityStartCoroutine(SaveServerResourceListCoroutine(txt));
        }

        private IEnumerator<WaitForEndOfFrame> SaveServerResourceListCoroutine(string txt)
        {
            string fullPath = Path.Combine(_resourceListPath, "ServerResourceList.txt");
            Common.Utility.WriteToFile(fullPath, txt);
            yield return null;
        }

        private void ReadLocalBundleListFile()
        {
            _localResFileDictionary = ReadResourceListFile("LocalResourceList.txt");
        }

        private void ReadServerResourceListFile()
        {
            _serverResFileDictionary =
                ReadResourceListFile("ServerResourceList.txt");
        }

        /// <summary>
        /// Each line is name:md5:folder:size, for example a.bundle:&lt;md5&gt;:ui:1024. A line with
        /// fewer than four fields or a non-numeric size throws, and a repeated name keeps its last
        /// line.
        /// </summary>
        private Dictionary<string, ResFileInfo> ParseResourceList(string bundleListTxt)
        {
            var resDictionary = new Dictionary<string, ResFileInfo>();

            int startLine = 0;
            for (int i = 0; i <= bundleListTxt.Length; i++)
            {
                // "\r\n" produces an empty piece, which is skipped; the end of the text also ends
                // a final line with no newline after it.
                if (i == bundleListTxt.Length || bundleListTxt[i] == '\r' || bundleListTxt[i] == '\n')
                {
                    string nameAndMd5 = bundleListTxt.Substring(startLine, i - startLine);
                    startLine = i + 1;
                    if (string.IsNullOrEmpty(nameAndMd5))
                        continue;
                    var parts = nameAndMd5.Split(new char[] {':'});
                    string fileName = parts[0];
                    string md5 = parts[1];
                    string directoryName = parts[2];
                    long size = long.Parse(parts[3]);
                    ResFileInfo resFileInfo = new ResFileInfo(md5, size, directoryName);
                    if (!resDictionary.ContainsKey(fileName))
                    {
                        resDictionary.Add(fileName, resFileInfo);
                    }
                    else
                    {
                        resDictionary[fileName] = resFileInfo;
                    }
                }
            }

            return resDictionary;
        }

        /// <summary>
        /// A list that fails to parse is deleted and an empty dictionary is returned. An empty
        /// local list makes every server file count as new.
        /// </summary>
        private Dictionary<string, ResFileInfo> ReadResourceListFile(string fileName)
        {
            Dictionary<string, ResFileInfo> resDictionary = new Dictionary<string, ResFileInfo>();
            string localBundleListPath = Path.Combine(_resourceListPath, fileName);
            string fileTxt = Common.Utility.ReadFromFile(localBundleListPath);
            try
            {
                resDictionary = ParseResourceList(fileTxt);
            }
            catch (Exception)
            {
                File.Delete(localBundleListPath);
            }
            return resDictionary;
        }

        /// <summary>
        /// Writes the same name:md5:folder:size lines that ParseResourceList reads, replacing the
        /// whole file.
        /// </summary>
        private void SaveResourceList(Dictionary<string, ResFileInfo> fileInfoDictionary, string fileName)
        {
            var saveFileName = Path.Combine(_resourceListPath, fileName);
            if (File.Exists(saveFileName))
            {
                File.Delete(saveFileName);
            }

            using (var file = new StreamWriter(saveFileName, false))
            {
                foreach (var bundleInfo in fileInfoDictionary)
                {
                    string line = bundleInfo.Key + ":" + bundleInfo.Value.Md5 + ":" + bundleInfo.Value.DirectoryName + ":" + bundleInfo.Value.Size;
                    file.WriteLine(line);
                }

                file.Close();
            }
        }
    }
}
