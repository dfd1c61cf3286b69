/*
 * Exercises the game's socket code over loopback TCP. It covers PomeloClient's connect, login
 * request and reply, disconnect and reconnect, its connect timeout against a full accept queue,
 * and Transporter's splitting of a byte stream into frames. Each frame is a 4-byte big-endian
 * length followed by the payload, built and read by SocketFrames. Replies and state changes reach
 * test code only when an engine frame is stepped, so every wait steps frames and sleeps, failing
 * after 10 seconds.
 */
using System.Net;
using System.Net.Sockets;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using UnityEngine;
using Xunit;

namespace Game.Tests;

[Collection("Foundation")]
public class FoundationSocketTests
{
    // Steps engine frames (LateUpdate hands the socket's frames to the game) until done.
    static void RunFramesUntil(Func<bool> done)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!done() && DateTime.UtcNow < deadline)
        {
            EngineLoop.Step(0.02f);
            Thread.Sleep(5);
        }
        // Checked once more after the loop so a timeout fails here rather than on a later, less
        // clear assert.
        Assert.True(done(), "timed out");
    }

    [Fact]
    public void LoginFrameGoesOutAndTheReplyAndTheServerCloseComeBack()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // The accept is started before the client connects, so the server end is ready as soon as
        // the connect completes.
        var accepted = listener.AcceptTcpClientAsync();
        var states = new List<NetWorkState>();
        Action<NetWorkState> onState = s => states.Add(s);
        PomeloClient.NetWorkStateChangedEvent += onState;
        try
        {
            var client = PomeloClient.Instance;
            var connected = new ManualResetEventSlim();
            client.InitClient("127.0.0.1", port, () => connected.Set());
            // Waits up to 5 seconds for the connect callback, which runs off the test thread.
            Assert.True(connected.Wait(5000));
            using var server = accepted.Result;
            var stream = server.GetStream();

            byte[] reply = null;
            // The reply callback receives the raw CmdData bytes, which are parsed below as
            // ResLogin.
            client.Login(CmdWrapper.Types.CmdType.ReqLogin, new ReqLogin { DeviceId = "dev-1" }, bytes => reply = bytes);

            // Out: 4-byte big-endian length, then the CmdWrapper bytes.
            var request = SocketFrames.Read(stream);
            Assert.Equal(CmdWrapper.Types.CmdType.ReqLogin, request.CmdType);
            Assert.Equal("dev-1", ReqLogin.Parser.ParseFrom(request.CmdData).DeviceId);

            // Back: the reply frame, split inside its header, reaches the request's callback.
            var answer = new CmdWrapper
            {
                CmdType = CmdWrapper.Types.CmdType.ResLogin,
                CmdNumber = request.CmdNumber,
                CmdData = new ResLogin { PlayerId = 42 }.ToByteString(),
            };
            // The reply reuses the request's CmdNumber, which is how the client pairs it with the
            // Login callback.
            var frame = SocketFrames.Frame(answer.ToByteArray());
            // Only 2 of the 4 header bytes go first. The flush and the 50 ms pause make a separate
            // read likely, so the client must hold a partial length until the rest arrives.
            stream.Write(frame, 0, 2);
            stream.Flush();
            Thread.Sleep(50);
            stream.Write(frame, 2, frame.Length - 2);
            RunFramesUntil(() => reply != null);
            Assert.Equal(42, ResLogin.Parser.ParseFrom(reply).PlayerId);
            // The test expects a login reply to move the protocol state to Working.
            Assert.Equal(ProtocolState.Working, client.ProtocolState);

            // The server closing the socket is reported as a disconnect.
            server.Close();
            // A socket closed from the server side must surface as Disconnected through
            // NetWorkStateChangedEvent.
            RunFramesUntil(() => states.Contains(NetWorkState.Disconnected));
            Assert.Equal(NetWorkState.Disconnected, client.NetWorkState);

            // The client can connect again after the disconnect.
            var reconnected = new ManualResetEventSlim();
            // The second accept is queued before InitClient so the reconnect has a peer. The
            // accepted socket is disposed at once, since only the connect callback matters.
            var acceptedAgain = listener.AcceptTcpClientAsync();
            client.InitClient("127.0.0.1", port, () => reconnected.Set());
            Assert.True(reconnected.Wait(5000));
            acceptedAgain.Result.Dispose();
            // Disconnect leaves the shared client unconnected for the next test.
            client.Disconnect();
        }
        finally
        {
            PomeloClient.NetWorkStateChangedEvent -= onState;
            listener.Stop();
        }
    }

    [Fact]
    public void AConnectStillPendingAtTheTimeoutIsCancelledAndNeverReportedConnected()
    {
        // The server's one-place accept queue is full, so the client's connect waits, retried, until it is drained.
        using var listener = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.Bind(new IPEndPoint(IPAddress.Loopback, 0));
        // A backlog of 0 with one socket already queued leaves no room, so the client's connect
        // stays pending.
        listener.Listen(0);
        using var queued = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        queued.Connect(listener.LocalEndPoint);
        var states = new List<NetWorkState>();
        Action<NetWorkState> onState = s => states.Add(s);
        EngineLoop.Step(0.02f); // state reports left from an earlier connection are handed over first
        PomeloClient.NetWorkStateChangedEvent += onState;
        try
        {
            // No connect callback is given; the outcome is read only from the state events.
            PomeloClient.Instance.InitClient("127.0.0.1", ((IPEndPoint)listener.LocalEndPoint).Port);
            RunFramesUntil(() => states.Contains(NetWorkState.Timeout));

            // Drained, the queue would now take a connect that is still pending.
            listener.Blocking = false;
            // A non-blocking Accept throws SocketException when nothing is waiting, and that is
            // swallowed. For 4 seconds the queue is drained while frames run, so a connect still
            // alive would now complete and be reported as Connected.
            var until = DateTime.UtcNow.AddSeconds(4);
            while (DateTime.UtcNow < until)
            {
                try { listener.Accept().Dispose(); } catch (SocketException) { }
                EngineLoop.Step(0.02f);
                Thread.Sleep(20);
            }
            Assert.DoesNotContain(NetWorkState.Connected, states);
            // The last reported state must still be Timeout.
            Assert.Equal(NetWorkState.Timeout, PomeloClient.Instance.NetWorkState);
        }
        finally
        {
            PomeloClient.NetWorkStateChangedEvent -= onState;
        }
    }

    [Fact]
    public void TransporterHandsEachFrameOverInOrder()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            var utility = Utility.Instance;
            using var socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect((IPEndPoint)listener.LocalEndpoint);
            using var server = listener.AcceptTcpClient();
            var received = new List<string>();
            bool disconnected = false;
            // Each frame's payload is decoded as UTF-8 and appended, so the order of received
            // shows the order in which frames were handed over.
            var transporter = new Transporter(socket, bytes => received.Add(System.Text.Encoding.UTF8.GetString(bytes)));
            transporter.OnDisconnect = () => disconnected = true;
            transporter.Start();

            // Two frames in one write and an empty frame.
            var stream = server.GetStream();
            var data = SocketFrames.Frame("a"u8.ToArray()).Concat(SocketFrames.Frame("bc"u8.ToArray())).Concat(SocketFrames.Frame(Array.Empty<byte>())).ToArray();
            stream.Write(data);
            // received is filled only as engine frames are stepped, which this wait drives.
            RunFramesUntil(() => received.Count == 3);
            Assert.Equal(new[] { "a", "bc", "" }, received);
            // The empty frame arrives as an empty payload and is not taken as the peer closing.
            Assert.False(disconnected);
        }
        finally
        {
            listener.Stop();
        }
    }
}
