/*
 * Carries two integers, a lottery pool id and a times count, as a protobuf message with the same
 * zero-skipping encoding, merging and equality rules as NotifySpeedQueue. Parser creates an empty
 * instance, and MergeFrom(CodedInputStream) reads tags 8 and 16 into the two fields. WriteTo and
 * CalculateSize emit only the non-zero fields, so a zero Times is never sent and reads back as
 * zero.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  /// <summary>
  /// ** 物品抽奖
  /// </summary>
  public sealed class ReqItemLottery : pb::IMessage<ReqItemLottery> {
    /// <summary>
    /// The factory's empty instance starts with both fields at zero until input is merged into it.
    /// </summary>
    private static readonly pb::MessageParser<ReqItemLottery> _parser = new pb::MessageParser<ReqItemLottery>(() => new ReqItemLottery());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReqItemLottery> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 72 in the shared descriptor's message list must be this type's position there, one
      // after NotifySpeedQueue at 71.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[72]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqItemLottery() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqItemLottery(ReqItemLottery other) : this() {
      // Both fields are ints, so copying the values gives an independent clone.
      lotteryPoolId_ = other.lotteryPoolId_;
      times_ = other.times_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReqItemLottery Clone() {
      return new ReqItemLottery(this);
    }

    /// <summary>Field number for the "lotteryPoolId" field.</summary>
    public const int LotteryPoolIdFieldNumber = 1;
    private int lotteryPoolId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LotteryPoolId {
      get { return lotteryPoolId_; }
      set {
        lotteryPoolId_ = value;
      }
    }

    /// <summary>Field number for the "times" field.</summary>
    public const int TimesFieldNumber = 2;
    private int times_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Times {
      get { return times_; }
      set {
        times_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReqItemLottery);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReqItemLottery other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equal exactly when both pool id and times match; a default instance equals any other
      // instance with both fields zero.
      if (LotteryPoolId != other.LotteryPoolId) return false;
      if (Times != other.Times) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Zero fields are left out, so a message with both fields at zero hashes to 1.
      int hash = 1;
      if (LotteryPoolId != 0) hash ^= LotteryPoolId.GetHashCode();
      if (Times != 0) hash ^= Times.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint (1 << 3), and tag 16 is field 2 (2 << 3).
      if (LotteryPoolId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(LotteryPoolId);
      }
      if (Times != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Times);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LotteryPoolId != 0) {
        // For example, a LotteryPoolId of 5 and Times of 10 each need one tag byte and one value
        // byte, giving a size of 4; a negative value would take ten value bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LotteryPoolId);
      }
      if (Times != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Times);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReqItemLottery other) {
      if (other == null) {
        return;
      }
      // Only non-zero values are copied, so merging a source with Times 0 leaves the existing
      // Times unchanged.
      if (other.LotteryPoolId != 0) {
        LotteryPoolId = other.LotteryPoolId;
      }
      if (other.Times != 0) {
        Times = other.Times;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reading stops when ReadTag returns 0 at the end of input; repeated tags overwrite, so the
      // last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any other tag, including fields 1 or 2 sent with a non-varint wire type, is skipped
          // and dropped.
          default:
            input.SkipLastField();
            break;
          case 8: {
            LotteryPoolId = input.ReadInt32();
            break;
          }
          case 16: {
            Times = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
