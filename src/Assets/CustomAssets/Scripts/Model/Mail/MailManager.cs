/*
 * Keeps every known mail in a static dictionary keyed by mail id, and mirrors each mail as its own
 * protobuf file, named by the id, in a per-player folder under the app's persistent data path.
 * Init registers UpdateMailList for server mail pushes; each pushed mail is written to disk,
 * stored in memory, and then OnMailChanged fires once per push. LoadLocalMails first wipes the
 * folder once per app version, then parses every file in it back into the dictionary. The query
 * methods read only the in-memory dictionary.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using UnityEngine;

#endregion

namespace Assets.CustomAssets.Scripts.Model.Mail
{
    public class MailManager : NoObjSingleton<MailManager>
    {
        public static Action OnMailChanged;
        public static string LatestMailIdKey = "LatestMailIdKey";

        /// <summary>
        /// Static, so all instances share it; a mail arriving with an id already present replaces
        /// the stored one.
        /// </summary>
        private static Dictionary<string, ProtoMailInfo> MailDictionary = new Dictionary<string, ProtoMailInfo>();

        static string GetMailPath(string mailId)
        {
            // The id is appended unchecked, so an id containing separators or ".." can resolve
            // outside the folder; every caller that touches disk checks the result with
            // IsInsideMailDirectory first.
            return LocalMailDirectoryPath + "/" + mailId;
        }

        static bool IsInsideMailDirectory(string path)
        {
            // The base path is given exactly one trailing separator so a sibling folder such as
            // "Mails12" does not pass the prefix test for "Mails1".
            string baseDir = Path.GetFullPath(LocalMailDirectoryPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // Requiring a longer path rejects the folder itself, such as an empty id. For example,
            // with player id 7 and id "../x", the path resolves beside "Mails7" and is refused.
            return fullPath.Length > baseDir.Length && fullPath.StartsWith(baseDir, StringComparison.Ordinal);
        }

        static string LocalMailDirectoryPath
        {
            // Each player id gets its own folder, so PlayerData.Instance.Id must be set before any
            // mail is loaded, saved or deleted.
            get { return Application.persistentDataPath + "/" + "Mails" + NoObjSingleton<PlayerData>.Instance.Id; }
        }

        private static string VersionFirstOpenKey
        {
            // Because the key includes Application.version, each new version starts without the
            // flag and triggers one wipe.
            get { return "VersionFirstOpenKey" + Application.version; }
        }

        public void DeleteMail(ProtoMailInfo mailInfo, bool send = true)
        {
            if (mailInfo != null)
            {
                // The mail leaves memory even when its file is missing or its path falls outside
                // the folder.
                MailDictionary.Remove(mailInfo.Id);
                string mailPath = GetMailPath(mailInfo.Id);
                if (IsInsideMailDirectory(mailPath) && File.Exists(mailPath))
                    File.Delete(mailPath);
            }

            if (send)
            {
            }

        }

        /// <summary>
        /// 清空本地邮件
        /// </summary>
        public static void ClearAllLocalMails()
        {
            if (Directory.Exists(LocalMailDirectoryPath))
            {
                // The dictionary is cleared only when the folder existed, so mails held only in
                // memory survive if there is no folder.
                Directory.Delete(LocalMailDirectoryPath, true);
                MailDictionary.Clear();
            }
        }

        //加载本地邮件
        public void LoadLocalMails()
        {
            // The version wipe must run before loading, or files written by an older version would
            // be parsed.
            DeleteAllMailWhenVersionFirstOpen();
            if (!Directory.Exists(LocalMailDirectoryPath))
                Directory.CreateDirectory(LocalMailDirectoryPath);

            EDebug.Log("LoadLocalMails path=" + LocalMailDirectoryPath);
            Utility.ProcessAllFilesInDirectory(LocalMailDirectoryPath, LoadMail);
        }
        //取得未读邮件数
        public int GetUnReadNum()
        {
            if (null == MailDictionary)
                return 0;
            int iUnreadNum = 0;
            foreach (var item in MailDictionary.Values)
            {
                if (item.State == MailState.Unread)
                    iUnreadNum++;
            }

            return iUnreadNum;
        }
        //取得全部邮件数
        public int GetAllMailNum()
        {
            if (null == MailDictionary)
                return 0;
            return MailDictionary.Values.Count;
        }


        static void LoadMail(string mailPath)
        {
            // The dictionary key comes from the parsed Id, not from the file name.
            ProtoMailInfo mailinfo = ProtoMailInfo.Parser.ParseFrom(File.ReadAllBytes(mailPath));
            MailDictionary[mailinfo.Id] = mailinfo;
        }
        //保存邮件到本地，每封邮件一个文件（文件名为邮件ID）
        public void SaveMail(ProtoMailInfo mailinfo)
        {
            string mailId = mailinfo.Id;
            string mailPath = GetMailPath(mailId);
            if (!IsInsideMailDirectory(mailPath))
            {
                EDebug.Log("SaveMail skipped, invalid mail id=" + mailId);
                return;
            }
            Utility.WriteAllBytes(mailPath, mailinfo.ToByteArray());

        }

        protected override void Init()
        {
            base.Init();
            NoObjSingleton<PomeloClient>.Instance.On(CmdWrapper.Types.CmdType.PushMailInfo, UpdateMailList);

        }

        private void UpdateMailList(byte[] obj)
        {
            EDebug.Log("UpdateMailList");
            PushMailInfo mailPush = PushMailInfo.Parser.ParseFrom(obj);
            EDebug.Log("mailPush.MailInfo count=" + mailPush.MailInfo.Count);
            foreach (ProtoMailInfo protoMailInfo in mailPush.MailInfo)
            {
				// The mail is stored in memory even when SaveMail skipped writing it because of
				// its id.
				SaveMail(protoMailInfo);
                MailDictionary[protoMailInfo.Id] = protoMailInfo;
            }
            Utility.SafePostEvent(OnMailChanged);
        }

        private void InitTest()
        {
            
            // Builds six battle mails in memory only, with ids 1, 6, 11, 16, 21 and 26 from i*5+1.
            for (int i = 0; i < 6; i++)
            {
                ProtoMailInfo protoMailInfo = new ProtoMailInfo();
                protoMailInfo.Id = ((i * 5) + 1).ToString();
                protoMailInfo.Title= "Battle Title";
                protoMailInfo.Content = "{'reportId':'reportId_01','players':[{'name':'Play01','id':111,'win':true,'x':22,'y':33,'armys':[{'id':101,'loss':0,'total':30},{'id':201,'loss':0,'total':30},{'id':301,'loss':0,'total':30},{'id':401,'loss':0,'total':30}]},{'name':'Play02','id':'1002','x':20,'win':false,'y':30,'armys':[{'id':101,'loss':0,'total':30},{'id':201,'loss':0,'total':30},{'id':301,'loss':0,'total':30},{'id':401,'loss':0,'total':30}]}]}";
                protoMailInfo.Type = MailType.Battle;
                protoMailInfo.RecTime = Utility.GetServerTime();
                MailDictionary[protoMailInfo.Id] = protoMailInfo;
            }
        }

        public List<ProtoMailInfo> GetBattleMailList()
        {
            List<ProtoMailInfo> battleMailList=new List<ProtoMailInfo>();

            foreach (var protoMailInfo in MailDictionary.Values)
            {
                if (protoMailInfo.Type == MailType.Battle)
                {
                    battleMailList.Add(protoMailInfo);
                }
            }
            // Sorted newest first, using Comparison.
            battleMailList.Sort(Comparison);
            return battleMailList;
        }

        private static int Comparison(ProtoMailInfo mail1, ProtoMailInfo mail2)
        {
            // Orders by descending RecTime; a mail with time 200 comes before one with 100, and
            // equal times keep no defined order.
            if (mail1.RecTime > mail2.RecTime) return -1;
            if (mail1.RecTime == mail2.RecTime) return 0; else return 1;
        }

        /// <summary>
        /// 当本地保存邮件的时候，当前的游戏版本还没有记录，就检测是为首次打开，就清空本地邮件。
        /// 防止用户更新到新版本后，本地邮件数据已经不兼容。
        /// </summary>
        private static void DeleteAllMailWhenVersionFirstOpen()
        {
            if (PlayerPrefs.HasKey(VersionFirstOpenKey)) return;
            ClearAllLocalMails();
            // The flag is set only after the wipe, so the wipe happens once per app version.
            PlayerPrefs.SetInt(VersionFirstOpenKey, 1);
        }
    }
}
