/*
 * Defines QueueInfo, a Protocol Buffers message holding one queue entry: ids, an enum type and
 * status, start, finish and total times, two player ids, and optional march or collect
 * sub-messages. It also defines the nested MarchQueueMsg and CollectQueueMsg messages. Each class
 * follows one cycle: MergeFrom(CodedInputStream) reads a stream tag by tag, CalculateSize sizes
 * the fields that differ from their defaults, and WriteTo writes those same fields in field-number
 * order. Sub-messages are created lazily on read or merge and deep-copied by Clone. IsFinish
 * compares the stored finish time with Utility.GetServerTime().
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {
  #region Messages
  /// <summary>
  /// Every field starts at its proto3 default: empty strings, zero numbers and enums, and null
  /// sub-messages. A scalar, enum or string field at its default is neither written, hashed nor
  /// merged, so it cannot be told apart from one that was never set.
  /// </summary>
  public sealed class QueueInfo : pb::IMessage<QueueInfo> {
    /// <summary>
    /// Shared parser whose factory builds an empty QueueInfo, which the parser then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<QueueInfo> _parser = new pb::MessageParser<QueueInfo>(() => new QueueInfo());
    public static pb::MessageParser<QueueInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Reads the descriptor at index 6 of the ModelsReflection message list, so that index must
      // match this message's position in the schema. The nested types below index into this
      // descriptor's NestedTypes.
      get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[6]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public QueueInfo() {
    }

    /// <summary>
    /// Numbers, enums and strings are copied by assignment, since strings are immutable. MarchQueue
    /// and CollectQueue are cloned so the copy owns its own sub-messages, and a null sub-message
    /// stays null in the copy.
    /// </summary>
    public QueueInfo(QueueInfo other) : this() {
      qid_ = other.qid_;
      type_ = other.type_;
      itemId_ = other.itemId_;
      param_ = other.param_;
      startTime_ = other.startTime_;
      finishTime_ = other.finishTime_;
      totalTime_ = other.totalTime_;
      status_ = other.status_;
      MarchQueue = other.marchQueue_ != null ? other.MarchQueue.Clone() : null;
      activePlayerId_ = other.activePlayerId_;
      passivePlayerId_ = other.passivePlayerId_;
      CollectQueue = other.collectQueue_ != null ? other.CollectQueue.Clone() : null;
    }

    /// <summary>
    /// Deep copy through the copy constructor; changing the clone's sub-messages does not affect
    /// this instance.
    /// </summary>
    public QueueInfo Clone() {
      return new QueueInfo(this);
    }

    /// <summary>
    /// A wire tag is the field number shifted left by three, ORed with the wire type. For Qid that
    /// is 1&lt;&lt;3 | 2 = 10, the tag WriteTo emits and MergeFrom matches.
    /// </summary>
    public const int QidFieldNumber = 1;
    /// <summary>
    /// Never null: it starts empty and the setter rejects null, so the Length checks in WriteTo,
    /// CalculateSize and MergeFrom need no null guard.
    /// </summary>
    private string qid_ = "";
    public string Qid {
      get { return qid_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so a bad assignment fails here rather
        // than later during writing or hashing.
        qid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int TypeFieldNumber = 2;
    /// <summary>
    /// Zero is the enum default, so a Type of 0 is skipped by WriteTo, CalculateSize, GetHashCode
    /// and MergeFrom.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.QueueType type_ = 0;
    public QueueType Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    public const int ItemIdFieldNumber = 3;
    private string itemId_ = "";
    public string ItemId {
      get { return itemId_; }
      set {
        itemId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ParamFieldNumber = 4;
    private string param_ = "";
    public string Param {
      get { return param_; }
      set {
        param_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StartTimeFieldNumber = 5;
    private long startTime_;
    public long StartTime {
      get { return startTime_; }
      set {
        startTime_ = value;
      }
    }

    public const int FinishTimeFieldNumber = 6;
    private long finishTime_;
    public long FinishTime {
      get { return finishTime_; }
      set {
        finishTime_ = value;
      }
    }

    /// <summary>
    /// The field number is 8, not 7. No QueueInfo field uses number 7, so a field-7 tag falls to
    /// the default branch of MergeFrom and is skipped.
    /// </summary>
    public const int TotalTimeFieldNumber = 8;
    private long totalTime_;
    public long TotalTime {
      get { return totalTime_; }
      set {
        totalTime_ = value;
      }
    }

    public const int StatusFieldNumber = 9;
    private global::Com.Albetro.Cod.Protocol.QueueStatus status_ = 0;
    public QueueStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    public const int MarchQueueFieldNumber = 10;
    /// <summary>
    /// Null means absent. Unlike the scalar fields, this reference is written whenever it is
    /// non-null, even if the sub-message holds only defaults.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg marchQueue_;
    public global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg MarchQueue {
      get { return marchQueue_; }
      set {
        marchQueue_ = value;
      }
    }

    public const int ActivePlayerIdFieldNumber = 11;
    private long activePlayerId_;
    public long ActivePlayerId {
      get { return activePlayerId_; }
      set {
        activePlayerId_ = value;
      }
    }

    public const int PassivePlayerIdFieldNumber = 12;
    private long passivePlayerId_;
    public long PassivePlayerId {
      get { return passivePlayerId_; }
      set {
        passivePlayerId_ = value;
      }
    }

    public const int CollectQueueFieldNumber = 13;
    /// <summary>
    /// Same presence rule as marchQueue_: written and merged only when non-null, and deep-copied by
    /// the copy constructor.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg collectQueue_;
    public global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg CollectQueue {
      get { return collectQueue_; }
      set {
        collectQueue_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any non-QueueInfo object, null included, into null, and the typed overload
    /// answers null with false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as QueueInfo);
    }

    /// <summary>
    /// Compares value by value, field by field. Sub-messages go through object.Equals, so two null
    /// sub-messages match, but null against an all-default instance does not.
    /// </summary>
    public bool Equals(QueueInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Qid != other.Qid) return false;
      if (Type != other.Type) return false;
      if (ItemId != other.ItemId) return false;
      if (Param != other.Param) return false;
      if (StartTime != other.StartTime) return false;
      if (FinishTime != other.FinishTime) return false;
      if (TotalTime != other.TotalTime) return false;
      if (Status != other.Status) return false;
      if (!object.Equals(MarchQueue, other.MarchQueue)) return false;
      if (ActivePlayerId != other.ActivePlayerId) return false;
      if (PassivePlayerId != other.PassivePlayerId) return false;
      if (!object.Equals(CollectQueue, other.CollectQueue)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field, so default fields add nothing
    /// and equal messages hash alike. Sub-message presence is tested on the backing fields before
    /// GetHashCode is called on them.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Qid.Length != 0) hash ^= Qid.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (ItemId.Length != 0) hash ^= ItemId.GetHashCode();
      if (Param.Length != 0) hash ^= Param.GetHashCode();
      if (StartTime != 0L) hash ^= StartTime.GetHashCode();
      if (FinishTime != 0L) hash ^= FinishTime.GetHashCode();
      if (TotalTime != 0L) hash ^= TotalTime.GetHashCode();
      if (Status != 0) hash ^= Status.GetHashCode();
      if (marchQueue_ != null) hash ^= MarchQueue.GetHashCode();
      if (ActivePlayerId != 0L) hash ^= ActivePlayerId.GetHashCode();
      if (PassivePlayerId != 0L) hash ^= PassivePlayerId.GetHashCode();
      if (collectQueue_ != null) hash ^= CollectQueue.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text through the library's diagnostic formatter, for logging and
    /// debugging.
    /// </summary>
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order, each as a one-byte tag followed by its value,
    /// and skips zero numbers, zero enums and empty strings. For example, StartTime = 5 writes tag
    /// 40 (5&lt;&lt;3 | 0) and then the varint 5.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Qid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Qid);
      }
      if (Type != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) Type);
      }
      if (ItemId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ItemId);
      }
      if (Param.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Param);
      }
      if (StartTime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(StartTime);
      }
      if (FinishTime != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(FinishTime);
      }
      if (TotalTime != 0L) {
        // Tag 64 is field 8 with wire type 0 (8<<3 = 64), matching TotalTimeFieldNumber.
        output.WriteRawTag(64);
        output.WriteInt64(TotalTime);
      }
      if (Status != 0) {
        output.WriteRawTag(72);
        output.WriteEnum((int) Status);
      }
      if (marchQueue_ != null) {
        // Tag 82 is field 10 with wire type 2 (10<<3 | 2). WriteMessage writes the sub-message's
        // length before its bytes.
        output.WriteRawTag(82);
        output.WriteMessage(MarchQueue);
      }
      if (ActivePlayerId != 0L) {
        output.WriteRawTag(88);
        output.WriteInt64(ActivePlayerId);
      }
      if (PassivePlayerId != 0L) {
        output.WriteRawTag(96);
        output.WriteInt64(PassivePlayerId);
      }
      if (collectQueue_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(CollectQueue);
      }
    }

    /// <summary>
    /// Must mirror WriteTo exactly, condition for condition, or buffers sized from it will not fit
    /// the output. Each field costs one tag byte, because every field number is below 16, plus its
    /// encoded value. For example, Qid = "abc" adds 1 + (1 length byte + 3 bytes) = 5.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Qid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Qid);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
      }
      if (ItemId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemId);
      }
      if (Param.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Param);
      }
      if (StartTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTime);
      }
      if (FinishTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FinishTime);
      }
      if (TotalTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalTime);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (marchQueue_ != null) {
        // ComputeMessageSize counts the sub-message's length prefix plus its own CalculateSize
        // result.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MarchQueue);
      }
      if (ActivePlayerId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ActivePlayerId);
      }
      if (PassivePlayerId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PassivePlayerId);
      }
      if (collectQueue_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CollectQueue);
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this message. Each non-default scalar, enum or string in other replaces
    /// the current value, while defaults in other leave this message untouched, so a merge can
    /// never reset a field to zero or empty. A null other does nothing.
    /// </summary>
    public void MergeFrom(QueueInfo other) {
      if (other == null) {
        return;
      }
      if (other.Qid.Length != 0) {
        Qid = other.Qid;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.ItemId.Length != 0) {
        ItemId = other.ItemId;
      }
      if (other.Param.Length != 0) {
        Param = other.Param;
      }
      if (other.StartTime != 0L) {
        StartTime = other.StartTime;
      }
      if (other.FinishTime != 0L) {
        FinishTime = other.FinishTime;
      }
      if (other.TotalTime != 0L) {
        TotalTime = other.TotalTime;
      }
      if (other.Status != 0) {
        Status = other.Status;
      }
      // Sub-messages merge recursively instead of being replaced. A missing target is created
      // first, then other's fields are folded into it, so other's instance is never shared with
      // this one.
      if (other.marchQueue_ != null) {
        if (marchQueue_ == null) {
          marchQueue_ = new global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg();
        }
        MarchQueue.MergeFrom(other.MarchQueue);
      }
      if (other.ActivePlayerId != 0L) {
        ActivePlayerId = other.ActivePlayerId;
      }
      if (other.PassivePlayerId != 0L) {
        PassivePlayerId = other.PassivePlayerId;
      }
      if (other.collectQueue_ != null) {
        if (collectQueue_ == null) {
          collectQueue_ = new global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg();
        }
        CollectQueue.MergeFrom(other.CollectQueue);
      }
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input or of the current length-limited
    /// sub-message. Unknown tags, including known field numbers arriving with an unexpected wire
    /// type, are skipped by SkipLastField and not kept.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Qid = input.ReadString();
            break;
          }
          case 16: {
            // The enum value is cast without a range check, so an unlisted number from the stream
            // is stored as-is.
            type_ = (global::Com.Albetro.Cod.Protocol.QueueType) input.ReadEnum();
            break;
          }
          case 26: {
            ItemId = input.ReadString();
            break;
          }
          case 34: {
            Param = input.ReadString();
            break;
          }
          case 40: {
            StartTime = input.ReadInt64();
            break;
          }
          case 48: {
            FinishTime = input.ReadInt64();
            break;
          }
          case 64: {
            TotalTime = input.ReadInt64();
            break;
          }
          case 72: {
            status_ = (global::Com.Albetro.Cod.Protocol.QueueStatus) input.ReadEnum();
            break;
          }
          case 82: {
            // A repeated field-10 entry in the stream merges into the existing MarchQueue instead
            // of replacing it, the same rule MergeFrom(QueueInfo) follows.
            if (marchQueue_ == null) {
              marchQueue_ = new global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg();
            }
            input.ReadMessage(marchQueue_);
            break;
          }
          case 88: {
            ActivePlayerId = input.ReadInt64();
            break;
          }
          case 96: {
            PassivePlayerId = input.ReadInt64();
            break;
          }
          case 106: {
            // As with field 10, repeated field-13 entries accumulate into one CollectQueue
            // instance.
            if (collectQueue_ == null) {
              collectQueue_ = new global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg();
            }
            input.ReadMessage(collectQueue_);
            break;
          }
        }
      }
    }

    /// <summary>
    /// True only when FinishTime is strictly earlier than Utility.GetServerTime(), so a finish time
    /// equal to the server time counts as unfinished. An unset FinishTime of 0 counts as finished
    /// against any positive server time.
    /// </summary>
    public bool IsFinish() {
      return FinishTime < global::Assets.CustomAssets.Scripts.Foundation.Common.Utility.GetServerTime();
    }

    #region Nested types
    /// <summary>Container for nested types declared in the QueueInfo message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Nested message at index 0 of QueueInfo's nested types, carried in QueueInfo field 10. It
      /// holds an id, a MarchState, two TileCoordinate endpoints, a march type and action, a
      /// sponsor id and a count, all under the same default-skipping rules as QueueInfo.
      /// </summary>
      public sealed class MarchQueueMsg : pb::IMessage<MarchQueueMsg> {
        private static readonly pb::MessageParser<MarchQueueMsg> _parser = new pb::MessageParser<MarchQueueMsg>(() => new MarchQueueMsg());
        public static pb::MessageParser<MarchQueueMsg> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          get { return global::Com.Albetro.Cod.Protocol.QueueInfo.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        public MarchQueueMsg() {
        }

        /// <summary>
        /// From and To are cloned while the other fields are assigned, so editing the copy's
        /// coordinates leaves the original untouched.
        /// </summary>
        public MarchQueueMsg(MarchQueueMsg other) : this() {
          uUID_ = other.uUID_;
          state_ = other.state_;
          From = other.from_ != null ? other.From.Clone() : null;
          To = other.to_ != null ? other.To.Clone() : null;
          mType_ = other.mType_;
          sponsorId_ = other.sponsorId_;
          useSpeedItemCount_ = other.useSpeedItemCount_;
          marchAction_ = other.marchAction_;
        }

        public MarchQueueMsg Clone() {
          return new MarchQueueMsg(this);
        }

        public const int UUIDFieldNumber = 1;
        private long uUID_;
        public long UUID {
          get { return uUID_; }
          set {
            uUID_ = value;
          }
        }

        public const int StateFieldNumber = 2;
        /// <summary>
        /// MarchState 0 is GoOut, so GoOut is never written, hashed or merged, and a message that
        /// omits field 2 reads back as GoOut.
        /// </summary>
        private global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Types.MarchState state_ = 0;
        public Types.MarchState State {
          get { return state_; }
          set {
            state_ = value;
          }
        }

        public const int FromFieldNumber = 3;
        private global::Com.Albetro.Cod.Protocol.TileCoordinate from_;
        public global::Com.Albetro.Cod.Protocol.TileCoordinate From {
          get { return from_; }
          set {
            from_ = value;
          }
        }

        public const int ToFieldNumber = 4;
        private global::Com.Albetro.Cod.Protocol.TileCoordinate to_;
        public global::Com.Albetro.Cod.Protocol.TileCoordinate To {
          get { return to_; }
          set {
            to_ = value;
          }
        }

        public const int MTypeFieldNumber = 5;
        private global::Com.Albetro.Cod.Protocol.MarchType mType_ = 0;
        public MarchType MType {
          get { return mType_; }
          set {
            mType_ = value;
          }
        }

        public const int SponsorIdFieldNumber = 6;
        private long sponsorId_;
        public long SponsorId {
          get { return sponsorId_; }
          set {
            sponsorId_ = value;
          }
        }

        public const int UseSpeedItemCountFieldNumber = 7;
        /// <summary>
        /// An int rather than a long, so it is written with WriteInt32 under tag 56 (7&lt;&lt;3)
        /// and sized with ComputeInt32Size. A negative value encodes as a ten-byte varint.
        /// </summary>
        private int useSpeedItemCount_;
        public int UseSpeedItemCount {
          get { return useSpeedItemCount_; }
          set {
            useSpeedItemCount_ = value;
          }
        }

        public const int MarchActionFieldNumber = 8;
        private global::Com.Albetro.Cod.Protocol.MarchAction marchAction_ = 0;
        public MarchAction MarchAction {
          get { return marchAction_; }
          set {
            marchAction_ = value;
          }
        }

        public override bool Equals(object other) {
          return Equals(other as MarchQueueMsg);
        }

        /// <summary>
        /// Same approach as QueueInfo.Equals: values compared one by one, with the two coordinates
        /// compared through object.Equals, where null only matches null.
        /// </summary>
        public bool Equals(MarchQueueMsg other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (UUID != other.UUID) return false;
          if (State != other.State) return false;
          if (!object.Equals(From, other.From)) return false;
          if (!object.Equals(To, other.To)) return false;
          if (MType != other.MType) return false;
          if (SponsorId != other.SponsorId) return false;
          if (UseSpeedItemCount != other.UseSpeedItemCount) return false;
          if (MarchAction != other.MarchAction) return false;
          return true;
        }

        /// <summary>
        /// XORs each non-default field into a seed of 1; From and To are included only when their
        /// backing fields are non-null.
        /// </summary>
        public override int GetHashCode() {
          int hash = 1;
          if (UUID != 0L) hash ^= UUID.GetHashCode();
          if (State != 0) hash ^= State.GetHashCode();
          if (from_ != null) hash ^= From.GetHashCode();
          if (to_ != null) hash ^= To.GetHashCode();
          if (MType != 0) hash ^= MType.GetHashCode();
          if (SponsorId != 0L) hash ^= SponsorId.GetHashCode();
          if (UseSpeedItemCount != 0) hash ^= UseSpeedItemCount.GetHashCode();
          if (MarchAction != 0) hash ^= MarchAction.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Uses the same scheme as QueueInfo.WriteTo with this message's tags, 8 through 64. Both
        /// TileCoordinate fields are written whenever non-null, even if they hold only defaults.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
          if (UUID != 0L) {
            output.WriteRawTag(8);
            output.WriteInt64(UUID);
          }
          if (State != 0) {
            output.WriteRawTag(16);
            output.WriteEnum((int) State);
          }
          if (from_ != null) {
            output.WriteRawTag(26);
            output.WriteMessage(From);
          }
          if (to_ != null) {
            output.WriteRawTag(34);
            output.WriteMessage(To);
          }
          if (MType != 0) {
            output.WriteRawTag(40);
            output.WriteEnum((int) MType);
          }
          if (SponsorId != 0L) {
            output.WriteRawTag(48);
            output.WriteInt64(SponsorId);
          }
          if (UseSpeedItemCount != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(UseSpeedItemCount);
          }
          if (MarchAction != 0) {
            output.WriteRawTag(64);
            output.WriteEnum((int) MarchAction);
          }
        }

        /// <summary>
        /// Mirrors WriteTo condition for condition; every tag here fits in one byte because the
        /// field numbers run from 1 to 8.
        /// </summary>
        public int CalculateSize() {
          int size = 0;
          if (UUID != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(UUID);
          }
          if (State != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
          }
          if (from_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(From);
          }
          if (to_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(To);
          }
          if (MType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MType);
          }
          if (SponsorId != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(SponsorId);
          }
          if (UseSpeedItemCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(UseSpeedItemCount);
          }
          if (MarchAction != 0) {
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MarchAction);
          }
          return size;
        }

        /// <summary>
        /// Overlays other field by field, as QueueInfo.MergeFrom does. From and To are merged into
        /// the existing coordinate, or into a fresh one when none exists, instead of being
        /// replaced.
        /// </summary>
        public void MergeFrom(MarchQueueMsg other) {
          if (other == null) {
            return;
          }
          if (other.UUID != 0L) {
            UUID = other.UUID;
          }
          if (other.State != 0) {
            State = other.State;
          }
          if (other.from_ != null) {
            if (from_ == null) {
              from_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
            }
            From.MergeFrom(other.From);
          }
          if (other.to_ != null) {
            if (to_ == null) {
              to_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
            }
            To.MergeFrom(other.To);
          }
          if (other.MType != 0) {
            MType = other.MType;
          }
          if (other.SponsorId != 0L) {
            SponsorId = other.SponsorId;
          }
          if (other.UseSpeedItemCount != 0) {
            UseSpeedItemCount = other.UseSpeedItemCount;
          }
          if (other.MarchAction != 0) {
            MarchAction = other.MarchAction;
          }
        }

        /// <summary>
        /// Reads the bytes inside one QueueInfo field-10 entry. The parent's ReadMessage limits the
        /// stream to this sub-message's length, so ReadTag returns 0 at its end and the loop stops
        /// there.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                UUID = input.ReadInt64();
                break;
              }
              case 16: {
                state_ = (global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Types.MarchState) input.ReadEnum();
                break;
              }
              case 26: {
                // A repeated field-3 entry merges into the existing From coordinate rather than
                // replacing it.
                if (from_ == null) {
                  from_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
                }
                input.ReadMessage(from_);
                break;
              }
              case 34: {
                if (to_ == null) {
                  to_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
                }
                input.ReadMessage(to_);
                break;
              }
              case 40: {
                mType_ = (global::Com.Albetro.Cod.Protocol.MarchType) input.ReadEnum();
                break;
              }
              case 48: {
                SponsorId = input.ReadInt64();
                break;
              }
              case 56: {
                UseSpeedItemCount = input.ReadInt32();
                break;
              }
              case 64: {
                // Cast without a range check, like the other enum reads, so unlisted MarchAction
                // numbers are kept as raw values.
                marchAction_ = (global::Com.Albetro.Cod.Protocol.MarchAction) input.ReadEnum();
                break;
              }
            }
          }
        }

        #region Nested types
        /// <summary>Container for nested types declared in the MarchQueueMsg message type.</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static class Types {
          /// <summary>行军状态</summary>
          public enum MarchState {
            /// <summary>
            ///出发
            /// </summary>
            [pbr::OriginalName("GoOut")] GoOut = 0,
            /// <summary>
            ///返回
            /// </summary>
            [pbr::OriginalName("GoBack")] GoBack = 1,
            /// <summary>
            ///交战
            /// </summary>
            [pbr::OriginalName("MarchBattle")] MarchBattle = 2,
          }

        }
        #endregion

      }

      /// <summary>
      /// Nested message at index 1 of QueueInfo's nested types, carried in QueueInfo field 13. Its
      /// only content is an optional TileCoordinate Position.
      /// </summary>
      public sealed class CollectQueueMsg : pb::IMessage<CollectQueueMsg> {
        private static readonly pb::MessageParser<CollectQueueMsg> _parser = new pb::MessageParser<CollectQueueMsg>(() => new CollectQueueMsg());
        public static pb::MessageParser<CollectQueueMsg> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          get { return global::Com.Albetro.Cod.Protocol.QueueInfo.Descriptor.NestedTypes[1]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        public CollectQueueMsg() {
        }

        /// <summary>
        /// Clones Position when it is present, so the copy never shares a coordinate with the
        /// original.
        /// </summary>
        public CollectQueueMsg(CollectQueueMsg other) : this() {
          Position = other.position_ != null ? other.Position.Clone() : null;
        }

        public CollectQueueMsg Clone() {
          return new CollectQueueMsg(this);
        }

        public const int PositionFieldNumber = 1;
        private global::Com.Albetro.Cod.Protocol.TileCoordinate position_;
        public global::Com.Albetro.Cod.Protocol.TileCoordinate Position {
          get { return position_; }
          set {
            position_ = value;
          }
        }

        public override bool Equals(object other) {
          return Equals(other as CollectQueueMsg);
        }

        /// <summary>
        /// Two instances are equal when both lack a Position or both Positions compare equal.
        /// </summary>
        public bool Equals(CollectQueueMsg other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!object.Equals(Position, other.Position)) return false;
          return true;
        }

        public override int GetHashCode() {
          int hash = 1;
          // With no Position the hash stays at the seed value 1.
          if (position_ != null) hash ^= Position.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Writes Position under tag 10 (1&lt;&lt;3 | 2) when it exists. An empty CollectQueueMsg
        /// writes nothing, yet the parent still writes tag 106 and a zero length, so the parent's
        /// CalculateSize counts 1 + 1 = 2 bytes for it.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
          if (position_ != null) {
            output.WriteRawTag(10);
            output.WriteMessage(Position);
          }
        }

        public int CalculateSize() {
          int size = 0;
          if (position_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
          }
          return size;
        }

        /// <summary>
        /// A null other does nothing. Otherwise Position is merged into an existing or freshly
        /// created coordinate, never shared with other.
        /// </summary>
        public void MergeFrom(CollectQueueMsg other) {
          if (other == null) {
            return;
          }
          if (other.position_ != null) {
            if (position_ == null) {
              position_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
            }
            Position.MergeFrom(other.Position);
          }
        }

        /// <summary>
        /// The loop ends when the parent's length limit is reached, and every tag other than 10 is
        /// skipped.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 10: {
                // Creates Position lazily, so repeated field-1 entries accumulate into one
                // coordinate.
                if (position_ == null) {
                  position_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
                }
                input.ReadMessage(position_);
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
