/*
 * Holds seven integer fields and moves them to and from the protobuf binary wire format. WriteTo
 * and CalculateSize both skip any field equal to zero, so a reader cannot tell a zero from an
 * absent field. The size must also come from the same unchanged instance that is then written.
 * Parser builds an empty instance and fills it through MergeFrom(CodedInputStream), while
 * MergeFrom(NotifySpeedQueue) overlays only the non-zero fields of another instance. Equals and
 * GetHashCode cover all seven fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  /// <summary>
  /// ** 加速队列
  /// </summary>
  public sealed class NotifySpeedQueue : pb::IMessage<NotifySpeedQueue> {
    /// <summary>
    /// Shared by all parsing of this type; the factory supplies a fresh instance with every field
    /// at zero for the parser to merge input into.
    /// </summary>
    private static readonly pb::MessageParser<NotifySpeedQueue> _parser = new pb::MessageParser<NotifySpeedQueue>(() => new NotifySpeedQueue());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NotifySpeedQueue> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema by its position in the message list of
      // CommandsReflection.Descriptor, so the index must match this type's place in that file
      // descriptor.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[71]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NotifySpeedQueue() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NotifySpeedQueue(NotifySpeedQueue other) : this() {
      // Every field is a value type, so plain assignment gives a fully independent copy; any new
      // field must also be copied here or Clone will drop it.
      queueId_ = other.queueId_;
      queueType_ = other.queueType_;
      itemId_ = other.itemId_;
      isUseCurrency_ = other.isUseCurrency_;
      resType_ = other.resType_;
      num_ = other.num_;
      isFree_ = other.isFree_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NotifySpeedQueue Clone() {
      return new NotifySpeedQueue(this);
    }

    /// <summary>Field number for the "queueId" field.</summary>
    public const int QueueIdFieldNumber = 1;
    private long queueId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long QueueId {
      get { return queueId_; }
      set {
        queueId_ = value;
      }
    }

    /// <summary>Field number for the "queueType" field.</summary>
    public const int QueueTypeFieldNumber = 2;
    private int queueType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int QueueType {
      get { return queueType_; }
      set {
        queueType_ = value;
      }
    }

    /// <summary>Field number for the "itemId" field.</summary>
    public const int ItemIdFieldNumber = 3;
    private long itemId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long ItemId {
      get { return itemId_; }
      set {
        itemId_ = value;
      }
    }

    /// <summary>Field number for the "isUseCurrency" field.</summary>
    public const int IsUseCurrencyFieldNumber = 4;
    private int isUseCurrency_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IsUseCurrency {
      get { return isUseCurrency_; }
      set {
        isUseCurrency_ = value;
      }
    }

    /// <summary>Field number for the "resType" field.</summary>
    public const int ResTypeFieldNumber = 5;
    private int resType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResType {
      get { return resType_; }
      set {
        resType_ = value;
      }
    }

    /// <summary>Field number for the "num" field.</summary>
    public const int NumFieldNumber = 6;
    private int num_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Num {
      get { return num_; }
      set {
        num_ = value;
      }
    }

    /// <summary>Field number for the "isFree" field.</summary>
    public const int IsFreeFieldNumber = 7;
    private int isFree_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int IsFree {
      get { return isFree_; }
      set {
        isFree_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as NotifySpeedQueue);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NotifySpeedQueue other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared directly, so two instances are equal exactly when all seven values
      // match, whether or not they were ever set.
      if (QueueId != other.QueueId) return false;
      if (QueueType != other.QueueType) return false;
      if (ItemId != other.ItemId) return false;
      if (IsUseCurrency != other.IsUseCurrency) return false;
      if (ResType != other.ResType) return false;
      if (Num != other.Num) return false;
      if (IsFree != other.IsFree) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Zero fields are skipped, matching WriteTo, and the rest are XORed onto 1; because XOR
      // ignores order, values swapped between two fields of the same type give the same hash,
      // which Equals then separates.
      int hash = 1;
      if (QueueId != 0L) hash ^= QueueId.GetHashCode();
      if (QueueType != 0) hash ^= QueueType.GetHashCode();
      if (ItemId != 0L) hash ^= ItemId.GetHashCode();
      if (IsUseCurrency != 0) hash ^= IsUseCurrency.GetHashCode();
      if (ResType != 0) hash ^= ResType.GetHashCode();
      if (Num != 0) hash ^= Num.GetHashCode();
      if (IsFree != 0) hash ^= IsFree.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in field-number order and only when non-zero, so an all-zero message writes
      // no bytes at all.
      if (QueueId != 0L) {
        // Each tag is the field number shifted left three bits with wire type 0 (varint) in the
        // low bits: field 1 gives 1 << 3 = 8, field 7 gives 7 << 3 = 56, each fitting in one byte.
        output.WriteRawTag(8);
        output.WriteInt64(QueueId);
      }
      if (QueueType != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(QueueType);
      }
      if (ItemId != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(ItemId);
      }
      if (IsUseCurrency != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(IsUseCurrency);
      }
      if (ResType != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ResType);
      }
      if (Num != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Num);
      }
      if (IsFree != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(IsFree);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field by field, since this count is used to size buffers before
      // writing.
      int size = 0;
      if (QueueId != 0L) {
        // One tag byte plus the varint length: a QueueId of 300 needs two varint bytes, so it adds
        // 3; a negative int32 such as a Num of -1 is sign-extended to ten bytes and adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(QueueId);
      }
      if (QueueType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(QueueType);
      }
      if (ItemId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ItemId);
      }
      if (IsUseCurrency != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsUseCurrency);
      }
      if (ResType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResType);
      }
      if (Num != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Num);
      }
      if (IsFree != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsFree);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NotifySpeedQueue other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so merging cannot clear a field back to zero; assign the
      // property directly for that.
      if (other.QueueId != 0L) {
        QueueId = other.QueueId;
      }
      if (other.QueueType != 0) {
        QueueType = other.QueueType;
      }
      if (other.ItemId != 0L) {
        ItemId = other.ItemId;
      }
      if (other.IsUseCurrency != 0) {
        IsUseCurrency = other.IsUseCurrency;
      }
      if (other.ResType != 0) {
        ResType = other.ResType;
      }
      if (other.Num != 0) {
        Num = other.Num;
      }
      if (other.IsFree != 0) {
        IsFree = other.IsFree;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a repeated tag simply
      // overwrites the earlier value, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown fields, and known field numbers sent with another wire type (which gives a
          // different tag), are skipped and not kept, so they are lost if this message is written
          // out again.
          default:
            input.SkipLastField();
            break;
          case 8: {
            QueueId = input.ReadInt64();
            break;
          }
          case 16: {
            QueueType = input.ReadInt32();
            break;
          }
          case 24: {
            ItemId = input.ReadInt64();
            break;
          }
          case 32: {
            IsUseCurrency = input.ReadInt32();
            break;
          }
          case 40: {
            ResType = input.ReadInt32();
            break;
          }
          case 48: {
            Num = input.ReadInt32();
            break;
          }
          case 56: {
            IsFree = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
