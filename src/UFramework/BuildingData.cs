/*
 * Defines two protocol buffer message types in the UFramework namespace. BuildingData is a record
 * of integer scalars and integer lists describing one building entry. BuildingData_ARRAY holds a
 * list of such records under field 1. Each type reads in MergeFrom, writes in WriteTo and reports
 * its encoded length in CalculateSize, and these three must agree on tags and on which fields are
 * skipped. Scalars equal to zero are never written, counted or hashed, so a zero value and an
 * absent field look the same. Parsing goes through the static Parser, which creates an empty
 * instance and merges the input into it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  #region Messages
  /// <summary>
  ///建筑物数据
  /// </summary>
  public sealed class BuildingData : pb::IMessage<BuildingData> {
    /// <summary>
    /// Shared parser; its factory makes a fresh empty BuildingData for every parse, so parsing
    /// never reuses or alters an existing instance.
    /// </summary>
    private static readonly pb::MessageParser<BuildingData> _parser = new pb::MessageParser<BuildingData>(() => new BuildingData());
    public static pb::MessageParser<BuildingData> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 0 in the file descriptor's message list belongs to BuildingData and index 1 to
      // BuildingData_ARRAY, so the two classes depend on that order staying fixed.
      get { return global::UFramework.BuildingDataReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData(BuildingData other) : this() {
      id_ = other.id_;
      typeId_ = other.typeId_;
      level_ = other.level_;
      minPlayerLevel_ = other.minPlayerLevel_;
      frontBuildingId_ = other.frontBuildingId_.Clone();
      resource_ = other.resource_.Clone();
      itemId_ = other.itemId_.Clone();
      itemValue_ = other.itemValue_.Clone();
      buildTime_ = other.buildTime_;
      rewardExp_ = other.rewardExp_;
      prosperity_ = other.prosperity_;
      unlockType_ = other.unlockType_;
      unlockId_ = other.unlockId_.Clone();
      planCount_ = other.planCount_;
      queueNumber_ = other.queueNumber_;
      trainArmy_ = other.trainArmy_;
      buildingFunction_ = other.buildingFunction_.Clone();
      functionValue_ = other.functionValue_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData Clone() {
      return new BuildingData(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Every scalar field starts at 0, which is also the value that WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom treat as unset.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "TypeId" field.</summary>
    public const int TypeIdFieldNumber = 2;
    private int typeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeId {
      get { return typeId_; }
      set {
        typeId_ = value;
      }
    }

    /// <summary>Field number for the "Level" field.</summary>
    public const int LevelFieldNumber = 3;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "MinPlayerLevel" field.</summary>
    public const int MinPlayerLevelFieldNumber = 4;
    private int minPlayerLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MinPlayerLevel {
      get { return minPlayerLevel_; }
      set {
        minPlayerLevel_ = value;
      }
    }

    /// <summary>Field number for the "FrontBuildingId" field.</summary>
    public const int FrontBuildingIdFieldNumber = 5;
    /// <summary>
    /// Codec tag 42 is field 5 shifted left three bits with wire type 2 (length-delimited), so this
    /// list is written packed: one tag, a byte length, then every value as a varint. The other list
    /// codecs follow the same rule: 50, 58, 66, 106, 138 and 146 are fields 6, 7, 8, 13, 17 and 18
    /// with wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_frontBuildingId_codec
        = pb::FieldCodec.ForInt32(42);
    /// <summary>
    /// Lists are readonly and exposed only through getters, so the field is never null; callers
    /// change the contents in place instead of assigning a new list.
    /// </summary>
    private readonly pbc::RepeatedField<int> frontBuildingId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FrontBuildingId {
      get { return frontBuildingId_; }
    }

    /// <summary>Field number for the "Resource" field.</summary>
    public const int ResourceFieldNumber = 6;
    private static readonly pb::FieldCodec<int> _repeated_resource_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> resource_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Resource {
      get { return resource_; }
    }

    /// <summary>Field number for the "ItemId" field.</summary>
    public const int ItemIdFieldNumber = 7;
    private static readonly pb::FieldCodec<int> _repeated_itemId_codec
        = pb::FieldCodec.ForInt32(58);
    private readonly pbc::RepeatedField<int> itemId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ItemId {
      get { return itemId_; }
    }

    /// <summary>Field number for the "ItemValue" field.</summary>
    public const int ItemValueFieldNumber = 8;
    private static readonly pb::FieldCodec<int> _repeated_itemValue_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> itemValue_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ItemValue {
      get { return itemValue_; }
    }

    /// <summary>Field number for the "BuildTime" field.</summary>
    public const int BuildTimeFieldNumber = 9;
    private int buildTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BuildTime {
      get { return buildTime_; }
      set {
        buildTime_ = value;
      }
    }

    /// <summary>Field number for the "RewardExp" field.</summary>
    public const int RewardExpFieldNumber = 10;
    private int rewardExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RewardExp {
      get { return rewardExp_; }
      set {
        rewardExp_ = value;
      }
    }

    /// <summary>Field number for the "Prosperity" field.</summary>
    public const int ProsperityFieldNumber = 11;
    private int prosperity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Prosperity {
      get { return prosperity_; }
      set {
        prosperity_ = value;
      }
    }

    /// <summary>Field number for the "UnlockType" field.</summary>
    public const int UnlockTypeFieldNumber = 12;
    private int unlockType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UnlockType {
      get { return unlockType_; }
      set {
        unlockType_ = value;
      }
    }

    /// <summary>Field number for the "UnlockId" field.</summary>
    public const int UnlockIdFieldNumber = 13;
    private static readonly pb::FieldCodec<int> _repeated_unlockId_codec
        = pb::FieldCodec.ForInt32(106);
    private readonly pbc::RepeatedField<int> unlockId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> UnlockId {
      get { return unlockId_; }
    }

    /// <summary>Field number for the "PlanCount" field.</summary>
    public const int PlanCountFieldNumber = 14;
    private int planCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlanCount {
      get { return planCount_; }
      set {
        planCount_ = value;
      }
    }

    /// <summary>Field number for the "QueueNumber" field.</summary>
    public const int QueueNumberFieldNumber = 15;
    private int queueNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int QueueNumber {
      get { return queueNumber_; }
      set {
        queueNumber_ = value;
      }
    }

    /// <summary>Field number for the "TrainArmy" field.</summary>
    public const int TrainArmyFieldNumber = 16;
    private int trainArmy_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TrainArmy {
      get { return trainArmy_; }
      set {
        trainArmy_ = value;
      }
    }

    /// <summary>Field number for the "BuildingFunction" field.</summary>
    public const int BuildingFunctionFieldNumber = 17;
    private static readonly pb::FieldCodec<int> _repeated_buildingFunction_codec
        = pb::FieldCodec.ForInt32(138);
    private readonly pbc::RepeatedField<int> buildingFunction_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BuildingFunction {
      get { return buildingFunction_; }
    }

    /// <summary>Field number for the "FunctionValue" field.</summary>
    public const int FunctionValueFieldNumber = 18;
    private static readonly pb::FieldCodec<int> _repeated_functionValue_codec
        = pb::FieldCodec.ForInt32(146);
    private readonly pbc::RepeatedField<int> functionValue_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FunctionValue {
      get { return functionValue_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BuildingData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BuildingData other) {
      // Null never equals an instance; the reference check is a shortcut that skips the
      // field-by-field comparison when both sides are the same object.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the first difference returns false; lists
      // compare by length and element order, so the same values in a different order make two
      // messages unequal.
      if (Id != other.Id) return false;
      if (TypeId != other.TypeId) return false;
      if (Level != other.Level) return false;
      if (MinPlayerLevel != other.MinPlayerLevel) return false;
      if(!frontBuildingId_.Equals(other.frontBuildingId_)) return false;
      if(!resource_.Equals(other.resource_)) return false;
      if(!itemId_.Equals(other.itemId_)) return false;
      if(!itemValue_.Equals(other.itemValue_)) return false;
      if (BuildTime != other.BuildTime) return false;
      if (RewardExp != other.RewardExp) return false;
      if (Prosperity != other.Prosperity) return false;
      if (UnlockType != other.UnlockType) return false;
      if(!unlockId_.Equals(other.unlockId_)) return false;
      if (PlanCount != other.PlanCount) return false;
      if (QueueNumber != other.QueueNumber) return false;
      if (TrainArmy != other.TrainArmy) return false;
      if(!buildingFunction_.Equals(other.buildingFunction_)) return false;
      if(!functionValue_.Equals(other.functionValue_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash. Zero scalars are skipped, just as they are
      // omitted on the wire, and lists always contribute, so instances that Equals reports as
      // equal produce the same hash.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (TypeId != 0) hash ^= TypeId.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (MinPlayerLevel != 0) hash ^= MinPlayerLevel.GetHashCode();
      hash ^= frontBuildingId_.GetHashCode();
      hash ^= resource_.GetHashCode();
      hash ^= itemId_.GetHashCode();
      hash ^= itemValue_.GetHashCode();
      if (BuildTime != 0) hash ^= BuildTime.GetHashCode();
      if (RewardExp != 0) hash ^= RewardExp.GetHashCode();
      if (Prosperity != 0) hash ^= Prosperity.GetHashCode();
      if (UnlockType != 0) hash ^= UnlockType.GetHashCode();
      hash ^= unlockId_.GetHashCode();
      if (PlanCount != 0) hash ^= PlanCount.GetHashCode();
      if (QueueNumber != 0) hash ^= QueueNumber.GetHashCode();
      if (TrainArmy != 0) hash ^= TrainArmy.GetHashCode();
      hash ^= buildingFunction_.GetHashCode();
      hash ^= functionValue_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // The text form is the JSON rendering from the protobuf formatter, intended for logs and
      // debugging rather than for parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with wire type 0 (varint). Each scalar tag below is its field number
      // times eight, for example TypeId 2×8=16 and BuildTime 9×8=72. A field is written only when
      // it is non-zero.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (TypeId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TypeId);
      }
      if (Level != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
      if (MinPlayerLevel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MinPlayerLevel);
      }
      // An empty list writes nothing; a non-empty one writes its packed record with the codec's
      // tag.
      frontBuildingId_.WriteTo(output, _repeated_frontBuildingId_codec);
      resource_.WriteTo(output, _repeated_resource_codec);
      itemId_.WriteTo(output, _repeated_itemId_codec);
      itemValue_.WriteTo(output, _repeated_itemValue_codec);
      if (BuildTime != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(BuildTime);
      }
      if (RewardExp != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(RewardExp);
      }
      if (Prosperity != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Prosperity);
      }
      if (UnlockType != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(UnlockType);
      }
      unlockId_.WriteTo(output, _repeated_unlockId_codec);
      if (PlanCount != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(PlanCount);
      }
      if (QueueNumber != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(QueueNumber);
      }
      if (TrainArmy != 0) {
        // Field 16 gives tag 16×8=128, which needs two varint bytes, 0x80 then 0x01. That is why
        // this tag is written as two raw bytes and why CalculateSize adds 2 here instead of 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(TrainArmy);
      }
      buildingFunction_.WriteTo(output, _repeated_buildingFunction_codec);
      functionValue_.WriteTo(output, _repeated_functionValue_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo exactly, because the result sizes the output buffer. Each non-zero
      // scalar costs one tag byte plus its varint length; for example Id=300 takes 1 + 2 = 3
      // bytes, and a negative int32 takes 1 + 10 bytes because it is sign-extended to 64 bits.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (TypeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeId);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (MinPlayerLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinPlayerLevel);
      }
      size += frontBuildingId_.CalculateSize(_repeated_frontBuildingId_codec);
      size += resource_.CalculateSize(_repeated_resource_codec);
      size += itemId_.CalculateSize(_repeated_itemId_codec);
      size += itemValue_.CalculateSize(_repeated_itemValue_codec);
      if (BuildTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BuildTime);
      }
      if (RewardExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardExp);
      }
      if (Prosperity != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Prosperity);
      }
      if (UnlockType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnlockType);
      }
      size += unlockId_.CalculateSize(_repeated_unlockId_codec);
      if (PlanCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlanCount);
      }
      if (QueueNumber != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QueueNumber);
      }
      if (TrainArmy != 0) {
        // Two tag bytes for TrainArmy, matching the two raw bytes written in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TrainArmy);
      }
      size += buildingFunction_.CalculateSize(_repeated_buildingFunction_codec);
      size += functionValue_.CalculateSize(_repeated_functionValue_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BuildingData other) {
      // A null source leaves this instance unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Non-zero scalars in other overwrite the values here. A zero in other never clears a value,
      // so a merge cannot reset a field to 0; assign the property directly for that.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.TypeId != 0) {
        TypeId = other.TypeId;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.MinPlayerLevel != 0) {
        MinPlayerLevel = other.MinPlayerLevel;
      }
      // Lists are appended to, not replaced: merging a source list [1,2] into [3] leaves [3,1,2].
      frontBuildingId_.Add(other.frontBuildingId_);
      resource_.Add(other.resource_);
      itemId_.Add(other.itemId_);
      itemValue_.Add(other.itemValue_);
      if (other.BuildTime != 0) {
        BuildTime = other.BuildTime;
      }
      if (other.RewardExp != 0) {
        RewardExp = other.RewardExp;
      }
      if (other.Prosperity != 0) {
        Prosperity = other.Prosperity;
      }
      if (other.UnlockType != 0) {
        UnlockType = other.UnlockType;
      }
      unlockId_.Add(other.unlockId_);
      if (other.PlanCount != 0) {
        PlanCount = other.PlanCount;
      }
      if (other.QueueNumber != 0) {
        QueueNumber = other.QueueNumber;
      }
      if (other.TrainArmy != 0) {
        TrainArmy = other.TrainArmy;
      }
      buildingFunction_.Add(other.buildingFunction_);
      functionValue_.Add(other.functionValue_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A scalar that appears
      // twice keeps the last value read, matching the overwrite rule of the other MergeFrom.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and their data is not kept, so a later WriteTo will not
            // reproduce them.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            TypeId = input.ReadInt32();
            break;
          }
          case 24: {
            Level = input.ReadInt32();
            break;
          }
          case 32: {
            MinPlayerLevel = input.ReadInt32();
            break;
          }
          // Both wire forms of each list are accepted: 42 is the packed form and 40 (field 5, wire
          // type 0) a single unpacked value. Either way the entries are appended to what the list
          // already holds, so parsing into a non-empty instance accumulates values.
          case 42:
          case 40: {
            frontBuildingId_.AddEntriesFrom(input, _repeated_frontBuildingId_codec);
            break;
          }
          case 50:
          case 48: {
            resource_.AddEntriesFrom(input, _repeated_resource_codec);
            break;
          }
          case 58:
          case 56: {
            itemId_.AddEntriesFrom(input, _repeated_itemId_codec);
            break;
          }
          case 66:
          case 64: {
            itemValue_.AddEntriesFrom(input, _repeated_itemValue_codec);
            break;
          }
          case 72: {
            BuildTime = input.ReadInt32();
            break;
          }
          case 80: {
            RewardExp = input.ReadInt32();
            break;
          }
          case 88: {
            Prosperity = input.ReadInt32();
            break;
          }
          case 96: {
            UnlockType = input.ReadInt32();
            break;
          }
          case 106:
          case 104: {
            unlockId_.AddEntriesFrom(input, _repeated_unlockId_codec);
            break;
          }
          case 112: {
            PlanCount = input.ReadInt32();
            break;
          }
          case 120: {
            QueueNumber = input.ReadInt32();
            break;
          }
          // Tag 128 arrives already decoded from its two-byte varint, so a single case value
          // matches it.
          case 128: {
            TrainArmy = input.ReadInt32();
            break;
          }
          case 138:
          case 136: {
            buildingFunction_.AddEntriesFrom(input, _repeated_buildingFunction_codec);
            break;
          }
          case 146:
          case 144: {
            functionValue_.AddEntriesFrom(input, _repeated_functionValue_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///建筑物数据列表
  /// </summary>
  public sealed class BuildingData_ARRAY : pb::IMessage<BuildingData_ARRAY> {
    /// <summary>
    /// Parser for the list message; like BuildingData.Parser, it starts each parse from a new empty
    /// instance.
    /// </summary>
    private static readonly pb::MessageParser<BuildingData_ARRAY> _parser = new pb::MessageParser<BuildingData_ARRAY>(() => new BuildingData_ARRAY());
    public static pb::MessageParser<BuildingData_ARRAY> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::UFramework.BuildingDataReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData_ARRAY(BuildingData_ARRAY other) : this() {
      // The copy gets its own list, so adding or removing items in one message does not change the
      // other's list.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingData_ARRAY Clone() {
      return new BuildingData_ARRAY(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2. Message lists are not packed: each BuildingData is
    /// written as its own tag, byte length and body, and BuildingData.Parser reads each body back.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.BuildingData> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.BuildingData.Parser);
    private readonly pbc::RepeatedField<global::UFramework.BuildingData> items_ = new pbc::RepeatedField<global::UFramework.BuildingData>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.BuildingData> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BuildingData_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BuildingData_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Item lists are equal only when they have the same count and each pair at the same position
      // is equal under BuildingData.Equals.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes zero bytes, so an empty BuildingData_ARRAY encodes to nothing, and
      // CalculateSize then returns 0.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BuildingData_ARRAY other) {
      if (other == null) {
        return;
      }
      // Appends the other list's items after the current ones; existing items are not combined
      // with incoming ones that have the same Id, so duplicates can result.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Each tag 10 read adds one parsed BuildingData to the end of the list; any other tag is
      // skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }
  }

  #endregion


}

#endregion Designer generated code
