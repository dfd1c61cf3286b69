/*
 * Wraps a list of FormationList messages as field 1 of one outer message. Parser creates an empty
 * wrapper, and MergeFrom(CodedInputStream) appends one item per length-delimited tag-10 entry.
 * WriteTo and CalculateSize walk the same list through one shared codec, so the size they report
 * and the bytes they write match.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace UFramework {

  /// <summary>
  /// FormationList数据列表封装
  /// </summary>
  public sealed class FormationList_ARRAY : pb::IMessage<FormationList_ARRAY> {
    private static readonly pb::MessageParser<FormationList_ARRAY> _parser = new pb::MessageParser<FormationList_ARRAY>(() => new FormationList_ARRAY());
    /// <summary>
    /// The list is created up front, so Items is never null; the copy constructor can still assign
    /// it, since readonly fields are writable inside constructors.
    /// </summary>
    private readonly pbc::RepeatedField<global::UFramework.FormationList> items_ = new pbc::RepeatedField<global::UFramework.FormationList>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList_ARRAY(FormationList_ARRAY other) : this() {
      // The copy takes its own list from Clone, so adding or removing items on one wrapper does
      // not change the other's list.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FormationList_ARRAY> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks this wrapper in the FormationList file descriptor, right after FormationList
      // itself at index 0.
      get { return global::UFramework.FormationListReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FormationList_ARRAY Clone() {
      return new FormationList_ARRAY(this);
    }

    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2. Each item goes out as its own
    /// length-prefixed FormationList and is decoded with FormationList.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.FormationList> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.FormationList.Parser);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.FormationList> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FormationList_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FormationList_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The two wrappers are equal only when both lists hold the same number of items and each
      // pair is equal under FormationList.Equals.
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
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FormationList_ARRAY other) {
      if (other == null) {
        return;
      }
      // Appends the other wrapper's items after the existing ones; nothing is replaced or
      // deduplicated.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 is skipped, so only Items survives parsing.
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

}
