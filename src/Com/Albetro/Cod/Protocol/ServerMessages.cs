/*
 * Defines three protobuf message classes, ProtoArmsQueue, RewardInfo and MailStateInfo, with the
 * serialization the Google.Protobuf runtime expects coded by hand for each field. Every property
 * reads and writes a private backing field. WriteTo, CalculateSize, MergeFrom, Equals and
 * GetHashCode all walk those fields in field-number order. Fields follow proto3 rules: a zero,
 * false or empty value is never written, so a field set to its default looks the same as an absent
 * one. Parsing goes through the static Parser, which creates an empty instance and fills it with
 * MergeFrom(CodedInputStream). The stream overload loops over wire tags until the input is used
 * up.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Com.Albetro.Cod.Protocol
{
    /// <summary>
    /// A message of twelve scalar fields: eight int or long counters and times, two enums and two
    /// more ints. All fields are value types, so instances share no mutable state and the copy
    /// constructor gives a full independent clone.
    /// </summary>
    public sealed class ProtoArmsQueue : pb::IMessage<ProtoArmsQueue>, pb::IMessage, System.IEquatable<ProtoArmsQueue>, pb::IDeepCloneable<ProtoArmsQueue>
    {
        /// <summary>
        /// MessageParser calls this factory for each parse to get a fresh empty instance, then
        /// merges the input into it; the parser itself is shared and holds no per-message state.
        /// </summary>
        private static readonly pb::MessageParser<ProtoArmsQueue> _parser = new pb::MessageParser<ProtoArmsQueue>(() => new ProtoArmsQueue());

        /// <summary>
        /// Each FieldNumber constant must match the tag used for that field in WriteTo,
        /// CalculateSize and MergeFrom. The tag is (field number &lt;&lt; 3) | wire type, so
        /// changing a number here without changing those case labels breaks round-tripping.
        /// </summary>
        public const int IdFieldNumber = 1;
        private long id_;
        public const int ArmyIdFieldNumber = 2;
        private int armyId_;
        public const int TotalTimeFieldNumber = 3;
        private long totalTime_;
        public const int RemainCalculateTimeFieldNumber = 4;
        private long remainCalculateTime_;
        public const int CountFieldNumber = 5;
        private int count_;
        public const int BacklogCountFieldNumber = 6;
        private int backlogCount_;
        public const int SingleTimeFieldNumber = 7;
        private int singleTime_;
        public const int TypeFieldNumber = 8;
        /// <summary>
        /// The enum fields start at their zero value. The code treats that value as "unset": it is
        /// never serialized, and a merge that brings zero does not overwrite it.
        /// </summary>
        private QueueType type_;
        public const int StatusFieldNumber = 9;
        private QueueStatus status_;
        public const int ArmsTypeFieldNumber = 10;
        private int armsType_;
        public const int MarkTimeFieldNumber = 11;
        private long markTime_;
        public const int TraintypeFieldNumber = 12;
        private int traintype_;

        [System.Diagnostics.DebuggerNonUserCode]
        public ProtoArmsQueue()
        {
        }

        /// <summary>
        /// Copies fields one by one rather than through the properties; Clone relies on this
        /// constructor, so any new field must be added here or clones will silently drop it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public ProtoArmsQueue(ProtoArmsQueue other) : this()
        {
            id_ = other.id_;
            armyId_ = other.armyId_;
            totalTime_ = other.totalTime_;
            remainCalculateTime_ = other.remainCalculateTime_;
            count_ = other.count_;
            backlogCount_ = other.backlogCount_;
            singleTime_ = other.singleTime_;
            type_ = other.type_;
            status_ = other.status_;
            armsType_ = other.armsType_;
            markTime_ = other.markTime_;
            traintype_ = other.traintype_;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<ProtoArmsQueue> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Looks the descriptor up by position 9 in ModelsReflection.Descriptor.MessageTypes,
            // which ties this class to where its message sits in that list; reflection-based tools
            // such as JsonFormatter use it to name and format the fields.
            get { return ModelsReflection.Descriptor.MessageTypes[9]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ProtoArmsQueue Clone()
        {
            // Deep clone through the copy constructor; for this all-value-type message that equals
            // a memberwise copy.
            return new ProtoArmsQueue(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public long Id
        {
            get { return id_; }
            set { id_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int ArmyId
        {
            get { return armyId_; }
            set { armyId_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public long TotalTime
        {
            get { return totalTime_; }
            set { totalTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public long RemainCalculateTime
        {
            get { return remainCalculateTime_; }
            set { remainCalculateTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int Count
        {
            get { return count_; }
            set { count_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int BacklogCount
        {
            get { return backlogCount_; }
            set { backlogCount_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int SingleTime
        {
            get { return singleTime_; }
            set { singleTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public QueueType Type
        {
            get { return type_; }
            set { type_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public QueueStatus Status
        {
            get { return status_; }
            set { status_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int ArmsType
        {
            get { return armsType_; }
            set { armsType_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public long MarkTime
        {
            get { return markTime_; }
            set { markTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int Traintype
        {
            get { return traintype_; }
            set { traintype_ = value; }
        }

        /// <summary>
        /// Routes any object through the typed overload; a non-ProtoArmsQueue becomes null via "as"
        /// and so compares unequal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as ProtoArmsQueue);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(ProtoArmsQueue other)
        {
            // The null check must come first so the field reads below never dereference null; the
            // reference check is a shortcut for comparing an instance with itself.
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Id != other.Id) return false;
            if (ArmyId != other.ArmyId) return false;
            if (TotalTime != other.TotalTime) return false;
            if (RemainCalculateTime != other.RemainCalculateTime) return false;
            if (Count != other.Count) return false;
            if (BacklogCount != other.BacklogCount) return false;
            if (SingleTime != other.SingleTime) return false;
            if (Type != other.Type) return false;
            if (Status != other.Status) return false;
            if (ArmsType != other.ArmsType) return false;
            if (MarkTime != other.MarkTime) return false;
            if (Traintype != other.Traintype) return false;
            return true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // Starts at 1 and XORs in the hash of each non-default field, skipping defaults so
            // that a message with a field left at zero hashes the same as one where it was never
            // set. Example: only Count = 3 set gives 1 ^ 3 = 2, since int.GetHashCode returns the
            // value itself.
            int hash = 1;
            if (Id != 0L) hash ^= Id.GetHashCode();
            if (ArmyId != 0) hash ^= ArmyId.GetHashCode();
            if (TotalTime != 0L) hash ^= TotalTime.GetHashCode();
            if (RemainCalculateTime != 0L) hash ^= RemainCalculateTime.GetHashCode();
            if (Count != 0) hash ^= Count.GetHashCode();
            if (BacklogCount != 0) hash ^= BacklogCount.GetHashCode();
            if (SingleTime != 0) hash ^= SingleTime.GetHashCode();
            if (Type != 0) hash ^= Type.GetHashCode();
            if (Status != 0) hash ^= Status.GetHashCode();
            if (ArmsType != 0) hash ^= ArmsType.GetHashCode();
            if (MarkTime != 0L) hash ^= MarkTime.GetHashCode();
            if (Traintype != 0) hash ^= Traintype.GetHashCode();
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the message as JSON text through the library's diagnostic formatter, for
            // logging and debugging rather than as a wire format.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Each field is written only if it differs from its default. That keeps output compact
            // and matches CalculateSize, which uses the same conditions; the two must agree or a
            // pre-sized buffer will be wrong.
            if (Id != 0L)
            {
                // Raw tag 8 is field 1 with wire type 0 (varint): 1 << 3 | 0 = 8. The later tags
                // follow the same rule: 16 for field 2, 24 for field 3, and so on.
                output.WriteRawTag(8);
                output.WriteInt64(Id);
            }
            if (ArmyId != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(ArmyId);
            }
            if (TotalTime != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(TotalTime);
            }
            if (RemainCalculateTime != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(RemainCalculateTime);
            }
            if (Count != 0)
            {
                output.WriteRawTag(40);
                output.WriteInt32(Count);
            }
            if (BacklogCount != 0)
            {
                output.WriteRawTag(48);
                output.WriteInt32(BacklogCount);
            }
            if (SingleTime != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(SingleTime);
            }
            if (Type != 0)
            {
                output.WriteRawTag(64);
                // Enums go on the wire as their int value in varint form, so renumbering QueueType
                // members changes what existing encoded data means.
                output.WriteEnum((int)Type);
            }
            if (Status != 0)
            {
                output.WriteRawTag(72);
                output.WriteEnum((int)Status);
            }
            if (ArmsType != 0)
            {
                output.WriteRawTag(80);
                output.WriteInt32(ArmsType);
            }
            if (MarkTime != 0L)
            {
                output.WriteRawTag(88);
                output.WriteInt64(MarkTime);
            }
            if (Traintype != 0)
            {
                // Tag 96 = 12 << 3 | 0, still below 128, so even the highest field number in this
                // message fits in a one-byte tag.
                output.WriteRawTag(96);
                output.WriteInt32(Traintype);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // The leading 1 is the tag size; every field number here is at most 15, so each tag
            // encodes in a single varint byte. The Compute helpers give the varint length of the
            // value, e.g. Id = 300 takes 2 bytes, so this line adds 3.
            if (Id != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
            if (ArmyId != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArmyId);
            if (TotalTime != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalTime);
            if (RemainCalculateTime != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(RemainCalculateTime);
            if (Count != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
            if (BacklogCount != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(BacklogCount);
            if (SingleTime != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(SingleTime);
            // ComputeEnumSize works on the int value just as WriteEnum does, keeping size and
            // output in step.
            if (Type != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Type);
            if (Status != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Status);
            if (ArmsType != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArmsType);
            if (MarkTime != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(MarkTime);
            if (Traintype != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(Traintype);
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(ProtoArmsQueue other)
        {
            // A null source is ignored rather than rejected, so merging null leaves this message
            // unchanged.
            if (other == null) return;
            // Only non-default values are copied, so a merge can overwrite a field but never reset
            // it to zero. To clear a field, set the property directly.
            if (other.Id != 0L) Id = other.Id;
            if (other.ArmyId != 0) ArmyId = other.ArmyId;
            if (other.TotalTime != 0L) TotalTime = other.TotalTime;
            if (other.RemainCalculateTime != 0L) RemainCalculateTime = other.RemainCalculateTime;
            if (other.Count != 0) Count = other.Count;
            if (other.BacklogCount != 0) BacklogCount = other.BacklogCount;
            if (other.SingleTime != 0) SingleTime = other.SingleTime;
            if (other.Type != 0) Type = other.Type;
            if (other.Status != 0) Status = other.Status;
            if (other.ArmsType != 0) ArmsType = other.ArmsType;
            if (other.MarkTime != 0L) MarkTime = other.MarkTime;
            if (other.Traintype != 0) Traintype = other.Traintype;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 once the input is used up, which ends the loop. A field that
            // appears more than once is read again each time and the last value wins.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    // Tags this class does not know, including a known field number sent with an
                    // unexpected wire type, are skipped, not kept, so they are lost if this
                    // message is written again.
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        Id = input.ReadInt64();
                        break;
                    case 16:
                        ArmyId = input.ReadInt32();
                        break;
                    case 24:
                        TotalTime = input.ReadInt64();
                        break;
                    case 32:
                        RemainCalculateTime = input.ReadInt64();
                        break;
                    case 40:
                        Count = input.ReadInt32();
                        break;
                    case 48:
                        BacklogCount = input.ReadInt32();
                        break;
                    case 56:
                        SingleTime = input.ReadInt32();
                        break;
                    case 64:
                        // The enum is assigned to the backing field rather than the property;
                        // since the setter only stores the value, the effect is the same. A number
                        // not named in QueueType is still stored as a cast int.
                        type_ = (QueueType)input.ReadEnum();
                        break;
                    case 72:
                        status_ = (QueueStatus)input.ReadEnum();
                        break;
                    case 80:
                        ArmsType = input.ReadInt32();
                        break;
                    case 88:
                        MarkTime = input.ReadInt64();
                        break;
                    case 96:
                        Traintype = input.ReadInt32();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A three-field message: a ResourceType enum plus two ints. It follows the same serialize,
    /// size, merge and compare pattern as ProtoArmsQueue, with tags 8, 16 and 24 for fields 1 to 3.
    /// </summary>
    public sealed class RewardInfo : pb::IMessage<RewardInfo>, pb::IMessage, System.IEquatable<RewardInfo>, pb::IDeepCloneable<RewardInfo>
    {
        private static readonly pb::MessageParser<RewardInfo> _parser = new pb::MessageParser<RewardInfo>(() => new RewardInfo());

        public const int TypeFieldNumber = 1;
        private ResourceType type_;
        public const int IdFieldNumber = 2;
        private int id_;
        public const int ValueFieldNumber = 3;
        private int value_;

        [System.Diagnostics.DebuggerNonUserCode]
        public RewardInfo()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public RewardInfo(RewardInfo other) : this()
        {
            type_ = other.type_;
            id_ = other.id_;
            value_ = other.value_;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<RewardInfo> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            // Bound to position 10 of the same descriptor list, directly after ProtoArmsQueue's
            // slot; the index must follow the order of messages there.
            get { return ModelsReflection.Descriptor.MessageTypes[10]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public RewardInfo Clone()
        {
            return new RewardInfo(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public ResourceType Type
        {
            get { return type_; }
            set { type_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int Id
        {
            get { return id_; }
            set { id_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int Value
        {
            get { return value_; }
            set { value_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as RewardInfo);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(RewardInfo other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Type != other.Type) return false;
            if (Id != other.Id) return false;
            if (Value != other.Value) return false;
            return true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // Same XOR scheme as ProtoArmsQueue. Example: Id = 5 and Value = 6 with Type at zero
            // give 1 ^ 5 ^ 6 = 2.
            if (Type != 0) hash ^= Type.GetHashCode();
            if (Id != 0) hash ^= Id.GetHashCode();
            if (Value != 0) hash ^= Value.GetHashCode();
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Type is field 1 here, so its tag is 8. The enum is only written when it is not the
            // zero member.
            if (Type != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Type);
            }
            if (Id != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Id);
            }
            if (Value != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(Value);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Each term is one tag byte plus the varint length; a negative Id or Value takes ten
            // bytes, because negative int32 values are sign-extended to 64 bits in varint form.
            if (Type != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)Type);
            if (Id != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            if (Value != 0) size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(RewardInfo other)
        {
            if (other == null) return;
            // As in the other merge, zero values in the source leave this instance's fields alone.
            if (other.Type != 0) Type = other.Type;
            if (other.Id != 0) Id = other.Id;
            if (other.Value != 0) Value = other.Value;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 8:
                        // Unlike Id and Value, the enum goes straight into type_; the result
                        // matches the setter, which has no extra logic.
                        type_ = (ResourceType)input.ReadEnum();
                        break;
                    case 16:
                        Id = input.ReadInt32();
                        break;
                    case 24:
                        Value = input.ReadInt32();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A four-field message mixing a string, an enum, a bool and a long. The string field brings a
    /// null check and a length-delimited wire type that the two classes above do not have.
    /// </summary>
    public sealed class MailStateInfo : pb::IMessage<MailStateInfo>, pb::IMessage, System.IEquatable<MailStateInfo>, pb::IDeepCloneable<MailStateInfo>
    {
        private static readonly pb::MessageParser<MailStateInfo> _parser = new pb::MessageParser<MailStateInfo>(() => new MailStateInfo());

        public const int IdFieldNumber = 1;
        /// <summary>
        /// Starts as an empty string, not null. Every Id.Length check below depends on this, as
        /// does the setter refusing null.
        /// </summary>
        private string id_ = "";
        public const int StateFieldNumber = 2;
        private MailState state_;
        public const int RewardStateFieldNumber = 3;
        private bool rewardState_;
        public const int UpdTimeFieldNumber = 4;
        private long updTime_;

        [System.Diagnostics.DebuggerNonUserCode]
        public MailStateInfo()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public MailStateInfo(MailStateInfo other) : this()
        {
            id_ = other.id_;
            state_ = other.state_;
            rewardState_ = other.rewardState_;
            updTime_ = other.updTime_;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pb::MessageParser<MailStateInfo> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCode]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return ModelsReflection.Descriptor.MessageTypes[11]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public MailStateInfo Clone()
        {
            return new MailStateInfo(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public string Id
        {
            get { return id_; }
            // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null, so Id is
            // never null; use "" for "no id". Parsed strings also go through this setter.
            set { id_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public MailState State
        {
            get { return state_; }
            set { state_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool RewardState
        {
            get { return rewardState_; }
            set { rewardState_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public long UpdTime
        {
            get { return updTime_; }
            set { updTime_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as MailStateInfo);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public bool Equals(MailStateInfo other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Id != other.Id) return false;
            if (State != other.State) return false;
            if (RewardState != other.RewardState) return false;
            if (UpdTime != other.UpdTime) return false;
            return true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // An empty Id counts as the default and is left out of the hash, matching how WriteTo
            // skips it.
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (State != 0) hash ^= State.GetHashCode();
            if (RewardState) hash ^= RewardState.GetHashCode();
            if (UpdTime != 0L) hash ^= UpdTime.GetHashCode();
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void WriteTo(pb::CodedOutputStream output)
        {
            // Tag 10 = 1 << 3 | 2; wire type 2 is length-delimited, so WriteString writes the
            // UTF-8 byte length followed by the bytes.
            if (Id.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (State != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)State);
            }
            if (RewardState)
            {
                output.WriteRawTag(24);
                output.WriteBool(RewardState);
            }
            if (UpdTime != 0L)
            {
                output.WriteRawTag(32);
                output.WriteInt64(UpdTime);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Id.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
            if (State != 0) size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)State);
            // A true bool costs a fixed two bytes: one tag byte and one varint byte for the value
            // 1. False is the default and is not written at all.
            if (RewardState) size += 1 + 1;
            if (UpdTime != 0L) size += 1 + pb::CodedOutputStream.ComputeInt64Size(UpdTime);
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(MailStateInfo other)
        {
            if (other == null) return;
            // A non-empty source Id replaces this one; an empty source Id never clears it.
            if (other.Id.Length != 0) Id = other.Id;
            if (other.State != 0) State = other.State;
            if (other.RewardState) RewardState = other.RewardState;
            if (other.UpdTime != 0L) UpdTime = other.UpdTime;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public void MergeFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 10:
                        // Unlike the enum below, Id is set through the property, so the null check
                        // in the setter also runs when parsing.
                        Id = input.ReadString();
                        break;
                    case 16:
                        // Tag 16 is field 2 as a varint; the value is cast to MailState without
                        // checking that a member with that number exists.
                        state_ = (MailState)input.ReadEnum();
                        break;
                    case 24:
                        RewardState = input.ReadBool();
                        break;
                    case 32:
                        UpdTime = input.ReadInt64();
                        break;
                }
            }
        }
    }
}
