/*
 * Defines a protobuf message with two int32 scalars, Id and Count, and nine repeated float lists,
 * Num1 to Num9, as fields 1 to 11. Parser builds empty instances that MergeFrom(CodedInputStream)
 * fills tag by tag. WriteTo and CalculateSize must agree byte for byte: both skip zero scalars and
 * hand each list to its static codec. The copy constructor, Equals and GetHashCode walk the same
 * eleven fields, so a new field has to be added to all of them and to both MergeFrom overloads.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace UFramework {

  /// <summary>
  /// FormationList数据
  /// </summary>
  public sealed class FormationList : pb::IMessage<FormationList> {
    /// <summary>
    /// This static parser is shared by all callers, and its factory supplies a new empty
    /// FormationList for each message parsed, including every item decoded through
    /// FormationList_ARRAY.
    /// </summary>
    private static readonly pb::MessageParser<FormationList> _parser = new pb::MessageParser<FormationList>(() => new FormationList());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList() {
    }

    /// <summary>
    /// Copies the two scalars by value and gives each of the nine lists its own clone, so editing
    /// Num1 on the copy leaves the source's Num1 unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList(FormationList other) : this() {
      id_ = other.id_;
      count_ = other.count_;
      num1_ = other.num1_.Clone();
      num2_ = other.num2_.Clone();
      num3_ = other.num3_.Clone();
      num4_ = other.num4_.Clone();
      num5_ = other.num5_.Clone();
      num6_ = other.num6_.Clone();
      num7_ = other.num7_.Clone();
      num8_ = other.num8_.Clone();
      num9_ = other.num9_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FormationList> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects this message among those of the FormationList file descriptor;
      // FormationList_ARRAY reads index 1 of the same descriptor.
      get { return global::UFramework.FormationListReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList Clone() {
      return new FormationList(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// This is a proto3 scalar: 0 is both the default and the value WriteTo leaves off the wire, so
    /// a stored 0 and an absent field read back alike.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "Count" field.</summary>
    public const int CountFieldNumber = 2;
    private int count_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Count {
      get { return count_; }
      set {
        count_ = value;
      }
    }

    /// <summary>Field number for the "Num1" field.</summary>
    public const int Num1FieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2, (3 &lt;&lt; 3) | 2, so Num1 goes out as one packed,
    /// length-delimited run of 4-byte floats. Every list codec follows the same rule; for example
    /// Num9 gets (11 &lt;&lt; 3) | 2 = 90.
    /// </summary>
    private static readonly pb::FieldCodec<float> _repeated_num1_codec
        = pb::FieldCodec.ForFloat(26);
    /// <summary>
    /// The list is readonly and created with the message, so Num1 is never null, and callers change
    /// it through the returned list because the property has no setter.
    /// </summary>
    private readonly pbc::RepeatedField<float> num1_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num1 {
      get { return num1_; }
    }

    /// <summary>Field number for the "Num2" field.</summary>
    public const int Num2FieldNumber = 4;
    private static readonly pb::FieldCodec<float> _repeated_num2_codec
        = pb::FieldCodec.ForFloat(34);
    private readonly pbc::RepeatedField<float> num2_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num2 {
      get { return num2_; }
    }

    /// <summary>Field number for the "Num3" field.</summary>
    public const int Num3FieldNumber = 5;
    private static readonly pb::FieldCodec<float> _repeated_num3_codec
        = pb::FieldCodec.ForFloat(42);
    private readonly pbc::RepeatedField<float> num3_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num3 {
      get { return num3_; }
    }

    /// <summary>Field number for the "Num4" field.</summary>
    public const int Num4FieldNumber = 6;
    private static readonly pb::FieldCodec<float> _repeated_num4_codec
        = pb::FieldCodec.ForFloat(50);
    private readonly pbc::RepeatedField<float> num4_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num4 {
      get { return num4_; }
    }

    /// <summary>Field number for the "Num5" field.</summary>
    public const int Num5FieldNumber = 7;
    private static readonly pb::FieldCodec<float> _repeated_num5_codec
        = pb::FieldCodec.ForFloat(58);
    private readonly pbc::RepeatedField<float> num5_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num5 {
      get { return num5_; }
    }

    /// <summary>Field number for the "Num6" field.</summary>
    public const int Num6FieldNumber = 8;
    private static readonly pb::FieldCodec<float> _repeated_num6_codec
        = pb::FieldCodec.ForFloat(66);
    private readonly pbc::RepeatedField<float> num6_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num6 {
      get { return num6_; }
    }

    /// <summary>Field number for the "Num7" field.</summary>
    public const int Num7FieldNumber = 9;
    private static readonly pb::FieldCodec<float> _repeated_num7_codec
        = pb::FieldCodec.ForFloat(74);
    private readonly pbc::RepeatedField<float> num7_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num7 {
      get { return num7_; }
    }

    /// <summary>Field number for the "Num8" field.</summary>
    public const int Num8FieldNumber = 10;
    private static readonly pb::FieldCodec<float> _repeated_num8_codec
        = pb::FieldCodec.ForFloat(82);
    private readonly pbc::RepeatedField<float> num8_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num8 {
      get { return num8_; }
    }

    /// <summary>Field number for the "Num9" field.</summary>
    public const int Num9FieldNumber = 11;
    private static readonly pb::FieldCodec<float> _repeated_num9_codec
        = pb::FieldCodec.ForFloat(90);
    private readonly pbc::RepeatedField<float> num9_ = new pbc::RepeatedField<float>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<float> Num9 {
      get { return num9_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-FormationList argument becomes null through as, which the typed Equals treats as not
      // equal.
      return Equals(other as FormationList);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FormationList other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields compare in declaration order and the check stops at the first difference; the lists
      // compare element by element through RepeatedField.Equals.
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      if(!num1_.Equals(other.num1_)) return false;
      if(!num2_.Equals(other.num2_)) return false;
      if(!num3_.Equals(other.num3_)) return false;
      if(!num4_.Equals(other.num4_)) return false;
      if(!num5_.Equals(other.num5_)) return false;
      if(!num6_.Equals(other.num6_)) return false;
      if(!num7_.Equals(other.num7_)) return false;
      if(!num8_.Equals(other.num8_)) return false;
      if(!num9_.Equals(other.num9_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash is an XOR of field hashes seeded with 1. Zero scalars are left out, so a zero Id
      // hashes the same as an unset one, matching Equals, where both read as 0.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      hash ^= num1_.GetHashCode();
      hash ^= num2_.GetHashCode();
      hash ^= num3_.GetHashCode();
      hash ^= num4_.GetHashCode();
      hash ^= num5_.GetHashCode();
      hash ^= num6_.GetHashCode();
      hash ^= num7_.GetHashCode();
      hash ^= num8_.GetHashCode();
      hash ^= num9_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 as a varint, (1 << 3) | 0, and Count below uses 16, (2 << 3) | 0. A zero
      // value writes nothing.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      // An empty list writes no bytes, so a message with every field at its default serializes to
      // zero bytes.
      num1_.WriteTo(output, _repeated_num1_codec);
      num2_.WriteTo(output, _repeated_num2_codec);
      num3_.WriteTo(output, _repeated_num3_codec);
      num4_.WriteTo(output, _repeated_num4_codec);
      num5_.WriteTo(output, _repeated_num5_codec);
      num6_.WriteTo(output, _repeated_num6_codec);
      num7_.WriteTo(output, _repeated_num7_codec);
      num8_.WriteTo(output, _repeated_num8_codec);
      num9_.WriteTo(output, _repeated_num9_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // One byte covers the tag, since 8 and 16 each fit in one varint byte. For example, Id =
        // 300 needs 2 varint bytes, giving 3 in total, and any negative Id takes 10 bytes as a
        // sign-extended varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      size += num1_.CalculateSize(_repeated_num1_codec);
      size += num2_.CalculateSize(_repeated_num2_codec);
      size += num3_.CalculateSize(_repeated_num3_codec);
      size += num4_.CalculateSize(_repeated_num4_codec);
      size += num5_.CalculateSize(_repeated_num5_codec);
      size += num6_.CalculateSize(_repeated_num6_codec);
      size += num7_.CalculateSize(_repeated_num7_codec);
      size += num8_.CalculateSize(_repeated_num8_codec);
      size += num9_.CalculateSize(_repeated_num9_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FormationList other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source value is nonzero, so merging can replace Id but
      // can never reset it to 0.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      // Lists are appended, not replaced: merging a source with Num1 {2} into one with Num1 {1}
      // leaves {1, 2}.
      num1_.Add(other.num1_);
      num2_.Add(other.num2_);
      num3_.Add(other.num3_);
      num4_.Add(other.num4_);
      num5_.Add(other.num5_);
      num6_.Add(other.num6_);
      num7_.Add(other.num7_);
      num8_.Add(other.num8_);
      num9_.Add(other.num9_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Fields may arrive in any
      // order, and a later scalar overwrites an earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags for unknown field numbers are skipped, so data carrying extra fields still
            // parses, but those fields are dropped.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            Count = input.ReadInt32();
            break;
          }
          // Both encodings of field 3 are accepted: 26 is the packed form (wire type 2) and 29 is
          // one unpacked float (wire type 5, (3 << 3) | 5). The same pairing holds for each list,
          // down to 90 and 93.
          case 26:
          case 29: {
            num1_.AddEntriesFrom(input, _repeated_num1_codec);
            break;
          }
          case 34:
          case 37: {
            num2_.AddEntriesFrom(input, _repeated_num2_codec);
            break;
          }
          case 42:
          case 45: {
            num3_.AddEntriesFrom(input, _repeated_num3_codec);
            break;
          }
          case 50:
          case 53: {
            num4_.AddEntriesFrom(input, _repeated_num4_codec);
            break;
          }
          case 58:
          case 61: {
            num5_.AddEntriesFrom(input, _repeated_num5_codec);
            break;
          }
          case 66:
          case 69: {
            num6_.AddEntriesFrom(input, _repeated_num6_codec);
            break;
          }
          case 74:
          case 77: {
            num7_.AddEntriesFrom(input, _repeated_num7_codec);
            break;
          }
          case 82:
          case 85: {
            num8_.AddEntriesFrom(input, _repeated_num8_codec);
            break;
          }
          case 90:
          case 93: {
            num9_.AddEntriesFrom(input, _repeated_num9_codec);
            break;
          }
        }
      }
    }

  }

}
