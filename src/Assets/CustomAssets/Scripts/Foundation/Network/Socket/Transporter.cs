using System;
using System.Net.Sockets;
using System.Threading;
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
	/// Frames on the socket: a 4-byte big-endian body length, then the body (the CmdWrapper
	/// bytes). Frames are read on a socket thread and handed to the processer on the main thread in
	/// LateUpdate, in the order they came; a close by the server or a socket error is reported
	/// there through OnDisconnect, after the frames before it. Close by the client reports nothing.
	/// </summary>
	public class Transporter
	{
		private const int HeadLength = 4;

		public Action OnDisconnect;

		private readonly System.Net.Sockets.Socket _socket;
		private readonly Action<byte[]> _messageProcesser;
		private readonly StateObject _stateObject = new StateObject ();
		private readonly byte[] _head = new byte[HeadLength];
		private readonly object _sendLock = new object ();
		private TransportState _transportState = TransportState.ReadHead;
		private int _headOffset;
		private byte[] _body;
		private int _bodyOffset;
		private int _started;
		private int _closed;

		public Transporter (System.Net.Sockets.Socket socket, Action<byte[]> processer)
		{
			_socket = socket;
			_messageProcesser = processer;
		}

		/// <summary>
		/// Starts reading; later calls do nothing.
		/// </summary>
		public void Start ()
		{
			if (Interlocked.Exchange (ref _started, 1) == 1 || _closed == 1)
				return;
			Receive ();
		}

		public void Send (byte[] body)
		{
			if (_closed == 1)
				return;
			var frame = new byte[HeadLength + body.Length];
			frame[0] = (byte)(body.Length >> 24);
			frame[1] = (byte)(body.Length >> 16);
			frame[2] = (byte)(body.Length >> 8);
			frame[3] = (byte)body.Length;
			Buffer.BlockCopy (body, 0, frame, HeadLength, body.Length);
			try {
				// One frame at a time, so frames sent from several threads never interleave.
				lock (_sendLock)
					_socket.Send (frame);
			} catch (Exception e) {
				Debug.LogWarning ("socket send failed: " + e.Message);
				Disconnected ();
			}
		}

		public void Close ()
		{
			if (Interlocked.Exchange (ref _closed, 1) == 1)
				return;
			_transportState = TransportState.Closed;
			CloseSocket ();
		}

		private void Receive ()
		{
			try {
				_socket.BeginReceive (_stateObject.buffer, 0, StateObject.BufferSize, SocketFlags.None, EndReceive, _stateObject);
			} catch (Exception e) {
				if (_closed == 0)
					Debug.LogWarning ("socket receive failed: " + e.Message);
				Disconnected ();
			}
		}

		private void EndReceive (IAsyncResult asyncResult)
		{
			int length;
			try {
				length = _socket.EndReceive (asyncResult);
			} catch (Exception e) {
				if (_closed == 0)
					Debug.LogWarning ("socket receive failed: " + e.Message);
				Disconnected ();
				return;
			}
			// A read of 0 bytes means the server closed the connection.
			if (length <= 0) {
				Disconnected ();
				return;
			}
			ProcessBytes (((StateObject)asyncResult.AsyncState).buffer, length);
			Receive ();
		}

		private void ProcessBytes (byte[] bytes, int limit)
		{
			int offset = 0;
			while (offset < limit) {
				if (_transportState == TransportState.ReadHead) {
					int count = Math.Min (HeadLength - _headOffset, limit - offset);
					Buffer.BlockCopy (bytes, offset, _head, _headOffset, count);
					offset += count;
					_headOffset += count;
					if (_headOffset < HeadLength)
						break;
					_headOffset = 0;
					int bodyLength = (_head[0] << 24) | (_head[1] << 16) | (_head[2] << 8) | _head[3];
					_body = new byte[bodyLength];
					_bodyOffset = 0;
					_transportState = TransportState.ReadBody;
				}
				if (_transportState == TransportState.ReadBody) {
					int count = Math.Min (_body.Length - _bodyOffset, limit - offset);
					Buffer.BlockCopy (bytes, offset, _body, _bodyOffset, count);
					offset += count;
					_bodyOffset += count;
					if (_bodyOffset < _body.Length)
						break;
					var body = _body;
					_body = null;
					_transportState = TransportState.ReadHead;
					Utility.ActionOnLateUpdate (body, o => _messageProcesser ((byte[])o));
				} else {
					return;
				}
			}
		}

		private void Disconnected ()
		{
			if (Interlocked.Exchange (ref _closed, 1) == 1)
				return;
			_transportState = TransportState.Closed;
			CloseSocket ();
			Utility.ActionOnLateUpdate (null, o => {
				if (OnDisconnect != null)
					OnDisconnect ();
			});
		}

		/// <summary>
		/// Shuts the socket down, which also ends the pending read. The socket is left open for
		/// its owner, PomeloClient, which closes it before making the next one.
		/// </summary>
		private void CloseSocket ()
		{
			try {
				_socket.Shutdown (SocketShutdown.Both);
			} catch (Exception) {
				// Not connected, or already closed by its owner.
			}
		}
	}
}
