/*
 * Defines three Protocol Buffers message classes for Google.Protobuf: BuildingMsg, which holds a
 * list of nested BuildingResourceMsg entries, and ProtoArmsInfo. Each class reads its wire bytes
 * through a static parser that creates an empty instance and then calls
 * MergeFrom(CodedInputStream), and writes them back out with WriteTo. CalculateSize predicts
 * WriteTo's byte count, and the two must agree because an enclosing message's length prefix is
 * taken from CalculateSize. Fields left at zero are not written, so an absent field and a zero
 * field read back the same. Descriptors come from ModelsReflection by position.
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
  /// 建筑的某种资源
  /// </summary>
  public sealed partial class BuildingMsg : pb::IMessage<BuildingMsg> {
    /// <summary>
    /// The parser factory creates an empty BuildingMsg, and parsing then fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<BuildingMsg> _parser = new pb::MessageParser<BuildingMsg>(() => new BuildingMsg());
    public static pb::MessageParser<BuildingMsg> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 7 picks the eighth message type in ModelsReflection.Descriptor, so this lookup
      // depends on where the message sits in that file descriptor.
      get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[7]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public BuildingMsg() {
    }

    /// <summary>
    /// Scalars are copied by value. The repeated field is copied with Clone() so that the new
    /// message gets its own list, and adding or removing entries on one message does not change the
    /// other.
    /// </summary>
    public BuildingMsg(BuildingMsg other) : this() {
      buildingId_ = other.buildingId_;
      bid_ = other.bid_;
      buildingResource_ = other.buildingResource_.Clone();
      timestamp_ = other.timestamp_;
    }

    public BuildingMsg Clone() {
      return new BuildingMsg(this);
    }

    /// <summary>Field number for the "buildingId" field.</summary>
    public const int BuildingIdFieldNumber = 1;
    private int buildingId_;
    public int BuildingId {
      get { return buildingId_; }
      set {
        buildingId_ = value;
      }
    }

    /// <summary>Field number for the "bid" field.</summary>
    public const int BidFieldNumber = 5;
    private long bid_;
    public long Bid {
      get { return bid_; }
      set {
        bid_ = value;
      }
    }

    /// <summary>Field number for the "buildingResource" field.</summary>
    public const int BuildingResourceFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 shifted left by three (48) plus wire type 2 for length-delimited data.
    /// Each BuildingResourceMsg is therefore written as its own tag, length and bytes record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg> _repeated_buildingResource_codec
        = pb::FieldCodec.ForMessage(50, global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg.Parser);
    /// <summary>
    /// The field is readonly and has no setter, so it is never null. Callers change the entries of
    /// this list instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg> buildingResource_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg>();
    public pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg> BuildingResource {
      get { return buildingResource_; }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 7;
    private long timestamp_;
    public long Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as BuildingMsg);
    }

    public bool Equals(BuildingMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (BuildingId != other.BuildingId) return false;
      if (Bid != other.Bid) return false;
      // RepeatedField.Equals compares entries pairwise in order. The same entries in a different
      // order make the messages unequal.
      if(!buildingResource_.Equals(other.buildingResource_)) return false;
      if (Timestamp != other.Timestamp) return false;
      return true;
    }

    public override int GetHashCode() {
      // Zero-valued scalars are skipped, just as WriteTo skips them. The list hash is always mixed
      // in, even when the list is empty.
      int hash = 1;
      if (BuildingId != 0) hash ^= BuildingId.GetHashCode();
      if (Bid != 0L) hash ^= Bid.GetHashCode();
      hash ^= buildingResource_.GetHashCode();
      if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 shifted left by three with wire type 0 (varint). A zero BuildingId is not
      // written, and a reader then leaves it at its default of zero.
      if (BuildingId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(BuildingId);
      }
      if (Bid != 0L) {
        // Tag 40 is field 5 shifted left by three (40) with varint wire type 0, so the tag fits in
        // one byte.
        output.WriteRawTag(40);
        output.WriteInt64(Bid);
      }
      // Each entry is written through the tag-50 codec. An empty list writes no bytes.
      buildingResource_.WriteTo(output, _repeated_buildingResource_codec);
      if (Timestamp != 0L) {
        // Tag 56 is field 7 shifted left by three with varint wire type 0.
        output.WriteRawTag(56);
        output.WriteInt64(Timestamp);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (BuildingId != 0) {
        // One byte covers the tag, plus the varint length of the value. For example, BuildingId
        // 300 needs two varint bytes, giving 3 in total. A negative int32 is sign-extended and
        // takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BuildingId);
      }
      if (Bid != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Bid);
      }
      // Adds each entry's tag, its length prefix and its own CalculateSize.
      size += buildingResource_.CalculateSize(_repeated_buildingResource_codec);
      if (Timestamp != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
      }
      return size;
    }

    public void MergeFrom(BuildingMsg other) {
      // Merging null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A scalar is overwritten only when the other message's value is nonzero, so a merge can
      // never reset a field to zero. For example, Bid 9 merged with an incoming Bid of 0 stays 9.
      if (other.BuildingId != 0) {
        BuildingId = other.BuildingId;
      }
      if (other.Bid != 0L) {
        Bid = other.Bid;
      }
      // Entries are appended, not replaced. Merging a message with 2 resources into one with 3
      // gives 5.
      buildingResource_.Add(other.buildingResource_);
      if (other.Timestamp != 0L) {
        Timestamp = other.Timestamp;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, or at the end of the current length limit when this
      // message is nested, and that ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags not matched below are skipped and their data is discarded. This includes a
            // known field number that arrives with a different wire type.
            input.SkipLastField();
            break;
          case 8: {
            // If a field number appears more than once, the last value read wins.
            BuildingId = input.ReadInt32();
            break;
          }
          case 40: {
            Bid = input.ReadInt64();
            break;
          }
          case 50: {
            // Every tag-50 record adds entries to the list, so repeated records accumulate rather
            // than overwrite.
            buildingResource_.AddEntriesFrom(input, _repeated_buildingResource_codec);
            break;
          }
          case 56: {
            Timestamp = input.ReadInt64();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the BuildingMsg message type.</summary>
    public static partial class Types {
      /// <summary>
      /// 建筑的其中一种资源信息
      /// </summary>
      public sealed partial class BuildingResourceMsg : pb::IMessage<BuildingResourceMsg> {
        /// <summary>
        /// The parser factory creates an empty BuildingResourceMsg, and MergeFrom(CodedInputStream)
        /// fills it from the stream.
        /// </summary>
        private static readonly pb::MessageParser<BuildingResourceMsg> _parser = new pb::MessageParser<BuildingResourceMsg>(() => new BuildingResourceMsg());
        public static pb::MessageParser<BuildingResourceMsg> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          // The descriptor is the first nested type of BuildingMsg's descriptor, not a top-level
          // entry of ModelsReflection.
          get { return global::Com.Albetro.Cod.Protocol.BuildingMsg.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        public BuildingResourceMsg() {
        }

        /// <summary>
        /// All four fields are value types, so direct assignment gives an independent copy.
        /// </summary>
        public BuildingResourceMsg(BuildingResourceMsg other) : this() {
          resourceType_ = other.resourceType_;
          resourceValue_ = other.resourceValue_;
          valuePerHour_ = other.valuePerHour_;
          resourceValueMax_ = other.resourceValueMax_;
        }

        public BuildingResourceMsg Clone() {
          return new BuildingResourceMsg(this);
        }

        /// <summary>Field number for the "resourceType" field.</summary>
        public const int ResourceTypeFieldNumber = 1;
        /// <summary>
        /// Starts at the enum value 0, which serves as the "unset" state that WriteTo skips.
        /// </summary>
        private global::Com.Albetro.Cod.Protocol.ResourceType resourceType_ = 0;
        public global::Com.Albetro.Cod.Protocol.ResourceType ResourceType {
          get { return resourceType_; }
          set {
            resourceType_ = value;
          }
        }

        /// <summary>Field number for the "resourceValue" field.</summary>
        public const int ResourceValueFieldNumber = 2;
        private int resourceValue_;
        public int ResourceValue {
          get { return resourceValue_; }
          set {
            resourceValue_ = value;
          }
        }

        /// <summary>Field number for the "valuePerHour" field.</summary>
        public const int ValuePerHourFieldNumber = 3;
        private int valuePerHour_;
        public int ValuePerHour {
          get { return valuePerHour_; }
          set {
            valuePerHour_ = value;
          }
        }

        /// <summary>Field number for the "resourceValueMax" field.</summary>
        public const int ResourceValueMaxFieldNumber = 4;
        private int resourceValueMax_;
        public int ResourceValueMax {
          get { return resourceValueMax_; }
          set {
            resourceValueMax_ = value;
          }
        }

        public override bool Equals(object other) {
          return Equals(other as BuildingResourceMsg);
        }

        public bool Equals(BuildingResourceMsg other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (ResourceType != other.ResourceType) return false;
          if (ResourceValue != other.ResourceValue) return false;
          if (ValuePerHour != other.ValuePerHour) return false;
          if (ResourceValueMax != other.ResourceValueMax) return false;
          return true;
        }

        public override int GetHashCode() {
          int hash = 1;
          // The literal 0 converts to ResourceType, so an enum at its zero value is left out of
          // the hash.
          if (ResourceType != 0) hash ^= ResourceType.GetHashCode();
          if (ResourceValue != 0) hash ^= ResourceValue.GetHashCode();
          if (ValuePerHour != 0) hash ^= ValuePerHour.GetHashCode();
          if (ResourceValueMax != 0) hash ^= ResourceValueMax.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (ResourceType != 0) {
            output.WriteRawTag(8);
            // The enum is written as its underlying int, encoded as a varint.
            output.WriteEnum((int) ResourceType);
          }
          if (ResourceValue != 0) {
            // Tags 16, 24 and 32 are fields 2, 3 and 4 shifted left by three, each with varint
            // wire type 0.
            output.WriteRawTag(16);
            output.WriteInt32(ResourceValue);
          }
          if (ValuePerHour != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(ValuePerHour);
          }
          if (ResourceValueMax != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(ResourceValueMax);
          }
        }

        public int CalculateSize() {
          int size = 0;
          if (ResourceType != 0) {
            // The enum is sized as a varint of its int value, plus one byte for the tag.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResourceType);
          }
          if (ResourceValue != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourceValue);
          }
          if (ValuePerHour != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ValuePerHour);
          }
          if (ResourceValueMax != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResourceValueMax);
          }
          return size;
        }

        public void MergeFrom(BuildingResourceMsg other) {
          if (other == null) {
            return;
          }
          // As in BuildingMsg, only nonzero incoming values overwrite, so a zero ResourceValue in
          // the other message keeps the current value.
          if (other.ResourceType != 0) {
            ResourceType = other.ResourceType;
          }
          if (other.ResourceValue != 0) {
            ResourceValue = other.ResourceValue;
          }
          if (other.ValuePerHour != 0) {
            ValuePerHour = other.ValuePerHour;
          }
          if (other.ResourceValueMax != 0) {
            ResourceValueMax = other.ResourceValueMax;
          }
        }

        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                // The read int is cast to ResourceType without checking that it names a declared
                // member. A number unknown to this side is kept as a numeric enum value and is
                // written back out unchanged.
                resourceType_ = (global::Com.Albetro.Cod.Protocol.ResourceType) input.ReadEnum();
                break;
              }
              case 16: {
                ResourceValue = input.ReadInt32();
                break;
              }
              case 24: {
                ValuePerHour = input.ReadInt32();
                break;
              }
              case 32: {
                ResourceValueMax = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

  /// <summary>
  /// 道具-兵
  /// </summary>
  public sealed partial class ProtoArmsInfo : pb::IMessage<ProtoArmsInfo> {
    /// <summary>
    /// The parser factory creates an empty ProtoArmsInfo, and MergeFrom(CodedInputStream) fills it
    /// from the stream.
    /// </summary>
    private static readonly pb::MessageParser<ProtoArmsInfo> _parser = new pb::MessageParser<ProtoArmsInfo>(() => new ProtoArmsInfo());
    public static pb::MessageParser<ProtoArmsInfo> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 8 selects the ninth message type in ModelsReflection.Descriptor, the one right after
      // BuildingMsg's index 7.
      get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[8]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public ProtoArmsInfo() {
    }

    /// <summary>
    /// Both fields are ints, so assigning them gives an independent copy.
    /// </summary>
    public ProtoArmsInfo(ProtoArmsInfo other) : this() {
      armsId_ = other.armsId_;
      count_ = other.count_;
    }

    public ProtoArmsInfo Clone() {
      return new ProtoArmsInfo(this);
    }

    /// <summary>Field number for the "armsId" field.</summary>
    public const int ArmsIdFieldNumber = 1;
    private int armsId_;
    public int ArmsId {
      get { return armsId_; }
      set {
        armsId_ = value;
      }
    }

    /// <summary>Field number for the "count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    public override bool Equals(object other) {
      return Equals(other as ProtoArmsInfo);
    }

    public bool Equals(ProtoArmsInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ArmsId != other.ArmsId) return false;
      if (Count != other.Count) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are left out, matching what WriteTo emits. Note that hash values can coincide,
      // since fields are combined by XOR; for example, ArmsId 5 with Count 5 cancels back to 1.
      if (ArmsId != 0) hash ^= ArmsId.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 and tag 16 is field 2, both shifted left by three with varint wire type
      // 0. Zero values are not written.
      if (ArmsId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ArmsId);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (ArmsId != 0) {
        // Each nonzero field costs one tag byte plus its varint length. For example, ArmsId 1 and
        // Count 200 give 2 + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArmsId);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      return size;
    }

    public void MergeFrom(ProtoArmsInfo other) {
      if (other == null) {
        return;
      }
      // Only nonzero values from the other message overwrite, so a Count of 0 in the other message
      // cannot clear this message's Count.
      if (other.ArmsId != 0) {
        ArmsId = other.ArmsId;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0. Unknown tags are skipped, and a repeated field keeps
      // the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ArmsId = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
