/*
 * Keeps the connection alive by sending a numbered heartbeat request every interval seconds from a
 * coroutine, and disconnects the client once no reply has reset the timer for ten intervals. Each
 * reply runs ResetTimeout. Protocol drops heartbeats sent before login, so the timer keeps running
 * until the protocol is Working. Stop, or a detected timeout, ends the loop on its next pass.
 */
using System;
using System.Collections;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
	public class HeartBeatService
	{
		private int _interval;
		private int _timeout;
		private DateTime _lastTime;
		private PomeloClient _pc;
		private int _hbId;
		private bool _stop;
        
		public HeartBeatService(int interval, PomeloClient pc)
		{
			_interval = interval;
			_pc = pc;
			_hbId = 0;
			_stop = false;
		}

		internal void ResetTimeout()
		{
			_timeout = 0;
			_lastTime = DateTime.Now;
		}
        
		private bool SendHeartBeat()
		{
			TimeSpan span = DateTime.Now - _lastTime;
			_timeout = (int)span.TotalMilliseconds;
			// With the interval of 3 seconds, the limit is 3 * 10 * 1000 = 30000 ms since the last
			// reply or since Start.
			if (_timeout > _interval * 10 * 1000) { //十个心跳周期内未收到返回，则认为连接超时，关闭
				_pc.Disconnect();
				Stop();
				return false;
			}
            
			ReqHeartBeat hbMsg = new ReqHeartBeat();
			hbMsg.Id = ++_hbId;
            
			_pc.Request(CmdWrapper.Types.CmdType.ReqHeartBeat,
						msg: hbMsg,
						action: HeartBeartCallback
			);
			return true;
		}
        
		private void HeartBeartCallback(byte[] obj)
		{
			ResHeartBeat hbRes = ResHeartBeat.Parser.ParseFrom(obj);
			// A mismatched id only logs a warning, and any reply still resets the timer.
			if (hbRes.Id != this._hbId)
				Debug.LogWarning("HeartBeat Id is not match. client hbId: " + this._hbId + " server hbId: " + hbRes.Id);

			ResetTimeout();
		}
        
		public void Start()
		{
			_timeout = 0;
			_hbId = 0;
			_lastTime = DateTime.Now;
			_stop = false;
			Utility.UtilityStartCoroutine(HeartBeatCoroutine());
		}
        
		IEnumerator HeartBeatCoroutine()
		{
			while (!_stop) {
				if (!SendHeartBeat())
					break;
                
				yield return new WaitForSeconds(_interval);
			}
			yield return null;
		}
        
		public void Stop()
		{
			_hbId = 0;
			_stop = true;
		}
	}
}
