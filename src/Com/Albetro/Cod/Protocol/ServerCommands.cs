/*
 * Protobuf reflection holder and message class for a wrapper that pairs a 64-bit player id with a
 * nested CmdWrapper. The static constructor builds the file descriptor from embedded serialized
 * descriptor bytes and declares a dependency on the commands file descriptor. It also registers
 * ServerCmdWrapper with its parser and the property names PlayerId and CmdWrapper. The message
 * writes only non-default fields, computes its size by the same rule, and merges input tag by tag,
 * skipping unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  /// <summary>Holder for reflection information generated from server_commands.proto</summary>
  public static partial class ServerCommandsReflection {
    #region Descriptor
    /// <summary>File descriptor for server_commands.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Set once by the static constructor, which the runtime runs before the first access.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;
    static ServerCommandsReflection() {
      // The descriptor bytes are Base64-encoded and split into pieces that string.Concat joins.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVzZXJ2ZXJfY29tbWFuZHMucHJvdG8SGWNvbS5lbGV4dGVjaC5jb2QucHJv",
            "dG9jb2waDmNvbW1hbmRzLnByb3RvImEKEFNlcnZlckNtZFdyYXBwZXISEQoJ",
            "cGxheWVyX2lkGAEgASgDEjoKC2NtZF93cmFwcGVyGAIgASgLMiUuY29tLmVs",
            "ZXh0ZWNoLmNvZC5wcm90b2NvbC5DbWRXcmFwcGVyQiwKKGNvbS5lbGV4dGVj",
            "aC5jb2QucHJvdG9jb2wuc2VydmVyY29tbWFuZHNQAWIGcHJvdG8z"));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ServerCmdWrapper), global::Com.Albetro.Cod.Protocol.ServerCmdWrapper.Parser, new[]{ "PlayerId", "CmdWrapper" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  public sealed partial class ServerCmdWrapper : pb::IMessage<ServerCmdWrapper> {
    private static readonly pb::MessageParser<ServerCmdWrapper> _parser = new pb::MessageParser<ServerCmdWrapper>(() => new ServerCmdWrapper());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerCmdWrapper() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerCmdWrapper(ServerCmdWrapper other) : this() {
      playerId_ = other.playerId_;
      // The nested CmdWrapper is deep-copied, so the clone does not share it with its source.
      CmdWrapper = other.cmdWrapper_ != null ? other.CmdWrapper.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ServerCmdWrapper> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position 0 is used because only one message type is registered for this file.
      get { return global::Com.Albetro.Cod.Protocol.ServerCommandsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ServerCmdWrapper Clone() {
      return new ServerCmdWrapper(this);
    }

    /// <summary>Field number for the "player_id" field.</summary>
    public const int PlayerIdFieldNumber = 1;
    private long playerId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>Field number for the "cmd_wrapper" field.</summary>
    public const int CmdWrapperFieldNumber = 2;
    private global::Com.Albetro.Cod.Protocol.CmdWrapper cmdWrapper_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Com.Albetro.Cod.Protocol.CmdWrapper CmdWrapper {
      get { return cmdWrapper_; }
      set {
        cmdWrapper_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ServerCmdWrapper);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ServerCmdWrapper other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Player ids compare by value and the nested wrapper by its own Equals, where two nulls
      // count as equal.
      if (PlayerId != other.PlayerId) return false;
      if (!object.Equals(CmdWrapper, other.CmdWrapper)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A player id of 0 and an absent wrapper leave the hash at 1.
      if (PlayerId != 0L) hash ^= PlayerId.GetHashCode();
      if (cmdWrapper_ != null) hash ^= CmdWrapper.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PlayerId != 0L) {
        // Tag 8 is (1 << 3) | 0, the player id as a varint. A negative id takes ten bytes.
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (cmdWrapper_ != null) {
        // Tag 18 is (2 << 3) | 2, the nested wrapper written as length-delimited bytes.
        output.WriteRawTag(18);
        output.WriteMessage(CmdWrapper);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0L) {
        // One tag byte plus the varint size. For the nested message, the size also includes its
        // length prefix.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (cmdWrapper_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CmdWrapper);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ServerCmdWrapper other) {
      if (other == null) {
        return;
      }
      if (other.PlayerId != 0L) {
        PlayerId = other.PlayerId;
      }
      // The nested wrapper is merged field by field into any existing one instead of replacing it.
      if (other.cmdWrapper_ != null) {
        if (cmdWrapper_ == null) {
          cmdWrapper_ = new global::Com.Albetro.Cod.Protocol.CmdWrapper();
        }
        CmdWrapper.MergeFrom(other.CmdWrapper);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped, so extra fields are dropped instead of failing the parse.
            input.SkipLastField();
            break;
          case 8: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 18: {
            // A repeated occurrence of field 2 merges into the same instance instead of replacing
            // it.
            if (cmdWrapper_ == null) {
              cmdWrapper_ = new global::Com.Albetro.Cod.Protocol.CmdWrapper();
            }
            input.ReadMessage(cmdWrapper_);
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
