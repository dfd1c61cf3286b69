/*
 * Holds the schema for BuildingLimit and implements that message. A static reflection holder
 * builds the file descriptor from embedded descriptor bytes. BuildingLimit carries two integer
 * scalars and one integer list, and it reads, writes and sizes its encoding with the same tags,
 * omitting zero scalars. Its Descriptor property reaches the schema through the holder, whose
 * static constructor runs once before the first access.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from BuildingLimit.proto</summary>
  public static class BuildingLimitReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read. The Base64 text is decoded into descriptor
    /// bytes, then FromGeneratedCode links them to the CLR types. The empty FileDescriptor array
    /// means this schema imports no other file.
    /// </summary>
    static BuildingLimitReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch54bHN4X3Byb3RvL0J1aWxkaW5nTGltaXQucHJvdG8SCnVGcmFtZXdvcmsi",
            "QwoNQnVpbGRpbmdMaW1pdBIKCgJJZBgBIAEoBRINCgVDb3VudBgCIAEoBRIX",
            "Cg9Gcm9udEJ1aWxkaW5nSWQYAyADKAUiPwoTQnVpbGRpbmdMaW1pdF9BUlJB",
            "WRIoCgVpdGVtcxgBIAMoCzIZLnVGcmFtZXdvcmsuQnVpbGRpbmdMaW1pdGIG",
            "cHJvdG8z"));
      // Each property-name list must follow its message's field order, and the order of the two
      // entries fixes the MessageTypes indexes 0 and 1 that the message classes use.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.BuildingLimit), global::UFramework.BuildingLimit.Parser, new[]{ "Id", "Count", "FrontBuildingId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.BuildingLimit_ARRAY), global::UFramework.BuildingLimit_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  ///建筑物上限数据
  /// </summary>
  public sealed class BuildingLimit : pb::IMessage<BuildingLimit> {
    private static readonly pb::MessageParser<BuildingLimit> _parser = new pb::MessageParser<BuildingLimit>(() => new BuildingLimit());
    public static pb::MessageParser<BuildingLimit> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::UFramework.BuildingLimitReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingLimit() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingLimit(BuildingLimit other) : this() {
      // Copy constructor: Id and Count are copied by value and the list is cloned, so the copy's
      // list changes independently.
      id_ = other.id_;
      count_ = other.count_;
      frontBuildingId_ = other.frontBuildingId_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BuildingLimit Clone() {
      return new BuildingLimit(this);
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

    /// <summary>Field number for the "FrontBuildingId" field.</summary>
    public const int FrontBuildingIdFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2, so the list is written packed: one tag, a byte length,
    /// then varint values.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_frontBuildingId_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> frontBuildingId_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FrontBuildingId {
      get { return frontBuildingId_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BuildingLimit);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BuildingLimit other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Count != other.Count) return false;
      if(!frontBuildingId_.Equals(other.frontBuildingId_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Zero scalars are skipped in the hash, as they are omitted from the wire, which keeps the
      // hash consistent with Equals.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Count != 0) hash ^= Count.GetHashCode();
      hash ^= frontBuildingId_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with varint wire type and tag 16 is field 2. Both are omitted when 0, so
      // a default BuildingLimit with an empty list encodes to zero bytes.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Count != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Count);
      }
      frontBuildingId_.WriteTo(output, _repeated_frontBuildingId_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo: one tag byte per non-zero scalar plus its varint length, for example
      // Count=5 adds 1 + 1 = 2 bytes.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Count != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
      }
      size += frontBuildingId_.CalculateSize(_repeated_frontBuildingId_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BuildingLimit other) {
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite and the list is appended, so merging {Count=0,
      // FrontBuildingId=[7]} into {Count=3, FrontBuildingId=[2]} gives Count 3 and the list [2,7].
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Count != 0) {
        Count = other.Count;
      }
      frontBuildingId_.Add(other.frontBuildingId_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input; unknown tags are skipped and not
      // kept, and a repeated scalar keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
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
          // Accepts both the packed form (26) and single unpacked values (24), appending to the
          // existing list either way.
          case 26:
          case 24: {
            frontBuildingId_.AddEntriesFrom(input, _repeated_frontBuildingId_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
