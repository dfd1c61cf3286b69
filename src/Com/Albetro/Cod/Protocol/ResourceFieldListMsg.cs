/*
 * Protobuf message class with five fields: a tile coordinate, a battle flag, a formation index, an
 * output time and a protect time. Values are written to the wire only when they differ from their
 * defaults (null, false, 0). CalculateSize follows the same rule, so the size it gives matches
 * what WriteTo writes. Reading merges field by field and skips unknown tags. Equality and hashing
 * cover all five values, and the coordinate is compared by its own Equals.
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
  /// 「////////////////////針对资源田的指令/////////////////////////
  /// </summary>
  public sealed partial class ResourceFieldListMsg : pb::IMessage<ResourceFieldListMsg> {
    /// <summary>
    /// One parser is shared, and each parse creates a fresh instance through the factory lambda.
    /// </summary>
    private static readonly pb::MessageParser<ResourceFieldListMsg> _parser = new pb::MessageParser<ResourceFieldListMsg>(() => new ResourceFieldListMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResourceFieldListMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResourceFieldListMsg(ResourceFieldListMsg other) : this() {
      // The coordinate is deep-copied with Clone and the scalar fields are copied by value, so a
      // clone shares no mutable state with its source.
      Coord = other.coord_ != null ? other.Coord.Clone() : null;
      isBattle_ = other.isBattle_;
      formationIndex_ = other.formationIndex_;
      outputTime_ = other.outputTime_;
      protectTime_ = other.protectTime_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ResourceFieldListMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by its position in the models file descriptor, so the index
      // must match the order of messages in that file.
      get { return global::Com.Albetro.Cod.Protocol.ModelsReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ResourceFieldListMsg Clone() {
      return new ResourceFieldListMsg(this);
    }

    /// <summary>Field number for the "coord" field.</summary>
    public const int CoordFieldNumber = 1;
    private global::Com.Albetro.Cod.Protocol.TileCoordinate coord_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Com.Albetro.Cod.Protocol.TileCoordinate Coord {
      get { return coord_; }
      set {
        // Null is allowed and means the coordinate is absent, and an absent coordinate is not
        // serialized.
        coord_ = value;
      }
    }

    /// <summary>Field number for the "is_battle" field.</summary>
    public const int IsBattleFieldNumber = 2;
    private bool isBattle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsBattle {
      get { return isBattle_; }
      set {
        isBattle_ = value;
      }
    }

    /// <summary>Field number for the "formation_index" field.</summary>
    public const int FormationIndexFieldNumber = 3;
    private int formationIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FormationIndex {
      get { return formationIndex_; }
      set {
        formationIndex_ = value;
      }
    }

    /// <summary>Field number for the "output_time" field.</summary>
    public const int OutputTimeFieldNumber = 4;
    private long outputTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long OutputTime {
      get { return outputTime_; }
      set {
        outputTime_ = value;
      }
    }

    /// <summary>Field number for the "protect_time" field.</summary>
    public const int ProtectTimeFieldNumber = 5;
    private int protectTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ProtectTime {
      get { return protectTime_; }
      set {
        protectTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ResourceFieldListMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ResourceFieldListMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!object.Equals(Coord, other.Coord)) return false;
      if (IsBattle != other.IsBattle) return false;
      if (FormationIndex != other.FormationIndex) return false;
      if (OutputTime != other.OutputTime) return false;
      if (ProtectTime != other.ProtectTime) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Fields at their default leave the hash unchanged, matching how they are left off the wire.
      // Because of the XOR, equal values always give equal hashes.
      if (coord_ != null) hash ^= Coord.GetHashCode();
      if (IsBattle != false) hash ^= IsBattle.GetHashCode();
      if (FormationIndex != 0) hash ^= FormationIndex.GetHashCode();
      if (OutputTime != 0L) hash ^= OutputTime.GetHashCode();
      if (ProtectTime != 0) hash ^= ProtectTime.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (coord_ != null) {
        // Tag 10 is (1 << 3) | 2, which is field 1 with the length-delimited wire type. The nested
        // message is written with its length prefix.
        output.WriteRawTag(10);
        output.WriteMessage(Coord);
      }
      if (IsBattle != false) {
        // Tag 16 is (2 << 3) | 0, a varint bool.
        output.WriteRawTag(16);
        output.WriteBool(IsBattle);
      }
      if (FormationIndex != 0) {
        // Tag 24 is (3 << 3) | 0. WriteInt32 encodes a negative int as a ten-byte varint.
        output.WriteRawTag(24);
        output.WriteInt32(FormationIndex);
      }
      if (OutputTime != 0L) {
        // Tags 32 and 40 follow the same rule for fields 4 and 5, and both are varints.
        output.WriteRawTag(32);
        output.WriteInt64(OutputTime);
      }
      if (ProtectTime != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ProtectTime);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (coord_ != null) {
        // Each present field costs one tag byte, since every tag here is below 128, plus its
        // encoded value. For the message, that value includes its length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Coord);
      }
      if (IsBattle != false) {
        // A true bool takes one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (FormationIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FormationIndex);
      }
      if (OutputTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(OutputTime);
      }
      if (ProtectTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProtectTime);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ResourceFieldListMsg other) {
      if (other == null) {
        return;
      }
      // An incoming coordinate is merged into the existing one rather than replacing it, and the
      // existing one is created first when absent.
      if (other.coord_ != null) {
        if (coord_ == null) {
          coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
        }
        Coord.MergeFrom(other.Coord);
      }
      // Scalars are copied only when the source value is non-default, so a default there never
      // clears a value already set here.
      if (other.IsBattle != false) {
        IsBattle = other.IsBattle;
      }
      if (other.FormationIndex != 0) {
        FormationIndex = other.FormationIndex;
      }
      if (other.OutputTime != 0L) {
        OutputTime = other.OutputTime;
      }
      if (other.ProtectTime != 0) {
        ProtectTime = other.ProtectTime;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown fields are skipped rather than kept, so they do not survive
            // re-serialization.
            input.SkipLastField();
            break;
          case 10: {
            // Repeated occurrences of the coordinate merge into one instance, as protobuf requires
            // for embedded messages.
            if (coord_ == null) {
              coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
            }
            input.ReadMessage(coord_);
            break;
          }
          case 16: {
            // For scalar fields, a later occurrence overwrites an earlier one.
            IsBattle = input.ReadBool();
            break;
          }
          case 24: {
            FormationIndex = input.ReadInt32();
            break;
          }
          case 32: {
            OutputTime = input.ReadInt64();
            break;
          }
          case 40: {
            ProtectTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion


}

#endregion Designer generated code
