/*
 * Message with two int32 fields, LotteryPoolId (field 1) and Times (field 2), serialized as
 * protobuf varints. Zero is the default and is treated as absent throughout: it is not written,
 * not counted in the size, not hashed and not copied by MergeFrom, so a receiver cannot tell an
 * explicit 0 from an unset field. Parsing goes through Parser, which builds an empty instance and
 * runs the stream MergeFrom over it.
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
  public sealed class ReqHeroLottery : pb::IMessage<ReqHeroLottery> {
    private static readonly pb::MessageParser<ReqHeroLottery> _parser = new pb::MessageParser<ReqHeroLottery>(() => new ReqHeroLottery());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqHeroLottery> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in CommandsReflection's message list; the index must match this
      // message's place there.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[40]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqHeroLottery() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqHeroLottery(ReqHeroLottery other) : this() {
      // Both fields are ints, so a plain value copy leaves the clone sharing nothing with the
      // source.
      lotteryPoolId_ = other.lotteryPoolId_;
      times_ = other.times_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqHeroLottery Clone() {
      return new ReqHeroLottery(this);
    }

    /// <summary>Field number for the "lotteryPoolId" field.</summary>
    public const int LotteryPoolIdFieldNumber = 1;
    /// <summary>
    /// The default 0 doubles as "not set" on the wire.
    /// </summary>
    private int lotteryPoolId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int LotteryPoolId {
      get { return lotteryPoolId_; }
      set {
        lotteryPoolId_ = value;
      }
    }

    /// <summary>Field number for the "times" field.</summary>
    public const int TimesFieldNumber = 2;
    private int times_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Times {
      get { return times_; }
      set {
        times_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ReqHeroLottery);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqHeroLottery other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value, so a parsed message and one filled by assignment with the
      // same numbers are equal.
      if (LotteryPoolId != other.LotteryPoolId) return false;
      if (Times != other.Times) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // XOR over non-zero fields only; for example LotteryPoolId 3 and Times 3 give 1 ^ 3 ^ 3 = 1,
      // the same hash as an empty message, which Equals still tells apart.
      if (LotteryPoolId != 0) hash ^= LotteryPoolId.GetHashCode();
      if (Times != 0) hash ^= Times.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (LotteryPoolId != 0) {
        // Tag 8 is field 1 with wire type 0 (varint); tag 16 below is field 2 with the same wire
        // type.
        output.WriteRawTag(8);
        output.WriteInt32(LotteryPoolId);
      }
      if (Times != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Times);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (LotteryPoolId != 0) {
        // One tag byte plus the varint length: a value of 5 costs 1 + 1 = 2 bytes, 300 costs 1 + 2
        // = 3, and any negative value takes 10 varint bytes, so 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LotteryPoolId);
      }
      if (Times != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Times);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqHeroLottery other) {
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging can never reset a field to 0; merging
      // {LotteryPoolId 7, Times 0} into {LotteryPoolId 2, Times 4} gives {7, 4}.
      if (other.LotteryPoolId != 0) {
        LotteryPoolId = other.LotteryPoolId;
      }
      if (other.Times != 0) {
        Times = other.Times;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped so input with extra fields still parses; their values are
            // dropped.
            input.SkipLastField();
            break;
          case 8: {
            // If a tag repeats in the input, the last value read wins.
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

  #endregion

}

#endregion Designer generated code
