/*
 * Defines Google.Protobuf message classes for a resource amount and a world point. The world point
 * carries UUID and HostUUID values, a coordinate, a point type and optional player, monster and
 * resource-field messages. In each class, CalculateSize and WriteTo must skip the same
 * default-valued fields. Two MergeFrom overloads fill an instance, one by reading tags from a
 * CodedInputStream and one by overlaying another instance. Parsing goes through the static Parser,
 * whose factory builds an empty instance for MergeFrom to fill. Clone and the copy constructor
 * deep-copy nested messages, and descriptors come from a shared reflection class indexed by
 * message position.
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
/// Wire message for a resource amount. Fields equal to their default (Type None, Count 0) are never
/// written, so they cannot be told apart from absent fields after a round trip.
/// </summary>
public sealed class ResourceMsg : pb::IMessage<ResourceMsg> {
  /// <summary>
  /// Shared by every parse. The factory gives each parse a fresh empty ResourceMsg that
  /// MergeFrom(CodedInputStream) fills, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<ResourceMsg> _parser = new pb::MessageParser<ResourceMsg>(() => new ResourceMsg());

  /// <summary>
  /// Field numbers fix the wire tags: a tag is the field number times 8 plus the wire type. So
  /// field 1 as a varint is tag 8 and field 2 is tag 16, the values WriteTo writes and MergeFrom
  /// matches.
  /// </summary>
  public const int TypeFieldNumber = 1;
  private global::Com.Albetro.Cod.Protocol.ResourceType type_;
  public const int CountFieldNumber = 2;
  private int count_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ResourceMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ResourceMsg(ResourceMsg other) : this() {
    type_ = other.type_;
    count_ = other.count_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ResourceMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 selects this message's descriptor from the reflection file and must stay in step
    // with the message order there, as WorldPoint's index 2 does.
    get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ResourceMsg Clone() {
    return new ResourceMsg(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.ResourceType Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A null or a non-ResourceMsg argument becomes null through as, and the typed overload answers
    // that with false.
    return Equals(other as ResourceMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ResourceMsg other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Type != other.Type) return false;
    if (Count != other.Count) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Only non-default fields feed the hash, matching WriteTo's skip rules. A message with None
    // and 0 hashes to the seed 1.
    if (Type != global::Com.Albetro.Cod.Protocol.ResourceType.None) hash ^= Type.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON text for debugging, not the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Type != global::Com.Albetro.Cod.Protocol.ResourceType.None) {
      // Tag 8 is field 1 with varint wire type, and the enum is written as its int value.
      output.WriteRawTag(8);
      output.WriteEnum((int) Type);
    }
    if (Count != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Count);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Type != global::Com.Albetro.Cod.Protocol.ResourceType.None) {
      // Each tag here fits in one byte, hence the 1 plus the value's varint length; for example
      // Count 300 adds 1 + 2 = 3 bytes. This must skip the same fields as WriteTo, or the length
      // prefixes written by enclosing messages would not match the bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ResourceMsg other) {
    if (other == null) {
      return;
    }
    // Default values in other never overwrite. Merging cannot reset Type to None or Count to 0.
    if (other.Type != global::Com.Albetro.Cod.Protocol.ResourceType.None) {
      Type = other.Type;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or at the end of the current nested message's
    // length limit, which ends the loop. A field seen twice keeps the last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags with an unknown field number or an unexpected wire type are skipped and dropped,
          // so they are lost if the message is written out again.
          input.SkipLastField();
          break;
        case 8: {
          // The read int is cast without a range check, so a non-zero number outside ResourceType
          // is kept as it is and written back unchanged by WriteTo.
          type_ = (global::Com.Albetro.Cod.Protocol.ResourceType) input.ReadEnum();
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

public sealed class WorldPoint : pb::IMessage<WorldPoint> {
  private static readonly pb::MessageParser<WorldPoint> _parser = new pb::MessageParser<WorldPoint>(() => new WorldPoint());

  public const int UUIDFieldNumber = 1;
  private long uUID_;
  public const int CoordFieldNumber = 2;
  /// <summary>
  /// Message-typed fields use null for absent. A non-null but empty instance is still written, as a
  /// zero-length nested message.
  /// </summary>
  private global::Com.Albetro.Cod.Protocol.TileCoordinate coord_;
  public const int TypeFieldNumber = 3;
  private global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType type_;
  public const int HostUUIDFieldNumber = 4;
  private long hostUUID_;
  public const int PlayerMsgFieldNumber = 5;
  private global::Com.Albetro.Cod.Protocol.PlayerMsg playerMsg_;
  public const int MonsterMsgFieldNumber = 6;
  private global::Com.Albetro.Cod.Protocol.MonsterMsg monsterMsg_;
  public const int ResourceFieldFieldNumber = 7;
  private global::Com.Albetro.Cod.Protocol.ResourceFieldMsg resourceField_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WorldPoint() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WorldPoint(WorldPoint other) : this() {
    uUID_ = other.uUID_;
    // Nested messages are cloned rather than shared, so changing the copy's Coord or payloads
    // leaves the source untouched, and null stays null.
    Coord = other.coord_ != null ? other.Coord.Clone() : null;
    type_ = other.type_;
    hostUUID_ = other.hostUUID_;
    PlayerMsg = other.playerMsg_ != null ? other.PlayerMsg.Clone() : null;
    MonsterMsg = other.monsterMsg_ != null ? other.MonsterMsg.Clone() : null;
    ResourceField = other.resourceField_ != null ? other.ResourceField.Clone() : null;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<WorldPoint> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 in the same descriptor list that ResourceMsg reads at index 0.
    get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public WorldPoint Clone() {
    return new WorldPoint(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long UUID {
    get { return uUID_; }
    set {
      uUID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.TileCoordinate Coord {
    get { return coord_; }
    set {
      // There is no null check, so assigning null clears the field and WriteTo then omits it.
      coord_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType Type {
    get { return type_; }
    set {
      type_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long HostUUID {
    get { return hostUUID_; }
    set {
      hostUUID_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.PlayerMsg PlayerMsg {
    get { return playerMsg_; }
    set {
      playerMsg_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.MonsterMsg MonsterMsg {
    get { return monsterMsg_; }
    set {
      monsterMsg_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::Com.Albetro.Cod.Protocol.ResourceFieldMsg ResourceField {
    get { return resourceField_; }
    set {
      resourceField_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as WorldPoint);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(WorldPoint other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (UUID != other.UUID) return false;
    // object.Equals treats two nulls as equal and otherwise calls the nested message's Equals, so
    // the comparison is by value through the whole tree.
    if (!object.Equals(Coord, other.Coord)) return false;
    if (Type != other.Type) return false;
    if (HostUUID != other.HostUUID) return false;
    if (!object.Equals(PlayerMsg, other.PlayerMsg)) return false;
    if (!object.Equals(MonsterMsg, other.MonsterMsg)) return false;
    if (!object.Equals(ResourceField, other.ResourceField)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Absent and default fields are left out so that equal messages hash alike. Contributions are
    // combined with XOR, which ignores field order.
    int hash = 1;
    if (UUID != 0L) hash ^= UUID.GetHashCode();
    if (coord_ != null) hash ^= Coord.GetHashCode();
    if (Type != global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType.None) hash ^= Type.GetHashCode();
    if (HostUUID != 0L) hash ^= HostUUID.GetHashCode();
    if (playerMsg_ != null) hash ^= PlayerMsg.GetHashCode();
    if (monsterMsg_ != null) hash ^= MonsterMsg.GetHashCode();
    if (resourceField_ != null) hash ^= ResourceField.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (UUID != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(UUID);
    }
    if (coord_ != null) {
      // Tag 18 is field 2, length-delimited. WriteMessage puts the nested size, taken from its
      // CalculateSize, before its bytes.
      output.WriteRawTag(18);
      output.WriteMessage(Coord);
    }
    if (Type != global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType.None) {
      output.WriteRawTag(24);
      output.WriteEnum((int) Type);
    }
    if (HostUUID != 0L) {
      output.WriteRawTag(32);
      output.WriteInt64(HostUUID);
    }
    if (playerMsg_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(PlayerMsg);
    }
    if (monsterMsg_ != null) {
      output.WriteRawTag(50);
      output.WriteMessage(MonsterMsg);
    }
    if (resourceField_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(ResourceField);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (UUID != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(UUID);
    }
    if (coord_ != null) {
      // ComputeMessageSize counts the nested message's length prefix as well as its body.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Coord);
    }
    if (Type != global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType.None) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Type);
    }
    if (HostUUID != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(HostUUID);
    }
    if (playerMsg_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlayerMsg);
    }
    if (monsterMsg_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(MonsterMsg);
    }
    if (resourceField_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ResourceField);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(WorldPoint other) {
    if (other == null) {
      return;
    }
    if (other.UUID != 0L) {
      UUID = other.UUID;
    }
    // Nested messages are merged into the existing instance, which is created empty if absent,
    // instead of being replaced. How their fields combine is left to that message's own MergeFrom.
    if (other.coord_ != null) {
      if (coord_ == null) {
        coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
      }
      Coord.MergeFrom(other.Coord);
    }
    if (other.Type != global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType.None) {
      Type = other.Type;
    }
    if (other.HostUUID != 0L) {
      HostUUID = other.HostUUID;
    }
    if (other.playerMsg_ != null) {
      if (playerMsg_ == null) {
        playerMsg_ = new global::Com.Albetro.Cod.Protocol.PlayerMsg();
      }
      PlayerMsg.MergeFrom(other.PlayerMsg);
    }
    if (other.monsterMsg_ != null) {
      if (monsterMsg_ == null) {
        monsterMsg_ = new global::Com.Albetro.Cod.Protocol.MonsterMsg();
      }
      MonsterMsg.MergeFrom(other.MonsterMsg);
    }
    if (other.resourceField_ != null) {
      if (resourceField_ == null) {
        resourceField_ = new global::Com.Albetro.Cod.Protocol.ResourceFieldMsg();
      }
      ResourceField.MergeFrom(other.ResourceField);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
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
        case 18: {
          // A repeated tag 18 reads into the same instance, so the parts merge rather than the
          // later one replacing the earlier. Parsing into a non-empty WorldPoint merges in the
          // same way.
          if (coord_ == null) {
            coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
          }
          input.ReadMessage(coord_);
          break;
        }
        case 24: {
          // Assigned straight to the field without a range check, as in ResourceMsg, so unknown
          // numbers survive as raw enum values.
          type_ = (global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType) input.ReadEnum();
          break;
        }
        case 32: {
          HostUUID = input.ReadInt64();
          break;
        }
        case 42: {
          if (playerMsg_ == null) {
            playerMsg_ = new global::Com.Albetro.Cod.Protocol.PlayerMsg();
          }
          input.ReadMessage(playerMsg_);
          break;
        }
        case 50: {
          if (monsterMsg_ == null) {
            monsterMsg_ = new global::Com.Albetro.Cod.Protocol.MonsterMsg();
          }
          input.ReadMessage(monsterMsg_);
          break;
        }
        case 58: {
          if (resourceField_ == null) {
            resourceField_ = new global::Com.Albetro.Cod.Protocol.ResourceFieldMsg();
          }
          input.ReadMessage(resourceField_);
          break;
        }
      }
    }
  }

  #region Nested types
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    /// <summary>
    /// None is 0, the proto3 default, so a point of type None writes no type field and reads back
    /// as None.
    /// </summary>
    public enum WorldPointType {
      [pbr::OriginalName("None")] None = 0,
      [pbr::OriginalName("User")] User = 1,
      [pbr::OriginalName("UserFun1")] UserFun1 = 2,
      [pbr::OriginalName("UserFun2")] UserFun2 = 3,
      [pbr::OriginalName("UserFun3")] UserFun3 = 4,
      [pbr::OriginalName("UserFun4")] UserFun4 = 5,
      [pbr::OriginalName("UserFun5")] UserFun5 = 6,
      [pbr::OriginalName("UserFun6")] UserFun6 = 7,
      [pbr::OriginalName("Resource")] Resource = 8,
      /// <summary>
      /// OriginalName keeps the schema spelling, which JSON formatting such as ToString uses, so
      /// these values appear as NP and MONSTER there.
      /// </summary>
      [pbr::OriginalName("NP")] Np = 9,
      [pbr::OriginalName("MONSTER")] Monster = 10,
    }

  }
  #endregion

}

#endregion

}

#endregion Designer generated code
