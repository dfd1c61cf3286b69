/*
 * Routes incoming message payloads to handlers: one-shot reply callbacks keyed by a positive
 * request number, and lists of standing listeners keyed by command type. Handlers must be
 * registered before the matching message is dispatched, and dispatch to a key with no handler is
 * dropped silently.
 */
using System;
using System.Collections.Generic;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
	public class EventManager
	{
		Dictionary<int, Action<byte[]>> _callBackMap;
		Dictionary<CmdWrapper.Types.CmdType, List<Action<byte[]>>> _eventMap;

		public EventManager ()
		{
			_callBackMap = new Dictionary<int, Action<byte[]>> ();
			_eventMap = new Dictionary<CmdWrapper.Types.CmdType, List<Action<byte[]>>> ();
		}

		public void AddCallBack (int id, Action<byte[]> callback)
		{
			// Ids of 0 or below and null handlers are ignored, so a Request made without an action
			// registers nothing.
			if (id > 0 && callback != null) {
				_callBackMap[id] = callback;
			}
		}

		public void InvokeCallBack (int id, byte[] data)
		{
			if (!_callBackMap.ContainsKey (id))
				return;

			_callBackMap [id] (data);
		}

		public void AddOnEvent (CmdWrapper.Types.CmdType eventName, Action<byte[]> callback)
		{
			List<Action<byte[]>> list;
			// The same delegate may be added more than once and is then invoked once per
			// registration.
			if (_eventMap.TryGetValue (eventName, out list)) {
				list.Add (callback);
			} else {
				list = new List<Action<byte[]>> ();
				list.Add (callback);
				_eventMap.Add (eventName, list);
			}
		}

		public void RemoveOnEvent (CmdWrapper.Types.CmdType eventName, Action<byte[]> callback)
		{
			List<Action<byte[]>> list;
			// Removes one registration, the first that equals the delegate.
			if (_eventMap.TryGetValue (eventName, out list)) {
				list.Remove (callback);
			}
		}

		public void InvokeOnEvent (CmdWrapper.Types.CmdType typeId, byte[] msg)
		{
			if (!_eventMap.ContainsKey (typeId))
				return;

			List<Action<byte[]>> list = _eventMap [typeId];

			foreach (var value in list) {
				value (msg);
			}
		}
	}
}
