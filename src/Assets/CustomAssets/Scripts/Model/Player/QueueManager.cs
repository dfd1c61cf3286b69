/*
 * Keeps the client's copy of timed queues in step with server pushes, keyed by queue id string.
 * Init registers two push handlers: list pushes insert new queues or overwrite fields of existing
 * ones, delete pushes drop ids, and both then raise OnQueueInfoChanged. Queues whose IsFinish is
 * true are purged after each list push and again before GetAllQueue and GetAllMyQueue read the
 * store. The other lookups search by building uid, queue id or type without purging first.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using static Com.Albetro.Cod.Protocol.CmdWrapper.Types;

namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class QueueManager : NoObjSingleton<QueueManager>
    {
        /// <summary>
        /// Limit used by HasIdleBuildQueue: once this player has two unfinished build queues, no
        /// build queue counts as idle.
        /// </summary>
        public const int MaxBuildQueueNum = 2;
        /// <summary>
        /// 所有队列数据更新
        /// </summary>
        public static Action OnQueueInfoChanged;

        /// <summary>
        /// Maps each Qid string to its QueueInfo; delete pushes convert their ids with ToString to
        /// match these keys.
        /// </summary>
        private Dictionary<string, QueueInfo> _queueDictionary;
        /// <summary>
        /// Scratch list reused by RemoveFinishQueue so that entries are removed only after the
        /// dictionary enumeration ends.
        /// </summary>
        private List<string> _finishList;

        protected override void Init()
        {
            base.Init();
            _queueDictionary = new Dictionary<string, QueueInfo>();
            _finishList = new List<string>();
            // The collections are created above before these handlers are registered, so any
            // handler call finds them in place.
            NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushQueueList, UpdateQueue);
            NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushQueueDel, OnQueueDelete);
        }

        /// <summary>
        /// Removes each pushed id that is present and ignores unknown ids; OnQueueInfoChanged is
        /// raised even when nothing was removed.
        /// </summary>
        private void OnQueueDelete(byte[] obj)
        {
            var queue = PushQueueDel.Parser.ParseFrom(obj);
            foreach (var id in queue.QueueId)
            {
                if (_queueDictionary.ContainsKey(id.ToString()))
                {
                    _queueDictionary.Remove(id.ToString());
                    UnityEngine.Debug.Log("----Del---- queue id:" + id);
                }
            }
            Utility.SafePostEvent(OnQueueInfoChanged);
        }

        private void UpdateQueue(byte[] obj)
        {
            var queue = PushQueueList.Parser.ParseFrom(obj);
            foreach (var queueInfo in queue.QueueInfo)
            {
                // Existing entries are updated field by field rather than replaced, so a QueueInfo
                // already handed out by a getter sees the new values; fields not listed here keep
                // their old values.
                if (_queueDictionary.ContainsKey(queueInfo.Qid))
                {
                    _queueDictionary[queueInfo.Qid].Type = queueInfo.Type;
                    _queueDictionary[queueInfo.Qid].ItemId = queueInfo.ItemId;
                    _queueDictionary[queueInfo.Qid].Param = queueInfo.Param;
                    _queueDictionary[queueInfo.Qid].StartTime = queueInfo.StartTime;
                    _queueDictionary[queueInfo.Qid].FinishTime = queueInfo.FinishTime;
                    _queueDictionary[queueInfo.Qid].TotalTime = queueInfo.TotalTime;
                    _queueDictionary[queueInfo.Qid].Status = queueInfo.Status;
                    _queueDictionary[queueInfo.Qid].MarchQueue = queueInfo.MarchQueue;
                }
                else
                {
                    _queueDictionary[queueInfo.Qid] = queueInfo;
                    UnityEngine.Debug.Log("----Add---- queue Type:"+ queueInfo.Type+ " id:" + queueInfo.Qid);
                }
            }
            // Purging runs before the event, so listeners read a store with no entry whose
            // IsFinish is currently true.
            RemoveFinishQueue();
            Utility.SafePostEvent(OnQueueInfoChanged);
        }


        /// <summary>
        /// 清除已经完成的队列
        /// </summary>
        private void RemoveFinishQueue()
        {
            _finishList.Clear();
            // Removing inside this loop would throw, because a dictionary may not change during
            // enumeration; ids are collected first and removed in the second loop.
            foreach (var queueInfo in _queueDictionary.Values)
            {
                if (queueInfo.IsFinish())
                {
                    _finishList.Add(queueInfo.Qid);
                    UnityEngine.Debug.Log("----Del---- queue Type:" + queueInfo.Type + " id:" + queueInfo.Qid);
                }
            }
            foreach (var id in _finishList)
            {
                _queueDictionary.Remove(id);
            }
        }

        /// <summary>
        /// 获取所有队列
        /// </summary>
        /// <returns></returns>
        public List<QueueInfo> GetAllQueue()
        {
            // Returns a new list that callers may change without touching the store; the QueueInfo
            // objects inside are shared.
            RemoveFinishQueue();
            return new List<QueueInfo>(_queueDictionary.Values);
        }

        /// <summary>
        /// 获取玩家的所有队列
        /// </summary>
        /// <returns></returns>
        public List<QueueInfo> GetAllMyQueue()
        {
            RemoveFinishQueue();
            List<QueueInfo> infos = new List<QueueInfo>();
            foreach (var queueInfo in _queueDictionary.Values)
            {
                // Keeps only queues whose ActivePlayerId equals the local player's id, and repeats
                // the IsFinish test for each candidate.
                if (queueInfo.ActivePlayerId == PlayerData.Instance.Id && !queueInfo.IsFinish())
                {
                    infos.Add(queueInfo);
                }
            }
            return infos;
        }

        /// <summary>
        /// 通过建筑uid获取队列的数据
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public QueueInfo GetQueueInfoByBuildingUid(long uid)
        {
            // Returns the first queue in dictionary enumeration order whose ItemId equals the uid
            // as decimal text, or null. For example, uid 1005 matches ItemId "1005". Finished
            // entries are not purged first.
            foreach (var queueInfo in _queueDictionary.Values)
            {
                if (queueInfo.ItemId == uid.ToString())
                {
                    return queueInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过队列id获取队列的数据
        /// </summary>
        /// <param name="qId"></param>
        /// <returns></returns>
        public QueueInfo GetQueueInfo(string qId)
        {
            // A missing id gives null instead of the KeyNotFoundException the indexer would throw.
            if (_queueDictionary.ContainsKey(qId))
            {
                return _queueDictionary[qId];
            }
            return null;
        }

        /// <summary>
        /// 通过类型获取队列
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public QueueInfo GetFastestBusyQueueInfo(QueueType type)
        {
            // Starting at long.MaxValue lets the first unfinished queue of the type win, and the
            // strict less-than keeps the earlier one on ties. Example: unfinished queues finishing
            // at 500 and 300 return the one at 300; no match returns null.
            long time = long.MaxValue;
            QueueInfo target = null;
            foreach (var queueInfo in _queueDictionary)
            {
                if (queueInfo.Value.Type == type && !queueInfo.Value.IsFinish() &&
                    queueInfo.Value.FinishTime < time)
                {
                    time = queueInfo.Value.FinishTime;
                    target = queueInfo.Value;
                }
            }
            return target;
        }

        /// <summary>
        /// 查看是否有空闲的创建队列
        /// </summary>
        /// <returns></returns>
        public bool HasIdleBuildQueue()
        {
            // Counting goes through GetAllMyQueue, so finished queues are purged and other
            // players' queues are ignored. Example: one unfinished build queue gives 1 < 2, true;
            // two give false.
            List<QueueInfo> infos = GetAllMyQueue();
            int num = 0;
            foreach (var queueInfo in infos)
            {
                if (queueInfo.Type == QueueType.Build && !queueInfo.IsFinish())
                {
                    num++;
                }
            }
            return num < MaxBuildQueueNum;
        }

        /// <summary>
        /// Returns 0 when no queue matches the building uid, and callers cannot tell that apart
        /// from a stored time of 0.
        /// </summary>
        public long GetFinishTime(long buildingUid)
        {
            var queueInfo = GetQueueInfoByBuildingUid(buildingUid);
            if (queueInfo != null)
                return queueInfo.FinishTime;
            return 0;
        }

        public long GetStartTime(long buildingUid)
        {
            var queueInfo = GetQueueInfoByBuildingUid(buildingUid);
            if (queueInfo != null)
                return queueInfo.StartTime;
            return 0;
        }
    }
}
