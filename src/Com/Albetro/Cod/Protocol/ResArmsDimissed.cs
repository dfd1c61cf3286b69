/*
 * Message that holds a single optional ProtoArmsInfo at field 1, laid out like ReqArmsDimissed but
 * tied to its own descriptor. Because both use the same tag and field type, bytes written by one
 * can be read by the other's Parser. Null marks the field absent for writing, sizing and hashing,
 * and both MergeFrom overloads merge into any ProtoArmsInfo already held instead of swapping it
 * out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ResArmsDimissed : pb::IMessage<ResArmsDimissed> {
    private static readonly pb::MessageParser<ResArmsDimissed> _parser = new pb::MessageParser<ResArmsDimissed>(() => new ResArmsDimissed());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ResArmsDimissed> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Fetched by position from CommandsReflection's message list; the index has to match this
      // message's place in it.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[39]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResArmsDimissed() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResArmsDimissed(ResArmsDimissed other) : this() {
      // The copy receives the result of ArmsInfo.Clone instead of the same reference; a null field
      // stays null.
      ArmsInfo = other.armsInfo_ != null ? other.ArmsInfo.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ResArmsDimissed Clone() {
      return new ResArmsDimissed(this);
    }

    /// <summary>Field number for the "armsInfo" field.</summary>
    public const int ArmsInfoFieldNumber = 1;
    /// <summary>
    /// A null value here means the field is not present on the wire.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.ProtoArmsInfo armsInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::Com.Albetro.Cod.Protocol.ProtoArmsInfo ArmsInfo {
      get { return armsInfo_; }
      set {
        armsInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The cast gives null for other types, so Equals returns false for them.
      return Equals(other as ResArmsDimissed);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ResArmsDimissed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Two null fields count as equal; otherwise ProtoArmsInfo's own Equals decides.
      if (!object.Equals(ArmsInfo, other.ArmsInfo)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Messages without ArmsInfo all hash to 1, consistent with Equals seeing them as equal.
      if (armsInfo_ != null) hash ^= ArmsInfo.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (armsInfo_ != null) {
        // Tag 10 encodes field 1 with wire type 2 (length-delimited); WriteMessage follows it with
        // the nested length and bytes.
        output.WriteRawTag(10);
        output.WriteMessage(ArmsInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (armsInfo_ != null) {
        // One byte for the tag plus ComputeMessageSize, which includes the length prefix; this
        // must match what WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmsInfo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ResArmsDimissed other) {
      if (other == null) {
        return;
      }
      if (other.armsInfo_ != null) {
        // An empty ProtoArmsInfo is created only when none is held, and the other's fields are
        // then merged into it rather than replacing it.
        if (armsInfo_ == null) {
          armsInfo_ = new global::Com.Albetro.Cod.Protocol.ProtoArmsInfo();
        }
        ArmsInfo.MergeFrom(other.ArmsInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and their values discarded instead of failing the parse.
            input.SkipLastField();
            break;
          case 10: {
            // Each repeat of tag 10 merges into the same instance, so a field split over several
            // occurrences is combined.
            if (armsInfo_ == null) {
              armsInfo_ = new global::Com.Albetro.Cod.Protocol.ProtoArmsInfo();
            }
            input.ReadMessage(armsInfo_);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
