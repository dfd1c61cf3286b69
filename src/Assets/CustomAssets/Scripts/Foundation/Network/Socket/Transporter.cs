using System;
using System.Net.Sockets;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
	class StateObject
	{
		/// <summary>
		/// Each read fills at most 4096 bytes.
		/// </summary>
		internal Byte[] buffer = new Byte[StateObject.BufferSize];
		public const int BufferSize = 4096;
	}

	/// <summary>
	/// Shown transitions: Start on construction, Logining on sending ReqLogin, Working on receiving
	/// ResLogin, and Closed on Close.
	/// </summary>
	public enum ProtocolState
	{
		Start,
		Sending,
		Receiving,
		Logining,
		Working,
		Closed,
		Timeout,
		Errored
	}
}
