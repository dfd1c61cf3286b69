/*
 * Builds the protobuf file descriptor for the player-info messages once, then hands it out through
 * a read-only static property. The static constructor decodes an embedded base64 descriptor and
 * links it with the descriptors of three other message files. It then ties each described message
 * to its generated C# class, parser and property names. Reading Descriptor forces this setup, and
 * the setup of the three dependency classes, before a value is returned.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {

  /// <summary>Holder for reflection information generated from PlayerInfo.proto</summary>
  public static class PlayerInfoReflection {
    #region Descriptor
    /// <summary>File descriptor for PlayerInfo.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Under C# rules the static constructor has finished before this getter runs, so callers
      // never see the field unset; if building the descriptor throws, every access fails with a
      // TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor below writes this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once per application domain, under a lock, before the first use of any
    /// static member.
    /// </summary>
    static PlayerInfoReflection() {
      // The serialized descriptor is split across string fragments and joined before decoding;
      // malformed base64 would throw FormatException here and make the class unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChBQbGF5ZXJJbmZvLnByb3RvEgtQcm90b0J1Zk1zZxoOUmVzb3VyY2UucHJv",
            "dG8aDkJ1aWxkaW5nLnByb3RvGg5WaWV3cG9ydC5wcm90byIhCg1SZXFQbGF5",
            "ZXJJbmZvEhAKCHBsYXllcklkGAEgASgDItQBCg1SZXNQbGF5ZXJJbmZvEiQK",
            "BGluZm8YASABKAsyFi5Qcm90b0J1Zk1zZy5Qcm90b0luZm8SJQoFaGVyb3MY",
            "AiADKAsyFi5Qcm90b0J1Zk1zZy5Qcm90b0hlcm8SJQoFaXRlbXMYAyADKAsy",
            "Fi5Qcm90b0J1Zk1zZy5Qcm90b0l0ZW0SKgoIYnVpbGRpbmcYBCADKAsyGC5Q",
            "cm90b0J1Zk1zZy5CdWlsZGluZ01zZxIjCgRwdmVzGAUgAygLMhUuUHJvdG9C",
            "dWZNc2cuUHJvdG9QdmUiIAoNUHVzaEd1aWRlSW5mbxIPCgdndWlkZUlkGAEg",
            "ASgFIiIKD05vdGlmeUd1aWRlSW5mbxIPCgdndWlkZUlkGAEgASgFIt0BCglQ",
            "cm90b0luZm8SEAoIcGxheWVySWQYASABKAMSEAoIbmlja05hbWUYAiABKAkS",
            "DAoEaWNvbhgDIAEoCRINCgVsZXZlbBgEIAEoBRIQCgh2aXBMZXZlbBgFIAEo",
            "BRIRCglyYW5rTGV2ZWwYBiABKAUSKwoJcmVzb3VyY2VzGAcgAygLMhguUHJv",
            "dG9CdWZNc2cuUmVzb3VyY2VNc2cSEQoJZm9ybWF0aW9uGAggASgFEioKBWNv",
            "b3JkGAkgASgLMhsuUHJvdG9CdWZNc2cuVGlsZUNvb3JkaW5hdGUifAoJUHJv",
            "dG9IZXJvEg4KBnR5cGVJZBgBIAEoBRIKCgJpZBgCIAEoBRIKCgJocBgDIAEo",
            "BRINCgVsZXZlbBgEIAEoBRILCgNleHAYBSABKAUSDgoGYXJtc0lkGAYgASgF",
            "EgwKBHJhbmsYByABKAUSDQoFa2V5SWQYCCABKAMiNgoJUHJvdG9JdGVtEg4K",
            "BnR5cGVJZBgBIAEoBRIKCgJpZBgCIAEoBRINCgVjb3VudBgDIAEoBSI+CghQ",
            "cm90b1B2ZRIKCgJpZBgBIAEoBRIOCgZzdGF0dXMYAiABKAgSFgoOY29uZGl0",
            "aW9uVHlwZXMYAyADKAVCIAoSY29tLmVsZXguYW9rLnByb3RvQgpQbGF5ZXJJ",
            "bmZvYgZwcm90bzM="));
      // The dependency descriptors let fields whose types come from those files resolve, and
      // reading them initializes those classes first. The outer null means the file declares no
      // top-level enums. Each inner entry pairs a message type with its parser and property names
      // in field order, matched by position to the messages in the data. Its trailing nulls mean
      // no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::ProtoBufMsg.ResourceReflection.Descriptor, global::ProtoBufMsg.BuildingReflection.Descriptor, global::ProtoBufMsg.ViewportReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ReqPlayerInfo), global::ProtoBufMsg.ReqPlayerInfo.Parser, new[]{ "PlayerId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ResPlayerInfo), global::ProtoBufMsg.ResPlayerInfo.Parser, new[]{ "Info", "Heros", "Items", "Building", "Pves" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.PushGuideInfo), global::ProtoBufMsg.PushGuideInfo.Parser, new[]{ "GuideId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.NotifyGuideInfo), global::ProtoBufMsg.NotifyGuideInfo.Parser, new[]{ "GuideId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoInfo), global::ProtoBufMsg.ProtoInfo.Parser, new[]{ "PlayerId", "NickName", "Icon", "Level", "VipLevel", "RankLevel", "Resources", "Formation", "Coord" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoHero), global::ProtoBufMsg.ProtoHero.Parser, new[]{ "TypeId", "Id", "Hp", "Level", "Exp", "ArmsId", "Rank", "KeyId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoItem), global::ProtoBufMsg.ProtoItem.Parser, new[]{ "TypeId", "Id", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.ProtoPve), global::ProtoBufMsg.ProtoPve.Parser, new[]{ "Id", "Status", "ConditionTypes" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
