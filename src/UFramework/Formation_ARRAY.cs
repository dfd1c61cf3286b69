/*
 * Wraps a repeated field of Formation messages as field 1 of one outer message. Parser supplies an
 * empty wrapper that MergeFrom(CodedInputStream) fills one length-delimited item at a time.
 * WriteTo and CalculateSize run the same list through the shared codec, so the two stay in step.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace UFramework {

  /// <summary>
  /// Formation数据列表封装
  /// </summary>
  public sealed class Formation_ARRAY : pb::IMessage<Formation_ARRAY> {
    private static readonly pb::MessageParser<Formation_ARRAY> _parser = new pb::MessageParser<Formation_ARRAY>(() => new Formation_ARRAY());
    /// <summary>
    /// The list is created with the wrapper and is never null; the copy constructor replaces it,
    /// which readonly allows inside a constructor.
    /// </summary>
    private readonly pbc::RepeatedField<global::UFramework.Formation> items_ = new pbc::RepeatedField<global::UFramework.Formation>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Formation_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Formation_ARRAY(Formation_ARRAY other) : this() {
      // Gives the copy a list of its own via Clone, so later adds or removes on either wrapper
      // leave the other untouched.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Formation_ARRAY> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects this wrapper among the messages of the Formation file descriptor.
      get { return global::UFramework.FormationReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Formation_ARRAY Clone() {
      return new Formation_ARRAY(this);
    }

    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, (1 &lt;&lt; 3) | 2. Each Formation is written with its
    /// own length prefix and read back through Formation.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.Formation> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.Formation.Parser);

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.Formation> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Formation_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Formation_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash is seeded with 1 and XORed with the list hash, so equal lists give equal hashes,
      // matching Equals.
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
    public void MergeFrom(Formation_ARRAY other) {
      // A null source leaves the wrapper unchanged.
      if (other == null) {
        return;
      }
      // Existing items stay first and the other wrapper's items follow; duplicates are kept.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Each tag-10 entry adds to
      // Items and every other tag is skipped.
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

}
