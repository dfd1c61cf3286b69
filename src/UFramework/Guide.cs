/*
 * Defines two protobuf messages: Guide, a flat record of int and string fields, and Guide_ARRAY,
 * whose only field is a repeated list of Guide. A static class builds their shared file descriptor
 * from embedded serialized bytes. Bytes are read through Guide_ARRAY.Parser, which creates an
 * empty instance and runs MergeFrom(CodedInputStream). That loop reads tags and hands each Items
 * entry to Guide's own MergeFrom. WriteTo and CalculateSize walk the fields in the same order
 * under the same tests, so the computed size matches the bytes written. Both skip any field still
 * at its default zero or empty value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>
  /// Holds the file descriptor that both message classes read their Descriptor from. The static
  /// constructor fills it once, before the class is first used.
  /// </summary>
  public static class GuideReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    static pbr::FileDescriptor descriptor;

    static GuideReflection() {
      // The serialized descriptor is stored as Base64 split over several literals. The pieces are
      // joined and decoded back into bytes before parsing.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgtHdWlkZS5wcm90bxIKdUZyYW1ld29yayK1AgoFR3VpZGUSCgoCSWQYASAB",
            "KAUSDwoHR3JvdXBJZBgCIAEoBRIMCgRGdW5jGAMgASgJEhEKCUZ1bmNQYXJh",
            "bRgEIAEoCRIQCghTa2lwRnVuYxgFIAEoCRIVCg1Ta2lwRnVuY1BhcmFtGAYg",
            "ASgJEhEKCUd1aWRlVHlwZRgHIAEoBRIQCghTdHJpbmdJZBgIIAEoCRIRCglT",
            "dHJpbmdQb3MYCSABKAkSEQoJQ2xpY2tUeXBlGAogASgFEhQKDENsaWNrQnRu",
            "TmFtZRgLIAEoCRIQCghTa2lwVGltZRgMIAEoBRIRCglTdGFydEZ1bmMYDSAB",
            "KAkSFgoOU3RhcnRGdW5jUGFyYW0YDiABKAkSEAoIT3ZlckZ1bmMYDyABKAkS",
            "FQoNT3ZlckZ1bmNQYXJhbRgQIAEoCSIvCgtHdWlkZV9BUlJBWRIgCgVpdGVt",
            "cxgBIAMoCzIRLnVGcmFtZXdvcmsuR3VpZGVCFAoSY29tLmVsZXguYW9rLnBy",
            "b3RvYgZwcm90bzM="));
      // Parses those bytes with no dependency files, then binds the two message types in order to
      // Guide and Guide_ARRAY, along with their parsers and property names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.Guide), global::UFramework.Guide.Parser, new[]{ "Id", "GroupId", "Func", "FuncParam", "SkipFunc", "SkipFuncParam", "GuideType", "StringId", "StringPos", "ClickType", "ClickBtnName", "SkipTime", "StartFunc", "StartFuncParam", "OverFunc", "OverFuncParam" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.Guide_ARRAY), global::UFramework.Guide_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// Message of five int fields and eleven string fields. Each property wraps a private field, and
  /// the serialization methods below read those fields through the properties.
  /// </summary>
  public sealed class Guide : pb::IMessage<Guide> {
    /// <summary>
    /// One parser is shared by all callers. Its factory makes a fresh Guide for each parse, which
    /// MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<Guide> _parser = new pb::MessageParser<Guide>(() => new Guide());
    public static pb::MessageParser<Guide> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Guide is the first message in the descriptor, so its index is 0; Guide_ARRAY uses index 1.
      get { return global::UFramework.GuideReflection.Descriptor.MessageTypes[0]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide() {
    }

    /// <summary>
    /// Copies all sixteen fields. Ints are values and strings are immutable, so the copy shares
    /// nothing mutable with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide(Guide other) : this() {
      id_ = other.id_;
      groupId_ = other.groupId_;
      func_ = other.func_;
      funcParam_ = other.funcParam_;
      skipFunc_ = other.skipFunc_;
      skipFuncParam_ = other.skipFuncParam_;
      guideType_ = other.guideType_;
      stringId_ = other.stringId_;
      stringPos_ = other.stringPos_;
      clickType_ = other.clickType_;
      clickBtnName_ = other.clickBtnName_;
      skipTime_ = other.skipTime_;
      startFunc_ = other.startFunc_;
      startFuncParam_ = other.startFuncParam_;
      overFunc_ = other.overFunc_;
      overFuncParam_ = other.overFuncParam_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide Clone() {
      return new Guide(this);
    }

    /// <summary>
    /// Field numbers are the wire identifiers. The tag written for a field is the number shifted
    /// left three bits plus the wire type, so Id (field 1, varint) gets tag 8.
    /// </summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public const int GroupIdFieldNumber = 2;
    private int groupId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroupId {
      get { return groupId_; }
      set {
        groupId_ = value;
      }
    }

    public const int FuncFieldNumber = 3;
    /// <summary>
    /// Strings start empty rather than null, which lets the Length checks below run without a null
    /// test.
    /// </summary>
    private string func_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Func {
      get { return func_; }
      set {
        // CheckNotNull rejects null with an ArgumentNullException, which keeps every string field
        // non-null.
        func_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int FuncParamFieldNumber = 4;
    private string funcParam_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FuncParam {
      get { return funcParam_; }
      set {
        funcParam_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SkipFuncFieldNumber = 5;
    private string skipFunc_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SkipFunc {
      get { return skipFunc_; }
      set {
        skipFunc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SkipFuncParamFieldNumber = 6;
    private string skipFuncParam_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SkipFuncParam {
      get { return skipFuncParam_; }
      set {
        skipFuncParam_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int GuideTypeFieldNumber = 7;
    private int guideType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GuideType {
      get { return guideType_; }
      set {
        guideType_ = value;
      }
    }

    public const int StringIdFieldNumber = 8;
    private string stringId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StringId {
      get { return stringId_; }
      set {
        stringId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StringPosFieldNumber = 9;
    private string stringPos_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StringPos {
      get { return stringPos_; }
      set {
        stringPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ClickTypeFieldNumber = 10;
    private int clickType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClickType {
      get { return clickType_; }
      set {
        clickType_ = value;
      }
    }

    public const int ClickBtnNameFieldNumber = 11;
    private string clickBtnName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClickBtnName {
      get { return clickBtnName_; }
      set {
        clickBtnName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int SkipTimeFieldNumber = 12;
    private int skipTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SkipTime {
      get { return skipTime_; }
      set {
        skipTime_ = value;
      }
    }

    public const int StartFuncFieldNumber = 13;
    private string startFunc_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StartFunc {
      get { return startFunc_; }
      set {
        startFunc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int StartFuncParamFieldNumber = 14;
    private string startFuncParam_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string StartFuncParam {
      get { return startFuncParam_; }
      set {
        startFuncParam_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int OverFuncFieldNumber = 15;
    private string overFunc_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverFunc {
      get { return overFunc_; }
      set {
        overFunc_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int OverFuncParamFieldNumber = 16;
    private string overFuncParam_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string OverFuncParam {
      get { return overFuncParam_; }
      set {
        overFuncParam_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Guide);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Guide other) {
      // Null never equals a message, and the same reference is equal without comparing any fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all sixteen fields by value; for strings, != is an ordinal comparison of the
      // characters.
      if (Id != other.Id) return false;
      if (GroupId != other.GroupId) return false;
      if (Func != other.Func) return false;
      if (FuncParam != other.FuncParam) return false;
      if (SkipFunc != other.SkipFunc) return false;
      if (SkipFuncParam != other.SkipFuncParam) return false;
      if (GuideType != other.GuideType) return false;
      if (StringId != other.StringId) return false;
      if (StringPos != other.StringPos) return false;
      if (ClickType != other.ClickType) return false;
      if (ClickBtnName != other.ClickBtnName) return false;
      if (SkipTime != other.SkipTime) return false;
      if (StartFunc != other.StartFunc) return false;
      if (StartFuncParam != other.StartFuncParam) return false;
      if (OverFunc != other.OverFunc) return false;
      if (OverFuncParam != other.OverFuncParam) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default. A message
      // with every field at its default therefore hashes to 1, and equal messages always hash
      // alike.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (GroupId != 0) hash ^= GroupId.GetHashCode();
      // Empty strings are skipped just as zeros are, so a field left at its default never changes
      // the hash.
      if (Func.Length != 0) hash ^= Func.GetHashCode();
      if (FuncParam.Length != 0) hash ^= FuncParam.GetHashCode();
      if (SkipFunc.Length != 0) hash ^= SkipFunc.GetHashCode();
      if (SkipFuncParam.Length != 0) hash ^= SkipFuncParam.GetHashCode();
      if (GuideType != 0) hash ^= GuideType.GetHashCode();
      if (StringId.Length != 0) hash ^= StringId.GetHashCode();
      if (StringPos.Length != 0) hash ^= StringPos.GetHashCode();
      if (ClickType != 0) hash ^= ClickType.GetHashCode();
      if (ClickBtnName.Length != 0) hash ^= ClickBtnName.GetHashCode();
      if (SkipTime != 0) hash ^= SkipTime.GetHashCode();
      if (StartFunc.Length != 0) hash ^= StartFunc.GetHashCode();
      if (StartFuncParam.Length != 0) hash ^= StartFuncParam.GetHashCode();
      if (OverFunc.Length != 0) hash ^= OverFunc.GetHashCode();
      if (OverFuncParam.Length != 0) hash ^= OverFuncParam.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // A field at zero or empty is not written at all. A reader then sees it as absent and keeps
      // its default, so a round trip leaves the value unchanged.
      if (Id != 0) {
        output.WriteRawTag(8);
        // WriteInt32 sign-extends a negative value to 64 bits, so it always takes ten bytes;
        // CalculateSize accounts for this.
        output.WriteInt32(Id);
      }
      if (GroupId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GroupId);
      }
      if (Func.Length != 0) {
        // Tag 26 is field 3 with wire type 2 (length-delimited): 3 << 3 | 2 = 26. WriteString then
        // writes the byte length followed by the UTF-8 bytes.
        output.WriteRawTag(26);
        output.WriteString(Func);
      }
      if (FuncParam.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(FuncParam);
      }
      if (SkipFunc.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(SkipFunc);
      }
      if (SkipFuncParam.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(SkipFuncParam);
      }
      if (GuideType != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(GuideType);
      }
      if (StringId.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(StringId);
      }
      if (StringPos.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(StringPos);
      }
      if (ClickType != 0) {
        // Tag 80 is field 10 as a varint: 10 << 3 | 0 = 80.
        output.WriteRawTag(80);
        output.WriteInt32(ClickType);
      }
      if (ClickBtnName.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(ClickBtnName);
      }
      if (SkipTime != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(SkipTime);
      }
      if (StartFunc.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(StartFunc);
      }
      if (StartFuncParam.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(StartFuncParam);
      }
      if (OverFunc.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(OverFunc);
      }
      if (OverFuncParam.Length != 0) {
        // Field 16 gives tag 16 << 3 | 2 = 130. That exceeds 127, so it takes two varint bytes:
        // 130 & 127 = 2 plus the continuation bit gives 130, then 130 >> 7 = 1.
        output.WriteRawTag(130, 1);
        output.WriteString(OverFuncParam);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Skips exactly the fields WriteTo skips, under the same tests, so the total equals the
      // number of bytes WriteTo produces.
      if (Id != 0) {
        // The leading 1 is the one-byte tag, and ComputeInt32Size adds the varint length. For
        // example, Id 300 takes 2 bytes, giving 3, while any negative value takes 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (GroupId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GroupId);
      }
      if (Func.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Func);
      }
      if (FuncParam.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FuncParam);
      }
      if (SkipFunc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SkipFunc);
      }
      if (SkipFuncParam.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SkipFuncParam);
      }
      if (GuideType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuideType);
      }
      if (StringId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StringId);
      }
      if (StringPos.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StringPos);
      }
      if (ClickType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClickType);
      }
      if (ClickBtnName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClickBtnName);
      }
      if (SkipTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkipTime);
      }
      if (StartFunc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StartFunc);
      }
      if (StartFuncParam.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(StartFuncParam);
      }
      if (OverFunc.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OverFunc);
      }
      if (OverFuncParam.Length != 0) {
        // The tag here counts as 2 bytes, not 1, because field 16's tag needs two bytes, as shown
        // in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(OverFuncParam);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Guide other) {
      // A null source is ignored rather than raising an error.
      if (other == null) {
        return;
      }
      // Only non-default values are copied, so merging can never reset a set field back to zero or
      // empty. For example, merging other.Id 0 into Id 5 leaves 5.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.GroupId != 0) {
        GroupId = other.GroupId;
      }
      if (other.Func.Length != 0) {
        Func = other.Func;
      }
      if (other.FuncParam.Length != 0) {
        FuncParam = other.FuncParam;
      }
      if (other.SkipFunc.Length != 0) {
        SkipFunc = other.SkipFunc;
      }
      if (other.SkipFuncParam.Length != 0) {
        SkipFuncParam = other.SkipFuncParam;
      }
      if (other.GuideType != 0) {
        GuideType = other.GuideType;
      }
      if (other.StringId.Length != 0) {
        StringId = other.StringId;
      }
      if (other.StringPos.Length != 0) {
        StringPos = other.StringPos;
      }
      if (other.ClickType != 0) {
        ClickType = other.ClickType;
      }
      if (other.ClickBtnName.Length != 0) {
        ClickBtnName = other.ClickBtnName;
      }
      if (other.SkipTime != 0) {
        SkipTime = other.SkipTime;
      }
      if (other.StartFunc.Length != 0) {
        StartFunc = other.StartFunc;
      }
      if (other.StartFuncParam.Length != 0) {
        StartFuncParam = other.StartFuncParam;
      }
      if (other.OverFunc.Length != 0) {
        OverFunc = other.OverFunc;
      }
      if (other.OverFuncParam.Length != 0) {
        OverFuncParam = other.OverFuncParam;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of input. A field seen more than once keeps
      // its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognised tags are skipped so the rest still parses. This includes a known field
            // number that arrives with a different wire type, such as field 1 as tag 10.
            input.SkipLastField();
            break;
          // Case labels are whole tags, not field numbers; 8 is field 1 read as a varint.
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            GroupId = input.ReadInt32();
            break;
          }
          case 26: {
            Func = input.ReadString();
            break;
          }
          case 34: {
            FuncParam = input.ReadString();
            break;
          }
          case 42: {
            SkipFunc = input.ReadString();
            break;
          }
          case 50: {
            SkipFuncParam = input.ReadString();
            break;
          }
          case 56: {
            GuideType = input.ReadInt32();
            break;
          }
          case 66: {
            StringId = input.ReadString();
            break;
          }
          case 74: {
            StringPos = input.ReadString();
            break;
          }
          case 80: {
            ClickType = input.ReadInt32();
            break;
          }
          case 90: {
            ClickBtnName = input.ReadString();
            break;
          }
          case 96: {
            SkipTime = input.ReadInt32();
            break;
          }
          case 106: {
            StartFunc = input.ReadString();
            break;
          }
          case 114: {
            StartFuncParam = input.ReadString();
            break;
          }
          case 122: {
            OverFunc = input.ReadString();
            break;
          }
          // 130 matches field 16's two-byte tag because ReadTag returns the decoded varint value,
          // not its first byte.
          case 130: {
            OverFuncParam = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Container message whose only field is the repeated Items list of Guide, under field number 1.
  /// </summary>
  public sealed class Guide_ARRAY : pb::IMessage<Guide_ARRAY> {
    private static readonly pb::MessageParser<Guide_ARRAY> _parser = new pb::MessageParser<Guide_ARRAY>(() => new Guide_ARRAY());
    public static pb::MessageParser<Guide_ARRAY> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::UFramework.GuideReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide_ARRAY(Guide_ARRAY other) : this() {
      // Clones the list, so adding or removing items in the copy leaves the source's list
      // unchanged.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Guide_ARRAY Clone() {
      return new Guide_ARRAY(this);
    }

    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Codec for the Items entries. Tag 10 is field 1 with wire type 2, and each entry is read with
    /// Guide.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.Guide> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.Guide.Parser);
    /// <summary>
    /// Readonly and created up front, so Items is never null. Callers can change its contents but
    /// cannot replace the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::UFramework.Guide> items_ = new pbc::RepeatedField<global::UFramework.Guide>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.Guide> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Anything that is not a Guide_ARRAY turns into null here and compares unequal.
      return Equals(other as Guide_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Guide_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The lists are equal when they hold equal Guide messages in the same order.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Hashes only the list, so two containers with equal items in the same order hash alike.
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each item as tag 10, then its length, then its own WriteTo bytes. An empty list
      // writes nothing.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Uses the same codec as WriteTo, so the size counts each item's tag, length prefix and
      // body.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Guide_ARRAY other) {
      if (other == null) {
        return;
      }
      // Appends the other list's items after the current ones instead of replacing them.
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
          case 10: {
            // Each tag-10 entry adds one Guide. Entries may be spread across the input and are
            // appended in the order they are read.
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
