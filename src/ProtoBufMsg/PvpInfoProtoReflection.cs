#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {

  /// <summary>Holder for reflection information generated from PvpInfoProto.proto</summary>
  public static class PvpInfoProtoReflection {
    #region Descriptor
    /// <summary>File descriptor for PvpInfoProto.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The CLR runs the static constructor before this getter first returns, so callers get a
      // built descriptor. If construction throws, every access to this class afterwards fails with
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards, so all readers share
    /// one descriptor instance.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading the three dependency Descriptor properties below runs those classes' static
    /// constructors first. This means BaseMsg, Viewport and Resource descriptors always exist
    /// before this file's descriptor is built from them.
    /// </summary>
    static PvpInfoProtoReflection() {
      // The chunks are concatenated back into one base64 string, and the decoded bytes are the
      // serialized descriptor. A single altered chunk makes FromBase64String throw
      // FormatException, or makes descriptor parsing fail, and either error surfaces through the
      // type initializer.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJQdnBJbmZvUHJvdG8ucHJvdG8SC1Byb3RvQnVmTXNnGg1CYXNlTXNnLnBy",
            "b3RvGg5WaWV3cG9ydC5wcm90bxoOUmVzb3VyY2UucHJvdG8ipQEKDVJlcU1h",
            "cmNoU3RhcnQSJwoCdG8YASABKAsyGy5Qcm90b0J1Zk1zZy5UaWxlQ29vcmRp",
            "bmF0ZRIpCgltYXJjaFR5cGUYAiABKA4yFi5Qcm90b0J1Zk1zZy5NYXJjaFR5",
            "cGUSFgoOZm9ybWF0aW9uSW5kZXgYAyABKAUSKAoJcmVjdEluZm9zGAQgAygL",
            "MhUuUHJvdG9CdWZNc2cuUmVjdEluZm8i9gMKDFB1c2hQdnBTdGFydBIpCgRS",
            "ZWRzGAEgAygLMhsuUHJvdG9CdWZNc2cuUHJvdG9JbnB1dEFybXkSKgoFQmx1",
            "ZXMYAiADKAsyGy5Qcm90b0J1Zk1zZy5Qcm90b0lucHV0QXJteRIpCgNyZWQY",
            "AyABKAsyHC5Qcm90b0J1Zk1zZy5QdnBQbGF5ZXJDb25maWcSKgoEYmx1ZRgE",
            "IAEoCzIcLlByb3RvQnVmTXNnLlB2cFBsYXllckNvbmZpZxI9Cgpwcm90b0Fy",
            "bXlzGAUgAygLMikuUHJvdG9CdWZNc2cuUHVzaFB2cFN0YXJ0LlByb3RvQXJt",
            "eXNFbnRyeRJHCg9wcm90b1RyYW5zZm9ybXMYBiADKAsyLi5Qcm90b0J1Zk1z",
            "Zy5QdXNoUHZwU3RhcnQuUHJvdG9UcmFuc2Zvcm1zRW50cnkSEAoIYmF0dGxl",
            "SWQYByABKAkaSQoPUHJvdG9Bcm15c0VudHJ5EgsKA2tleRgBIAEoBRIlCgV2",
            "YWx1ZRgCIAEoCzIWLlByb3RvQnVmTXNnLlByb3RvQXJteToCOAEaUwoUUHJv",
            "dG9UcmFuc2Zvcm1zRW50cnkSCwoDa2V5GAEgASgFEioKBXZhbHVlGAIgASgL",
            "MhsuUHJvdG9CdWZNc2cuUHJvdG9UcmFuc2Zvcm06AjgBIs4BChNOb3RpZnlQ",
            "dnBJbmZvVXBsb2FkEhAKCGJhdHRsZUlkGAEgASgJEg0KBXdpbklkGAIgASgD",
            "Eg4KBmxvc2VJZBgDIAEoAxIqCghyZXNvdXJjZRgEIAMoCzIYLlByb3RvQnVm",
            "TXNnLlJlc291cmNlTXNnEiwKCXdpbmVyTG9zcxgFIAMoCzIZLlByb3RvQnVm",
            "TXNnLkJhdHRsZURhbWFnZRIsCglsb3Nlckxvc3MYBiADKAsyGS5Qcm90b0J1",
            "Zk1zZy5CYXR0bGVEYW1hZ2UiOwoMQmF0dGxlRGFtYWdlEg4KBmFybXlJZBgB",
            "IAEoBRIMCgRsb3NzGAIgASgFEg0KBXRvdGFsGAMgASgFIkMKEFJlc0Zvcm1h",
            "dGlvbkluZm8SLwoMcmVjdEluZm9MaXN0GAEgAygLMhkuUHJvdG9CdWZNc2cu",
            "UmVjdEluZm9MaXN0IkgKFU5vdGlmeUZvcm1hdGlvbkNoYW5nZRIvCgxyZWN0",
            "SW5mb0xpc3QYASABKAsyGS5Qcm90b0J1Zk1zZy5SZWN0SW5mb0xpc3QiVQoM",
            "UmVjdEluZm9MaXN0EgwKBHR5cGUYASABKAUSDQoFaW5kZXgYAiABKAUSKAoJ",
            "cmVjdEluZm9zGAMgAygLMhUuUHJvdG9CdWZNc2cuUmVjdEluZm8i0wEKDU1h",
            "cmNoUXVldWVNc2cSDAoEVVVJRBgBIAEoAxImCgVzdGF0ZRgCIAEoDjIXLlBy",
            "b3RvQnVmTXNnLk1hcmNoU3RhdGUSKQoERnJvbRgDIAEoCzIbLlByb3RvQnVm",
            "TXNnLlRpbGVDb29yZGluYXRlEicKAlRvGAQgASgLMhsuUHJvdG9CdWZNc2cu",
            "VGlsZUNvb3JkaW5hdGUSJQoFTVR5cGUYBSABKA4yFi5Qcm90b0J1Zk1zZy5N",
            "YXJjaFR5cGUSEQoJc3BvbnNvcklkGAYgASgDInMKCFJlY3RJbmZvEg4KBkhl",
            "cm9JZBgBIAEoBRIOCgZBcm1zSWQYAiABKAUSDAoEUG9zWBgDIAEoAhIMCgRQ",
            "b3NZGAQgASgCEgwKBFBvc1oYBSABKAISDAoEUG9zRBgGIAEoBRIPCgdibG9j",
            "a0lkGAcgASgJIiAKDFJlcVB2cFJlcGxheRIQCghiYXR0bGVJZBgBIAEoCSLk",
            "AwoMUmVzUHZwUmVwbGF5EikKBFJlZHMYASADKAsyGy5Qcm90b0J1Zk1zZy5Q",
            "cm90b0lucHV0QXJteRIqCgVCbHVlcxgCIAMoCzIbLlByb3RvQnVmTXNnLlBy",
            "b3RvSW5wdXRBcm15EikKA3JlZBgDIAEoCzIcLlByb3RvQnVmTXNnLlB2cFBs",
            "YXllckNvbmZpZxIqCgRibHVlGAQgASgLMhwuUHJvdG9CdWZNc2cuUHZwUGxh",
            "eWVyQ29uZmlnEj0KCnByb3RvQXJteXMYBSADKAsyKS5Qcm90b0J1Zk1zZy5S",
            "ZXNQdnBSZXBsYXkuUHJvdG9Bcm15c0VudHJ5EkcKD3Byb3RvVHJhbnNmb3Jt",
            "cxgGIAMoCzIuLlByb3RvQnVmTXNnLlJlc1B2cFJlcGxheS5Qcm90b1RyYW5z",
            "Zm9ybXNFbnRyeRpJCg9Qcm90b0FybXlzRW50cnkSCwoDa2V5GAEgASgFEiUK",
            "BXZhbHVlGAIgASgLMhYuUHJvdG9CdWZNc2cuUHJvdG9Bcm15OgI4ARpTChRQ",
            "cm90b1RyYW5zZm9ybXNFbnRyeRILCgNrZXkYASABKAUSKgoFdmFsdWUYAiAB",
            "KAsyGy5Qcm90b0J1Zk1zZy5Qcm90b1RyYW5zZm9ybToCOAEiRwoOUHJvdG9J",
            "bnB1dEFybXkSCwoDVWlkGAEgASgDEhIKCkVudHJhbmNlSWQYAiABKAUSFAoM",
            "QXJteUNvbmZpZ0lkGAMgASgFIkEKD1B2cFBsYXllckNvbmZpZxILCgNVaWQY",
            "ASABKAMSEgoKUGxheWVyTmFtZRgCIAEoCRINCgVMZXZlbBgDIAEoBSKIAgoJ",
            "UHJvdG9Bcm15EgoKAklkGAEgASgFEgwKBE5hbWUYAiABKAkSCwoDQXJtGAMg",
            "ASgFEgoKAkFUGAQgASgFEhMKC0F0a1RvR3JvdW5kGAUgASgFEhAKCEF0a1Rv",
            "QWlyGAYgASgFEgwKBFNpemUYByABKAUSEQoJSHBQZXJVbml0GAggASgFEg4K",
            "BkVDb3VudBgJIAEoBRILCgNEZWYYCiABKAUSDQoFU3BlZWQYCyABKAUSCgoC",
            "Q2QYDCABKAUSDQoFUmFuZ2UYDSABKAUSEwoLRm9ybWF0aW9uSWQYDiABKAUS",
            "DgoGUFNwZWVkGA8gASgFEhQKDFRhcmdldFNlbGVjdBgQIAEoBSJICg5Qcm90",
            "b1RyYW5zZm9ybRIMCgRQb3NYGAEgASgCEgwKBFBvc1kYAiABKAISDAoEUG9z",
            "WhgDIAEoAhIMCgRQb3NEGAQgASgFKjQKCk1hcmNoU3RhdGUSCQoFR29PdXQQ",
            "ABIKCgZHb0JhY2sQARIPCgtNYXJjaEJhdHRsZRACKjUKCU1hcmNoVHlwZRIL",
            "CgdOZXV0cmFsEAASCgoGQXR0YWNrEAESDwoLVW5kZXJBdHRhY2sQA0IiChJj",
            "b20uZWxleC5hb2sucHJvdG9CDFB2cEluZm9Qcm90b2IGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves the file's imports against the dependency
      // array. It then pairs descriptor elements with CLR types by position. The enum list holds
      // MarchState then MarchType, and the message list holds 15 entries from ReqMarchStart to
      // ProtoTransform, so both lists must follow the declaration order in the serialized data.
      // Each message entry gives the class, its static Parser and its C# property names in
      // field-number order; ReqMarchStart, for example, lists To, MarchType, FormationIndex and
      // RectInfos. The property names are used to build reflection accessors, so a name that does
      // not match a real property fails during initialization. The three trailing arguments are
      // oneof names, nested enums and nested message types, and null means none. PushPvpStart and
      // ResPvpReplay each pass two null nested types: nested messages with no CLR class of their
      // own, as happens for map entry types, which fits their ProtoArmys and ProtoTransforms
      // properties.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ProtoBufMsg.BaseMsgReflection.Descriptor, global::ProtoBufMsg.ViewportReflection.Descriptor, global::ProtoBufMsg.ResourceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new System.Type[] {typeof(global::ProtoBufMsg.MarchState), typeof(global::ProtoBufMsg.MarchType), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ReqMarchStart), global::ProtoBufMsg.ReqMarchStart.Parser, new[]{ "To", "MarchType", "FormationIndex", "RectInfos" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.PushPvpStart), global::ProtoBufMsg.PushPvpStart.Parser, new[]{ "Reds", "Blues", "Red", "Blue", "ProtoArmys", "ProtoTransforms", "BattleId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.NotifyPvpInfoUpload), global::ProtoBufMsg.NotifyPvpInfoUpload.Parser, new[]{ "BattleId", "WinId", "LoseId", "Resource", "WinerLoss", "LoserLoss" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.BattleDamage), global::ProtoBufMsg.BattleDamage.Parser, new[]{ "ArmyId", "Loss", "Total" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ResFormationInfo), global::ProtoBufMsg.ResFormationInfo.Parser, new[]{ "RectInfoList" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.NotifyFormationChange), global::ProtoBufMsg.NotifyFormationChange.Parser, new[]{ "RectInfoList" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.RectInfoList), global::ProtoBufMsg.RectInfoList.Parser, new[]{ "Type", "Index", "RectInfos" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.MarchQueueMsg), global::ProtoBufMsg.MarchQueueMsg.Parser, new[]{ "UUID", "State", "From", "To", "MType", "SponsorId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.RectInfo), global::ProtoBufMsg.RectInfo.Parser, new[]{ "HeroId", "ArmsId", "PosX", "PosY", "PosZ", "PosD", "BlockId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ReqPvpReplay), global::ProtoBufMsg.ReqPvpReplay.Parser, new[]{ "BattleId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ResPvpReplay), global::ProtoBufMsg.ResPvpReplay.Parser, new[]{ "Reds", "Blues", "Red", "Blue", "ProtoArmys", "ProtoTransforms" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoInputArmy), global::ProtoBufMsg.ProtoInputArmy.Parser, new[]{ "Uid", "EntranceId", "ArmyConfigId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.PvpPlayerConfig), global::ProtoBufMsg.PvpPlayerConfig.Parser, new[]{ "Uid", "PlayerName", "Level" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoArmy), global::ProtoBufMsg.ProtoArmy.Parser, new[]{ "Id", "Name", "Arm", "AT", "AtkToGround", "AtkToAir", "Size", "HpPerUnit", "ECount", "Def", "Speed", "Cd", "Range", "FormationId", "PSpeed", "TargetSelect" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoTransform), global::ProtoBufMsg.ProtoTransform.Parser, new[]{ "PosX", "PosY", "PosZ", "PosD" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
