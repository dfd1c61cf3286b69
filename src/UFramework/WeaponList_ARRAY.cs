/*
 * A Protocol Buffers message whose only field, number 1, is a repeated list of WeaponList
 * messages. Bytes are parsed through Parser or MergeFrom(CodedInputStream) and written back with
 * WriteTo. CalculateSize gives the exact byte count that WriteTo produces. Equality and hashing
 * depend only on the list contents. Its descriptor is message type index 1 of the WeaponList file
 * descriptor.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace UFramework {
    /// <summary>
    /// 装备列表
    /// </summary>
    public sealed class WeaponList_ARRAY : pb::IMessage<WeaponList_ARRAY> {
        /// <summary>Field number for the "items" field.</summary>
        public const int ItemsFieldNumber = 1;

        private static readonly pb::MessageParser<WeaponList_ARRAY> _parser = new pb::MessageParser<WeaponList_ARRAY>(() => new WeaponList_ARRAY());
        /// <summary>
        /// Tag 10 is field number 1 shifted left by three bits, plus wire type 2
        /// (length-delimited): 8 + 2 = 10.
        /// </summary>
        private static readonly pb::FieldCodec<global::UFramework.WeaponList> _repeated_items_codec
            = pb::FieldCodec.ForMessage(10, global::UFramework.WeaponList.Parser);
        /// <summary>
        /// Readonly, and Items returns this same list, so callers change the contents in place
        /// rather than replacing the list.
        /// </summary>
        private readonly pbc::RepeatedField<global::UFramework.WeaponList> items_ = new pbc::RepeatedField<global::UFramework.WeaponList>();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WeaponList_ARRAY() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WeaponList_ARRAY(WeaponList_ARRAY other) : this() {
            // RepeatedField.Clone also clones each message element, so the copy does not share
            // elements with the source.
            items_ = other.items_.Clone();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<WeaponList_ARRAY> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            get { return global::UFramework.WeaponListReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WeaponList_ARRAY Clone() {
            return new WeaponList_ARRAY(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::UFramework.WeaponList> Items {
            get { return items_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as WeaponList_ARRAY);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(WeaponList_ARRAY other) {
            // Null compares unequal and the same instance compares equal. Otherwise the two lists
            // are compared by count and then element by element.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!items_.Equals(other.items_)) return false;
            return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Equal lists give equal hashes, which keeps the hash consistent with Equals.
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
            // Each element is written as tag 10, a length prefix and its body. An empty list
            // writes nothing.
            items_.WriteTo(output, _repeated_items_codec);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            // Sums the tag, length prefix and body size of every element, so an empty list gives
            // 0.
            size += items_.CalculateSize(_repeated_items_codec);
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(WeaponList_ARRAY other) {
            // A null source is ignored. Otherwise its elements are appended after the existing
            // ones, and nothing is replaced.
            if (other == null) {
                return;
            }
            items_.Add(other.items_);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of the input, which ends the loop. Any unknown tag is
            // skipped instead of failing the parse.
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 10: {
                        // Parses one WeaponList each time tag 10 appears and appends it, so items
                        // spread across the input are all collected in order.
                        items_.AddEntriesFrom(input, _repeated_items_codec);
                        break;
                    }
                }
            }
        }
    }
}
