/*
 * Message that carries one optional ProtoArmsInfo as protobuf field 1, encoded with
 * Google.Protobuf. WriteTo and CalculateSize both skip the field when it is null, so the two must
 * stay in step. Both MergeFrom overloads fill the field in place, reusing any ProtoArmsInfo
 * already held rather than replacing it. Parser builds an empty instance through its factory and
 * then feeds it the input.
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
  public sealed class ReqArmsDimissed : pb::IMessage<ReqArmsDimissed> {
    /// <summary>
    /// Shared by every parse; the factory lambda gives each parse a fresh, empty message to merge
    /// into.
    /// </summary>
    private static readonly pb::MessageParser<ReqArmsDimissed> _parser = new pb::MessageParser<ReqArmsDimissed>(() => new ReqArmsDimissed());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ReqArmsDimissed> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is fetched by position in CommandsReflection's message list, so this index
      // has to match where this message sits in that list.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[38]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqArmsDimissed() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqArmsDimissed(ReqArmsDimissed other) : this() {
      // ArmsInfo is passed through its own Clone rather than assigned by reference; a null source
      // field stays null.
      ArmsInfo = other.armsInfo_ != null ? other.ArmsInfo.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ReqArmsDimissed Clone() {
      return new ReqArmsDimissed(this);
    }

    /// <summary>Field number for the "armsInfo" field.</summary>
    public const int ArmsInfoFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: it is then neither written nor counted in the size, and it
    /// adds nothing to the hash.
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
      // The as-cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as ReqArmsDimissed);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ReqArmsDimissed other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to ProtoArmsInfo's Equals.
      if (!object.Equals(ArmsInfo, other.ArmsInfo)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Starting at 1 and mixing in only a present field keeps every message without ArmsInfo at
      // hash 1, which matches Equals treating such messages as equal.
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
        // Tag 10 is (field 1 << 3) | wire type 2, a length-delimited field; WriteMessage then
        // writes the nested message's length followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(ArmsInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (armsInfo_ != null) {
        // The 1 is the one-byte tag; ComputeMessageSize adds the length prefix plus the nested
        // size, so this sum must mirror WriteTo exactly.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ArmsInfo);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ReqArmsDimissed other) {
      if (other == null) {
        return;
      }
      if (other.armsInfo_ != null) {
        // Merging combines into the existing ArmsInfo field by field instead of overwriting it,
        // and creates an empty one first only when none is held.
        if (armsInfo_ == null) {
          armsInfo_ = new global::Com.Albetro.Cod.Protocol.ProtoArmsInfo();
        }
        ArmsInfo.MergeFrom(other.ArmsInfo);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags for unknown fields are skipped and discarded, so input carrying extra fields
            // still parses.
            input.SkipLastField();
            break;
          case 10: {
            // If tag 10 appears more than once, each occurrence is merged into the same ArmsInfo
            // instance rather than replacing it.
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
