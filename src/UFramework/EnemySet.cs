/*
 * Defines the EnemySet protobuf message, a record of thirteen fields (ids, texts, lists of army,
 * hero, position and star values, level and drop data), along with the static holder that builds
 * its file descriptor. The reflection class decodes an embedded descriptor once and maps the
 * descriptor's fields by name onto EnemySet's properties, and EnemySet.Descriptor reads from that
 * shared object. A record becomes bytes through CalculateSize and WriteTo and is read back through
 * Parser or MergeFrom(CodedInputStream). Scalar fields holding their default value are left out of
 * the wire form, and repeated fields go through per-field codecs.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from XLSX_Proto/EnemySet.proto</summary>
  public static class EnemySetReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// A C# static constructor runs at most once, before Descriptor is first read, so the Base64
    /// text is decoded into serialized descriptor bytes a single time and shared by every caller.
    /// </summary>
    static EnemySetReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chl4bHN4X3Byb3RvL0VuZW15U2V0LnByb3RvEgp1RnJhbWV3b3JrIusBCghF",
            "bmVteVNldBIKCgJJZBgBIAEoBRIMCgROYW1lGAIgASgJEhMKC0Rlc2NyaXB0",
            "aW9uGAMgASgJEhIKCkFybXlUeXBlSWQYBCADKAUSFAoMQXJteVF1YW50aXR5",
            "GAUgAygFEg4KBkhlcm9JZBgGIAMoBRIRCglQb3NpdGlvblgYByADKAUSEQoJ",
            "UG9zaXRpb25ZGAggAygFEg0KBU1vZGVsGAkgASgJEg0KBUxldmVsGAogASgF",
            "Eg4KBkRyb3BJZBgLIAEoBRIQCghEcm9wU2hvdxgMIAEoCRIQCghIZXJvU3Rh",
            "chgNIAMoBSI1Cg5FbmVteVNldF9BUlJBWRIjCgVpdGVtcxgBIAMoCzIULnVG",
            "cmFtZXdvcmsuRW5lbXlTZXRiBnByb3RvMw=="));
      // The empty array means the descriptor depends on no other proto files. Each name list must
      // match the CLR property names and follow the descriptor's field order, or reflection
      // lookups by field will fail.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.EnemySet), global::UFramework.EnemySet.Parser, new[]{ "Id", "Name", "Description", "ArmyTypeId", "ArmyQuantity", "HeroId", "PositionX", "PositionY", "Model", "Level", "DropId", "DropShow", "HeroStar" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.EnemySet_ARRAY), global::UFramework.EnemySet_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }

  /// <summary>
  /// Sealed message type whose instances are mutable; scalar properties replace values and repeated
  /// properties expose lists that are changed in place.
  /// </summary>
  public sealed class EnemySet : pb::IMessage<EnemySet> {
    /// <summary>
    /// The parser's factory creates an empty EnemySet and then merges the input bytes into it, so
    /// parsed messages start from the all-default state.
    /// </summary>
    private static readonly pb::MessageParser<EnemySet> _parser = new pb::MessageParser<EnemySet>(() => new EnemySet());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EnemySet() {
    }

    /// <summary>
    /// Scalars and strings are copied by assignment, which is enough because strings are immutable.
    /// Every repeated field is cloned, so adding to the copy's lists never changes the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EnemySet(EnemySet other) : this() {
      id_ = other.id_;
      name_ = other.name_;
      description_ = other.description_;
      armyTypeId_ = other.armyTypeId_.Clone();
      armyQuantity_ = other.armyQuantity_.Clone();
      heroId_ = other.heroId_.Clone();
      positionX_ = other.positionX_.Clone();
      positionY_ = other.positionY_.Clone();
      model_ = other.model_;
      level_ = other.level_;
      dropId_ = other.dropId_;
      dropShow_ = other.dropShow_;
      heroStar_ = other.heroStar_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EnemySet> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is used because EnemySet is the first message in the descriptor, matching its
      // first place in the GeneratedClrTypeInfo array.
      get { return global::UFramework.EnemySetReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EnemySet Clone() {
      return new EnemySet(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// String fields start as "" rather than null, and the setters keep them non-null, so the
    /// Length checks in WriteTo, CalculateSize and MergeFrom need no null test.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so clearing a text field means
        // assigning "".
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 3;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ArmyTypeId" field.</summary>
    public const int ArmyTypeIdFieldNumber = 4;
    /// <summary>
    /// Codec tag 34 is field 4 with wire type 2 (4 &lt;&lt; 3 | 2), so the list is written packed
    /// as one length-delimited block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_armyTypeId_codec
        = pb::FieldCodec.ForInt32(34);
    /// <summary>
    /// The field is readonly and has no setter, so callers change its contents through Add, Clear
    /// and the indexer but can never swap in another list.
    /// </summary>
    private readonly pbc::RepeatedField<int> armyTypeId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ArmyTypeId {
      get { return armyTypeId_; }
    }

    /// <summary>Field number for the "ArmyQuantity" field.</summary>
    public const int ArmyQuantityFieldNumber = 5;
    private static readonly pb::FieldCodec<int> _repeated_armyQuantity_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> armyQuantity_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ArmyQuantity {
      get { return armyQuantity_; }
    }

    /// <summary>Field number for the "HeroId" field.</summary>
    public const int HeroIdFieldNumber = 6;
    private static readonly pb::FieldCodec<int> _repeated_heroId_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> heroId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> HeroId {
      get { return heroId_; }
    }

    /// <summary>Field number for the "PositionX" field.</summary>
    public const int PositionXFieldNumber = 7;
    private static readonly pb::FieldCodec<int> _repeated_positionX_codec
        = pb::FieldCodec.ForInt32(58);
    private readonly pbc::RepeatedField<int> positionX_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> PositionX {
      get { return positionX_; }
    }

    /// <summary>Field number for the "PositionY" field.</summary>
    public const int PositionYFieldNumber = 8;
    private static readonly pb::FieldCodec<int> _repeated_positionY_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> positionY_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> PositionY {
      get { return positionY_; }
    }

    /// <summary>Field number for the "Model" field.</summary>
    public const int ModelFieldNumber = 9;
    private string model_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Model {
      get { return model_; }
      set {
        model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Level" field.</summary>
    public const int LevelFieldNumber = 10;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "DropId" field.</summary>
    public const int DropIdFieldNumber = 11;
    private int dropId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DropId {
      get { return dropId_; }
      set {
        dropId_ = value;
      }
    }

    /// <summary>Field number for the "DropShow" field.</summary>
    public const int DropShowFieldNumber = 12;
    private string dropShow_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DropShow {
      get { return dropShow_; }
      set {
        dropShow_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HeroStar" field.</summary>
    public const int HeroStarFieldNumber = 13;
    /// <summary>
    /// Tag 106 is field 13 with wire type 2 (13 &lt;&lt; 3 | 2); like the other list codecs, this
    /// writes HeroStar packed.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_heroStar_codec
        = pb::FieldCodec.ForInt32(106);
    private readonly pbc::RepeatedField<int> heroStar_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> HeroStar {
      get { return heroStar_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The cast turns null or any non-EnemySet object into null, and the typed Equals returns
      // false for null.
      return Equals(other as EnemySet);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EnemySet other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared by value in field-number order: ints and strings with ordinal ==, and
      // lists element by element, so the same values in a different order are not equal.
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Description != other.Description) return false;
      if(!armyTypeId_.Equals(other.armyTypeId_)) return false;
      if(!armyQuantity_.Equals(other.armyQuantity_)) return false;
      if(!heroId_.Equals(other.heroId_)) return false;
      if(!positionX_.Equals(other.positionX_)) return false;
      if(!positionY_.Equals(other.positionY_)) return false;
      if (Model != other.Model) return false;
      if (Level != other.Level) return false;
      if (DropId != other.DropId) return false;
      if (DropShow != other.DropShow) return false;
      if(!heroStar_.Equals(other.heroStar_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field's hash. Scalars at their default are skipped,
      // while list hashes are always mixed in, even when the lists are empty.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      hash ^= armyTypeId_.GetHashCode();
      hash ^= armyQuantity_.GetHashCode();
      hash ^= heroId_.GetHashCode();
      hash ^= positionX_.GetHashCode();
      hash ^= positionY_.GetHashCode();
      if (Model.Length != 0) hash ^= Model.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (DropId != 0) hash ^= DropId.GetHashCode();
      if (DropShow.Length != 0) hash ^= DropShow.GetHashCode();
      hash ^= heroStar_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a JSON rendering for logs and debugging; it is not meant as a storage format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Description);
      }
      // Each list writes itself through its codec, and an empty list writes nothing.
      armyTypeId_.WriteTo(output, _repeated_armyTypeId_codec);
      armyQuantity_.WriteTo(output, _repeated_armyQuantity_codec);
      heroId_.WriteTo(output, _repeated_heroId_codec);
      positionX_.WriteTo(output, _repeated_positionX_codec);
      positionY_.WriteTo(output, _repeated_positionY_codec);
      if (Model.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Model);
      }
      if (Level != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Level);
      }
      if (DropId != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(DropId);
      }
      if (DropShow.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(DropShow);
      }
      heroStar_.WriteTo(output, _repeated_heroStar_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      // Each list computes its own packed size, including tag and length prefix, and an empty list
      // adds 0.
      size += armyTypeId_.CalculateSize(_repeated_armyTypeId_codec);
      size += armyQuantity_.CalculateSize(_repeated_armyQuantity_codec);
      size += heroId_.CalculateSize(_repeated_heroId_codec);
      size += positionX_.CalculateSize(_repeated_positionX_codec);
      size += positionY_.CalculateSize(_repeated_positionY_codec);
      if (Model.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Model);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (DropId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DropId);
      }
      if (DropShow.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DropShow);
      }
      size += heroStar_.CalculateSize(_repeated_heroStar_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EnemySet other) {
      if (other == null) {
        return;
      }
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      armyTypeId_.Add(other.armyTypeId_);
      armyQuantity_.Add(other.armyQuantity_);
      heroId_.Add(other.heroId_);
      positionX_.Add(other.positionX_);
      positionY_.Add(other.positionY_);
      if (other.Model.Length != 0) {
        Model = other.Model;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.DropId != 0) {
        DropId = other.DropId;
      }
      if (other.DropShow.Length != 0) {
        DropShow = other.DropShow;
      }
      heroStar_.Add(other.heroStar_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags that match no known field have their data skipped and discarded, so they are lost
          // if this message is written out again.
          input.SkipLastField();
          break;
        // Tag 8 is field 1 (Id) read as a varint; each other scalar case likewise matches its
        // field number shifted left by 3, plus the wire type.
        case 8: {
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          Description = input.ReadString();
          break;
        }
        // Both encodings of field 4 are accepted: packed (34, wire type 2) and one varint per
        // entry (32 = 4 << 3 | 0). AddEntriesFrom appends in either case.
        case 34:
        case 32: {
          armyTypeId_.AddEntriesFrom(input, _repeated_armyTypeId_codec);
          break;
        }
        case 42:
        case 40: {
          armyQuantity_.AddEntriesFrom(input, _repeated_armyQuantity_codec);
          break;
        }
        case 50:
        case 48: {
          heroId_.AddEntriesFrom(input, _repeated_heroId_codec);
          break;
        }
        case 58:
        case 56: {
          positionX_.AddEntriesFrom(input, _repeated_positionX_codec);
          break;
        }
        case 66:
        case 64: {
          positionY_.AddEntriesFrom(input, _repeated_positionY_codec);
          break;
        }
        case 74: {
          Model = input.ReadString();
          break;
        }
        case 80: {
          Level = input.ReadInt32();
          break;
        }
        case 88: {
          DropId = input.ReadInt32();
          break;
        }
        case 98: {
          DropShow = input.ReadString();
          break;
        }
        // Tags 106 and 104 are HeroStar's packed and unpacked forms, handled the same way as the
        // other lists.
        case 106:
        case 104: {
          heroStar_.AddEntriesFrom(input, _repeated_heroStar_codec);
          break;
        }
      }
      }
    }

  }

}

#endregion Designer generated code

#pragma warning restore 1591, 0612, 3021
