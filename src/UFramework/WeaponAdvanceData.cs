/*
 * Defines two protobuf message types. WeaponAdvanceData holds three int scalars and three repeated
 * int lists, and WeaponAdvanceData_ARRAY holds a list of WeaponAdvanceData. Each type writes
 * itself with WriteTo and sizes itself with CalculateSize, and both methods use the same
 * skip-on-zero rules. Each reads with MergeFrom(CodedInputStream), which the static Parser calls
 * on a fresh empty instance. The array type hands each item's encoding to WeaponAdvanceData
 * through a message codec built from WeaponAdvanceData.Parser. Descriptors come from
 * WeaponAdvanceDataReflection, at index 0 for the element type and index 1 for the array type.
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
  /// Scalars equal to zero are treated as absent: they are neither written, hashed nor merged. A
  /// reader therefore cannot tell an explicit zero from a missing field.
  /// </summary>
  public sealed class WeaponAdvanceData : pb::IMessage<WeaponAdvanceData> {
    /// <summary>
    /// Shared by every caller; its factory only builds an empty instance, and parsing then fills it
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<WeaponAdvanceData> _parser = new pb::MessageParser<WeaponAdvanceData>(() => new WeaponAdvanceData());

    /// <summary>
    /// Field numbers fix the wire tags as (number &lt;&lt; 3) | wire type, so field 1 as a varint
    /// is tag 8. Changing a number breaks compatibility with data already written.
    /// </summary>
    public const int IdFieldNumber = 1;
    private int id_;

    public const int UpLvFieldNumber = 2;
    private int upLv_;

    public const int TypeIdFieldNumber = 3;
    private int typeId_;

    public const int ResourceFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so WriteTo emits the whole list as one packed,
    /// length-prefixed block.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_resource_codec
        = pb::FieldCodec.ForInt32(34);
    /// <summary>
    /// Readonly with no property setter; callers change the contents of the list in place rather
    /// than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> resource_ = new pbc::RepeatedField<int>();

    public const int PositionFieldNumber = 5;
    private static readonly pb::FieldCodec<int> _repeated_position_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> position_ = new pbc::RepeatedField<int>();

    public const int WeightsFieldNumber = 6;
    private static readonly pb::FieldCodec<int> _repeated_weights_codec
        = pb::FieldCodec.ForInt32(50);
    private readonly pbc::RepeatedField<int> weights_ = new pbc::RepeatedField<int>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData() {
    }

    /// <summary>
    /// The lists are cloned into new RepeatedField objects, so adding to or removing from the
    /// copy's lists leaves the source's lists untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData(WeaponAdvanceData other) : this() {
      id_ = other.id_;
      upLv_ = other.upLv_;
      typeId_ = other.typeId_;
      resource_ = other.resource_.Clone();
      position_ = other.position_.Clone();
      weights_ = other.weights_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<WeaponAdvanceData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must match the position of this message in the reflection class's message table.
      get { return global::UFramework.WeaponAdvanceDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData Clone() {
      return new WeaponAdvanceData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int UpLv {
      get { return upLv_; }
      set {
        upLv_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeId {
      get { return typeId_; }
      set {
        typeId_ = value;
      }
    }

    /// <summary>
    /// Exposed without a setter; to replace the contents, clear the list and add values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Resource {
      get { return resource_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Position {
      get { return position_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Weights {
      get { return weights_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-WeaponAdvanceData argument becomes null through the as cast, so the typed overload
      // returns false.
      return Equals(other as WeaponAdvanceData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(WeaponAdvanceData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (UpLv != other.UpLv) return false;
      if (TypeId != other.TypeId) return false;
      // RepeatedField equality compares count and elements in order, so [1,2] and [2,1] are
      // unequal.
      if(!resource_.Equals(other.resource_)) return false;
      if(!position_.Equals(other.position_)) return false;
      if(!weights_.Equals(other.weights_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs each non-zero scalar into a seed of 1, then XORs in the list hashes. Int hashes are
      // the values themselves, so Id = 5 with UpLv and TypeId at 0 contributes 1 ^ 5 = 4 before
      // the lists.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (UpLv != 0) hash ^= UpLv.GetHashCode();
      if (TypeId != 0) hash ^= TypeId.GetHashCode();
      hash ^= resource_.GetHashCode();
      hash ^= position_.GetHashCode();
      hash ^= weights_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tags 8, 16 and 24 are fields 1 to 3 as varints; zero values are skipped to match
      // CalculateSize.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (UpLv != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(UpLv);
      }
      if (TypeId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TypeId);
      }
      // An empty list writes nothing; a non-empty one writes tag, byte length, then the packed
      // varints.
      resource_.WriteTo(output, _repeated_resource_codec);
      position_.WriteTo(output, _repeated_position_codec);
      weights_.WriteTo(output, _repeated_weights_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each non-zero scalar costs one tag byte plus its varint length, for example Id = 300 gives
      // 1 + 2 = 3 bytes. A negative int32 takes 10 varint bytes.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (UpLv != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(UpLv);
      }
      if (TypeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeId);
      }
      size += resource_.CalculateSize(_repeated_resource_codec);
      size += position_.CalculateSize(_repeated_position_codec);
      size += weights_.CalculateSize(_repeated_weights_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(WeaponAdvanceData other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-zero source scalars overwrite, so merging a message whose Id is 0 keeps the
      // current Id.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.UpLv != 0) {
        UpLv = other.UpLv;
      }
      if (other.TypeId != 0) {
        TypeId = other.TypeId;
      }
      // Lists are appended, not replaced: Resource [1,2] merged with [3] becomes [1,2,3].
      resource_.Add(other.resource_);
      position_.Add(other.position_);
      weights_.Add(other.weights_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A repeated scalar tag
      // overwrites the earlier value, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and dropped, so input carrying extra fields still parses.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            UpLv = input.ReadInt32();
            break;
          }
          case 24: {
            TypeId = input.ReadInt32();
            break;
          }
          // 34 is the packed form (wire type 2) and 32 is a single unpacked varint (wire type 0);
          // both are accepted for field 4. Fields 5 and 6 follow the same pairing.
          case 34:
          case 32: {
            resource_.AddEntriesFrom(input, _repeated_resource_codec);
            break;
          }
          case 42:
          case 40: {
            position_.AddEntriesFrom(input, _repeated_position_codec);
            break;
          }
          case 50:
          case 48: {
            weights_.AddEntriesFrom(input, _repeated_weights_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Wraps a list of WeaponAdvanceData as repeated field 1 so a whole table can be encoded and
  /// parsed as one message.
  /// </summary>
  public sealed class WeaponAdvanceData_ARRAY : pb::IMessage<WeaponAdvanceData_ARRAY> {
    private static readonly pb::MessageParser<WeaponAdvanceData_ARRAY> _parser = new pb::MessageParser<WeaponAdvanceData_ARRAY>(() => new WeaponAdvanceData_ARRAY());

    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2; each item is written as its own length-prefixed nested
    /// message and parsed back with WeaponAdvanceData.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.WeaponAdvanceData> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.WeaponAdvanceData.Parser);
    private readonly pbc::RepeatedField<global::UFramework.WeaponAdvanceData> items_ = new pbc::RepeatedField<global::UFramework.WeaponAdvanceData>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData_ARRAY(WeaponAdvanceData_ARRAY other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<WeaponAdvanceData_ARRAY> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 ties this type to the second entry of the reflection message table.
      get { return global::UFramework.WeaponAdvanceDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponAdvanceData_ARRAY Clone() {
      return new WeaponAdvanceData_ARRAY(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.WeaponAdvanceData> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as WeaponAdvanceData_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(WeaponAdvanceData_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Items are compared pairwise in order through WeaponAdvanceData.Equals.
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
      // Each item is written separately with tag 10 followed by its size and its encoded fields;
      // an empty list writes nothing.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Sums, for each item, one tag byte, the length prefix and the item's own CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(WeaponAdvanceData_ARRAY other) {
      if (other == null) {
        return;
      }
      // Appends the other list's items after the current ones.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Each tag-10 occurrence parses one more item and adds it, so items keep their input
          // order.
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
