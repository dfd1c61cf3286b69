// Stand-in for the game's server: the socket side. A frame is a 4-byte big-endian length, then the CmdWrapper bytes; one CmdWrapper a frame, both ways.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;

namespace GameServer
{
    public sealed class SocketServer
    {
        private readonly Game _game;
        private readonly TcpListener _listener;

        public SocketServer(Game game, int port)
        {
            _game = game;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    var session = new Session(client);
                    new Thread(() => session.Run(_game)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }

    public sealed class Session
    {
        public const int MaxBodyLength = 16 * 1024 * 1024;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly object _sendLock = new object();
        public bool Closed { get; private set; }

        public Session(TcpClient client)
        {
            _client = client;
            _client.NoDelay = true;
            // A client that stops reading is dropped rather than holding up the server.
            _client.SendTimeout = 5000;
            _stream = client.GetStream();
        }

        public void Run(Game game)
        {
            Console.WriteLine("client connected: " + _client.Client.RemoteEndPoint);
            var head = new byte[4];
            try
            {
                while (ReadFully(head))
                {
                    int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                    if (length < 0 || length > MaxBodyLength)
                        throw new InvalidDataException("frame length out of range: " + length);
                    var body = new byte[length];
                    if (!ReadFully(body))
                        break;
                    game.Handle(this, CmdWrapper.Parser.ParseFrom(body));
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is InvalidDataException || e is InvalidProtocolBufferException || e is ObjectDisposedException)
            {
                Console.WriteLine("connection dropped: " + e.Message);
            }
            Close();
            Console.WriteLine("client disconnected");
        }

        public void Send(CmdWrapper message)
        {
            var body = message.ToByteArray();
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            lock (_sendLock)
            {
                if (Closed)
                    return;
                try
                {
                    _stream.Write(frame, 0, frame.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    Close();
                }
            }
        }

        public void Close()
        {
            Closed = true;
            _client.Close();
        }

        private bool ReadFully(byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = _stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                    return false;
                offset += read;
            }
            return true;
        }
    }
}
