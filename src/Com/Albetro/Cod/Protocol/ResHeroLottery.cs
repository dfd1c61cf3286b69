/*
 * Message holding a list of LotteryInfo entries as repeated protobuf field 1, where each entry is
 * a nested message with two int32 fields, HeroId and IsAdd. The outer type hands writing, sizing
 * and reading of the list to RepeatedField with one shared codec, which frames each entry as a
 * length-delimited field 1; each LotteryInfo then encodes its own ints as varints. The list is
 * never null and is changed only through its own methods, and merging appends entries rather than
 * combining them. Inside each entry, as in ReqHeroLottery, zero is treated as absent.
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
  public sealed class ResHeroLottery : pb::IMessage<ResHeroLottery> {
    private static readonly pb::MessageParser<ResHeroLottery> _parser = new pb::MessageParser<ResHeroLottery>(() => new ResHeroLottery());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ResHeroLottery> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in CommandsReflection's message list; the index must match this
      // message's place there.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[41]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResHeroLottery() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResHeroLottery(ResHeroLottery other) : this() {
      // RepeatedField.Clone also clones each message element, so the copy's entries can be changed
      // without touching the source's.
      lotteryInfo_ = other.lotteryInfo_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResHeroLottery Clone() {
      return new ResHeroLottery(this);
    }

    /// <summary>Field number for the "lotteryInfo" field.</summary>
    public const int LotteryInfoFieldNumber = 1;
    /// <summary>
    /// The codec ties tag 10 (field 1, length-delimited) to LotteryInfo.Parser; WriteTo,
    /// CalculateSize and the stream MergeFrom all use it, so a change here affects all three
    /// together.
    /// </summary>
    private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.ResHeroLottery.Types.LotteryInfo> _repeated_lotteryInfo_codec
        = pb::FieldCodec.ForMessage(10, global::Com.Albetro.Cod.Protocol.ResHeroLottery.Types.LotteryInfo.Parser);
    /// <summary>
    /// Readonly and created here, so the list always exists, even when empty; the property has no
    /// setter, so callers add or clear entries on this same instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.ResHeroLottery.Types.LotteryInfo> lotteryInfo_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.ResHeroLottery.Types.LotteryInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.ResHeroLottery.Types.LotteryInfo> LotteryInfo {
      get { return lotteryInfo_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The cast turns any other type into null, which the typed overload rejects.
      return Equals(other as ResHeroLottery);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ResHeroLottery other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so the same entries in
      // a different order make the messages unequal.
      if(!lotteryInfo_.Equals(other.lotteryInfo_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // The list hash is always mixed in, even when the list is empty.
      hash ^= lotteryInfo_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each entry is written as its own tag 10, a length and the entry's bytes; an empty list
      // writes nothing.
      lotteryInfo_.WriteTo(output, _repeated_lotteryInfo_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Adds, per entry, one tag byte, the length prefix and the entry size; an entry with HeroId
      // 5 and IsAdd 1 is 4 bytes, so with its tag and one-byte length it costs 6.
      size += lotteryInfo_.CalculateSize(_repeated_lotteryInfo_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ResHeroLottery other) {
      if (other == null) {
        return;
      }
      // Appends all of other's entries after the current ones without removing duplicates: merging
      // 2 entries into a list of 3 gives 5.
      lotteryInfo_.Add(other.lotteryInfo_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and dropped so the list still parses when extra fields are
            // present.
            input.SkipLastField();
            break;
          case 10: {
            // Appends the entries read for this tag; entries spread over several occurrences of
            // tag 10 all land in the list in input order.
            lotteryInfo_.AddEntriesFrom(input, _repeated_lotteryInfo_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ResHeroLottery message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Entry type of the LotteryInfo list; every LotteryInfo is parsed and written on its own as
      /// the body of one length-delimited field.
      /// </summary>
      public sealed class LotteryInfo : pb::IMessage<LotteryInfo> {
        private static readonly pb::MessageParser<LotteryInfo> _parser = new pb::MessageParser<LotteryInfo>(() => new LotteryInfo());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<LotteryInfo> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Found by position among ResHeroLottery's nested types, not in CommandsReflection's
          // top-level list, so index 0 must stay this type's place there.
          get { return global::Com.Albetro.Cod.Protocol.ResHeroLottery.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LotteryInfo() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LotteryInfo(LotteryInfo other) : this() {
          // Both fields are ints, so the copy shares nothing with the source.
          heroId_ = other.heroId_;
          isAdd_ = other.isAdd_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public LotteryInfo Clone() {
          return new LotteryInfo(this);
        }

        /// <summary>Field number for the "heroId" field.</summary>
        public const int HeroIdFieldNumber = 1;
        private int heroId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int HeroId {
          get { return heroId_; }
          set {
            heroId_ = value;
          }
        }

        /// <summary>Field number for the "isAdd" field.</summary>
        public const int IsAddFieldNumber = 2;
        /// <summary>
        /// IsAdd is an int32 rather than a bool, so any non-zero value is written, compared and
        /// merged as it is.
        /// </summary>
        private int isAdd_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int IsAdd {
          get { return isAdd_; }
          set {
            isAdd_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as LotteryInfo);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(LotteryInfo other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Both ints are compared by value; RepeatedField's Equals relies on this to compare
          // lists entry by entry.
          if (HeroId != other.HeroId) return false;
          if (IsAdd != other.IsAdd) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Only non-zero fields are mixed in: HeroId 4 and IsAdd 1 give 1 ^ 4 ^ 1 = 4.
          if (HeroId != 0) hash ^= HeroId.GetHashCode();
          if (IsAdd != 0) hash ^= IsAdd.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (HeroId != 0) {
            // Tag 8 is field 1 as a varint; tag 16 below is field 2, also a varint.
            output.WriteRawTag(8);
            output.WriteInt32(HeroId);
          }
          if (IsAdd != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(IsAdd);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (HeroId != 0) {
            // One tag byte per present field plus its varint; a negative HeroId or IsAdd takes 10
            // varint bytes, so 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroId);
          }
          if (IsAdd != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsAdd);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(LotteryInfo other) {
          if (other == null) {
            return;
          }
          // Only non-zero values overwrite, so a merge cannot reset a field to 0.
          if (other.HeroId != 0) {
            HeroId = other.HeroId;
          }
          if (other.IsAdd != 0) {
            IsAdd = other.IsAdd;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unknown tags are skipped so an entry with extra fields still parses.
                input.SkipLastField();
                break;
              case 8: {
                // A repeated tag overwrites, leaving the last value read.
                HeroId = input.ReadInt32();
                break;
              }
              case 16: {
                IsAdd = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
