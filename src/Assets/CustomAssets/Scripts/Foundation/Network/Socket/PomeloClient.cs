/*
 * Owns the TCP connection to the game server and sends and receives commands over it. InitClient
 * opens the socket asynchronously, while a watcher thread reports Timeout if no connect result
 * arrives within _timeoutMSec. When the connect succeeds, a Protocol is built over the socket.
 * Request sends a numbered command whose reply EventManager routes back by that number. Notify
 * sends with number 0, and On and Off manage listeners for server-pushed commands by type. Every
 * state change is posted to NetWorkStateChangedEvent on the main thread.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
	public class PomeloClient : NoObjSingleton<PomeloClient>
	{
		/// <summary>
		/// 断线,或连线成功
		/// </summary>
		public static Action<NetWorkState> NetWorkStateChangedEvent;
		/// <summary>
		/// 收到错误码
		/// </summary>
		public static Action<CmdWrapper.Types.ResultCode> NetMsgErrorEvent;
		/// <summary>
		/// Next request number. It starts at 1 because replies numbered 0 are treated as pushed
		/// events and AddCallBack accepts only positive ids.
		/// </summary>
		private int _reqId = 1;
		private NetWorkState _netWorkState;

		EventManager _eventManager;
		HeartBeatService _heartBeatService;
		/// <summary>
		/// Set when the connect callback finishes or Disconnect runs, and reset by InitClient. The
		/// watcher thread waits on it. It is also the lock that orders the connect result against
		/// the timeout.
		/// </summary>
		ManualResetEvent _timeoutEvent = new ManualResetEvent(false);
		private Thread _timeoutThread; 
		private System.Net.Sockets.Socket _socket;
		private string _host;
		private int _port;
		private int _timeoutMSec = 5000;

		private Protocol _protocol;

		private bool _disposed;

		#region 属性
		/// <summary>
		///     当前网络状态 
		/// </summary>
		public NetWorkState NetWorkState { get { return _netWorkState; } }

		/// <summary>
		///     当前操作状态
		/// </summary>
		public ProtocolState ProtocolState { get { return _protocol.ProtocolState; } }
		#endregion

		protected override void Init()
		{
			base.Init();

			_eventManager = new EventManager ();
		}

		void GenerateSocket()
		{
			// Any previous socket is closed before a new one replaces it (Disconnect would throw on one never connected).
			if (_socket != null) {
				this._socket.Close();
				this._socket = null;
			}

			_socket = new System.Net.Sockets.Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

		}

		public void InitClient (string host, int port, Action callback = null)
		{
			_host = host;
			_port = port;
			_disposed = false;
			//create the timeout watch object
			_timeoutEvent.Reset ();

			NetWorkChanged (NetWorkState.Connecting);

			// A new service is created for each connection, and it does not run until
			// StartHeartBeatService is called.
			_heartBeatService = new HeartBeatService (3, this); //3秒一个心跳包

			GenerateSocket ();

			ConfigureTcpSocket (_socket);

			UnityEngine.Debug.Log ("socket msg" + _socket.LocalEndPoint );
			_socket.BeginConnect (_host, _port,
				(result) => {  
					try {
						// The lock keeps the watcher from reporting Timeout between the connect
						// and Connected; after a Timeout the socket is closed and EndConnect throws.
						lock (_timeoutEvent) {
							_socket.EndConnect (result);

							_protocol = new Protocol (this, _socket);
							NetWorkChanged (NetWorkState.Connected);
						}

						if (callback != null)
							callback ();
					} catch (Exception) {
						// An exception after a timeout comes from the socket that the watcher
						// closed, so the Timeout state is kept rather than replaced by Error.
						if (this._netWorkState != NetWorkState.Timeout) {
							NetWorkChanged (NetWorkState.Error);
						}
						Dispose ();
					} finally {
						_timeoutEvent.Set ();
					}
				}, _socket);

			_timeoutThread = new Thread( new ThreadStart( () => {
				// The wait returns false when 5000 ms pass without the event being set.
				bool timeout = !_timeoutEvent.WaitOne(_timeoutMSec, true);
				if (timeout)
				{
					lock (_timeoutEvent) {
						// Timeout is reported only while the connect callback has not yet recorded
						// Connected or Error; closing the socket cancels the pending connect.
						if (_netWorkState != NetWorkState.Connected && _netWorkState != NetWorkState.Error) {
							NetWorkChanged (NetWorkState.Timeout);
							_socket.Close ();
							Dispose ();
						}
					}
					}
				} ));
			_timeoutThread.Start ();
        }

		void NetWorkChanged(NetWorkState state)
		{
			_netWorkState = state;
			UnityEngine.Debug.Log ("NetWorkStateChanged : " + state);
			//通知去主线程
			Utility.ActionOnLateUpdate (null, (o) => {
				Utility.SafePostEvent<NetWorkState>(NetWorkStateChangedEvent, state);
				});
		}
        
		void ConfigureTcpSocket(System.Net.Sockets.Socket socket)
		{
			socket.ExclusiveAddressUse = true;
			socket.LingerState = new LingerOption(true, 10);
			socket.SendTimeout = 1000;
		}

		public void StartHeartBeatService()
		{
			_heartBeatService.Start ();
		}

		public void Login(CmdWrapper.Types.CmdType msgTypeId, 
			Google.Protobuf.IMessage msg, 
			Action<byte[]> action)
		{
			UnityEngine.Debug.Log ("Login");
			Request (msgTypeId, 
				msg: msg, 
				action: action);
		}

		public void Request (CmdWrapper.Types.CmdType msgTypeId, Google.Protobuf.IMessage msg = null, Action<byte[]> action = null)
		{
			_eventManager.AddCallBack (_reqId, action);

			// Requires a completed connect, because _protocol is assigned only in the connect
			// callback.
			_protocol.Send (msgTypeId, _reqId, msg);
			_reqId++;
		}

		public void Notify (CmdWrapper.Types.CmdType msgTypeId, Google.Protobuf.IMessage msg = null)
		{
			_protocol.Send (msgTypeId, msg);
		}

		public void On (CmdWrapper.Types.CmdType msgTypeId, Action<byte[]> action)
		{
			_eventManager.AddOnEvent (msgTypeId, action);
		}

		public void Off (CmdWrapper.Types.CmdType msgTypeId, Action<byte[]> action)
		{
			_eventManager.RemoveOnEvent (msgTypeId, action);
		}

		internal void ProcessMessage (CmdWrapper msg)
		{
			// Any non-success result goes to NetMsgErrorEvent, and neither the reply callback nor
			// the listeners run.
			if (msg.ResultCode != CmdWrapper.Types.ResultCode.Success)
			{
				Utility.SafePostEvent<CmdWrapper.Types.ResultCode > (NetMsgErrorEvent, msg.ResultCode);
				return;
			}

			// A positive number marks a reply to a Request, and 0 marks a server push routed by
			// command type.
			if (msg.CmdNumber>0) {
				this._eventManager.InvokeCallBack (msg.CmdNumber, msg.CmdData.ToByteArray ());
			} else {
				_eventManager.InvokeOnEvent (msg.CmdType, msg.CmdData.ToByteArray ());
			}
		}

		#region 寿命
		public void Disconnect ()
		{
			if (_heartBeatService != null) {
				_heartBeatService.Stop ();
				_heartBeatService = null;
			}
			// The watcher thread is woken (as if connected) so it cannot report Timeout after a deliberate
			// disconnect.
			if (_timeoutThread  != null)
				this._timeoutEvent.Set ();
			Dispose ();
			NetWorkChanged (NetWorkState.Disconnected);
		}

		public void Dispose() 
		{ 
			Dispose(true);
		}

		private void Dispose(bool disposing) 
		{
			// InitClient clears _disposed again, so each connection can be disposed once.
			if (_disposed) {
				return;
			}

			if (disposing) { 
				// Dispose managed resources.
				if (_protocol != null)
					_protocol.Close ();

				_disposed = true;
			}
		}
		#endregion
	}
}
