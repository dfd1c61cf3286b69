/*
 * Wraps each outgoing command in a CmdWrapper carrying its type and request number, and hands the
 * bytes to a Transporter. Incoming frames are parsed back into a CmdWrapper and passed to the
 * client. A login request starts reading and moves the state to Logining. A ResLogin reply moves
 * it to Working, and only then are other commands sent.
 */
using System.Net.Sockets;
using Google.Protobuf;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
	public class Protocol
	{
		ProtocolState _state;
		private Transporter _transporter;
		PomeloClient _pc;
		public Protocol (PomeloClient pc, System.Net.Sockets.Socket socket)
		{
			this._pc = pc;
			_transporter = new Transporter (socket, ProcessMessage);
			_transporter.OnDisconnect = OnDisconnect;
			_state = ProtocolState.Start;
		}

		public ProtocolState ProtocolState{ get {
				return _state;
			} }

		internal void Send (CmdWrapper.Types.CmdType typeId, Google.Protobuf.IMessage msg)
		{
			Send (typeId, 0, msg);
		}

		internal void Send (CmdWrapper.Types.CmdType typeId, int seqId, Google.Protobuf.IMessage msg)
		{
			// Before Working, every command other than ReqLogin is dropped without error,
			// heartbeats included.
			if (this._state != ProtocolState.Working && typeId != CmdWrapper.Types.CmdType.ReqLogin)
				return;

			if (typeId == CmdWrapper.Types.CmdType.ReqLogin) {
				this._state = ProtocolState.Logining;
				this._transporter.Start ();
			}
			CmdWrapper cmdWrapper = new CmdWrapper { CmdType = typeId , CmdNumber = seqId };
			if (msg != null)
				cmdWrapper.CmdData = msg.ToByteString ();
			_transporter.Send (cmdWrapper.ToByteArray ());
		}

		internal void ProcessMessage(byte[] bytes)
		{
			CmdWrapper msg = CmdWrapper.Parser.ParseFrom (bytes);
			//通知登录成功
			if (msg.CmdType == CmdWrapper.Types.CmdType.ResLogin)
				this._state = ProtocolState.Working;
			_pc.ProcessMessage (msg);
		}

		void OnDisconnect()
		{
			_pc.Disconnect();
		}

		internal void Close ()
		{
			_transporter.Close ();
			this._state = ProtocolState.Closed;
		}
	}
}
