/*
 * Message with a single int32 field, PondId, as protobuf field 1. Every method treats 0 as absent:
 * an instance with PondId 0 serializes to zero bytes, and parsing zero bytes yields PondId 0, so
 * the default round-trips. Stream parsing reads tags until the input ends and keeps the last
 * PondId seen, while the message-to-message MergeFrom copies PondId only when it is non-zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ReqOpenRecruitPanel : pb::IMessage<ReqOpenRecruitPanel> {
    private static readonly pb::MessageParser<ReqOpenRecruitPanel> _parser = new pb::MessageParser<ReqOpenRecruitPanel>(() => new ReqOpenRecruitPanel());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqOpenRecruitPanel> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in CommandsReflection's message list, so the index must match this
      // message's place there.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqOpenRecruitPanel() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqOpenRecruitPanel(ReqOpenRecruitPanel other) : this() {
      // A single int, so the copy is a plain value copy.
      pondId_ = other.pondId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqOpenRecruitPanel Clone() {
      return new ReqOpenRecruitPanel(this);
    }

    /// <summary>Field number for the "pondId" field.</summary>
    public const int PondIdFieldNumber = 1;
    private int pondId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int PondId {
      get { return pondId_; }
      set {
        pondId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // A null or differently typed argument becomes null through the cast and compares unequal.
      return Equals(other as ReqOpenRecruitPanel);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqOpenRecruitPanel other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PondId != other.PondId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Hash and Equals agree: the hash stays 1 for PondId 0 and becomes 1 ^ PondId otherwise, so
      // PondId 6 gives 7.
      if (PondId != 0) hash ^= PondId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PondId != 0) {
        // Tag 8 is field 1 with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(PondId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (PondId != 0) {
        // One tag byte plus the varint: PondId 200 needs two varint bytes because it is at least
        // 128, so 3 in all; a negative value needs 10, so 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PondId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqOpenRecruitPanel other) {
      if (other == null) {
        return;
      }
      // Only a non-zero value overwrites, so merging cannot clear PondId back to 0.
      if (other.PondId != 0) {
        PondId = other.PondId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and their data dropped, so extra fields do not stop
            // parsing.
            input.SkipLastField();
            break;
          case 8: {
            // A repeated tag 8 overwrites, leaving the last value read.
            PondId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
