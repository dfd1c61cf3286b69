/*
 * Frames protobuf CmdWrapper messages on a raw TCP stream: Write serializes a message and puts its
 * length in front of it, and Read takes that length and then exactly that many bytes before
 * parsing them.
 */
using System.Net.Sockets;
using Com.Albetro.Cod.Protocol;
using Google.Protobuf;

namespace Game.Tests;

// The socket frame the tests speak as the server: a 4-byte big-endian length, then the CmdWrapper bytes.
static class SocketFrames
{
    public static byte[] Frame(byte[] body)
    {
        var frame = new byte[4 + body.Length];
        // The most significant byte comes first, so a 300-byte body starts with 0, 0, 1, 44.
        frame[0] = (byte)(body.Length >> 24);
        frame[1] = (byte)(body.Length >> 16);
        frame[2] = (byte)(body.Length >> 8);
        frame[3] = (byte)body.Length;
        body.CopyTo(frame, 4);
        return frame;
    }

    public static void Write(NetworkStream stream, CmdWrapper msg) => stream.Write(Frame(msg.ToByteArray()));

    public static CmdWrapper Read(NetworkStream stream)
    {
        var head = new byte[4];
        // ReadExactly blocks until all four bytes have arrived.
        stream.ReadExactly(head);
        var body = new byte[System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(head)];
        stream.ReadExactly(body);
        return CmdWrapper.Parser.ParseFrom(body);
    }
}
