/*
 * Builds the protobuf file descriptor for the PveScene and PveScene_ARRAY messages once and
 * exposes it through a read-only property. The static constructor decodes an embedded base64
 * string into the serialized descriptor bytes. It then passes those bytes to
 * FileDescriptor.FromGeneratedCode, pairing each message's CLR type and parser with its property
 * names. The CLR runs the static constructor before any member is first used, so Descriptor is
 * already set when it is read.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

#region Messages
/// <summary>Holder for reflection information generated from xlsx_proto/PveScene.proto</summary>
public static class PveSceneReflection {
  #region Descriptor
  /// <summary>File descriptor for xlsx_proto/PveScene.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Returns the cached descriptor and does no work of its own.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static PveSceneReflection() {
    // The pieces are joined and then base64-decoded, so editing any piece by hand corrupts the
    // descriptor bytes.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Chl4bHN4X3Byb3RvL1B2ZVNjZW5lLnByb3RvEgp1RnJhbWV3b3JrIs4DCghQ",
          "dmVTY2VuZRIKCgJJZBgBIAEoBRIMCgROYW1lGAIgASgJEhAKCERlc2NyaXB0",
          "GAMgASgJEhEKCVNjZW5lTmFtZRgEIAEoCRIXCg9MZXZlbFByZWZhYk5hbWUY",
          "BSABKAkSEAoITWFpblJvbGUYBiABKAUSGAoQUmVxdWlyZWRIZXJvTGlzdBgH",
          "IAMoBRINCgVQb2ludBgIIAEoBRIdChVGdWxsU3RhckNvbmRpdGlvblR5cGUY",
          "CSADKAUSFQoNUmVjb21tZW5kSGVybxgKIAMoBRIWCg5SZXdhcmRSZXNvdXJj",
          "ZRgLIAMoBRISCgpSZXdhcmRJdGVtGAwgAygFEhcKD1Jld2FyZEl0ZW1Db3Vu",
          "dBgNIAMoBRIRCglQbGF5ZXJFeHAYDiABKAUSDwoHSGVyb0V4cBgPIAEoBRIT",
          "CgtTd2VlcFJld2FyZBgQIAMoBRIXCg9CYWNrZ3JvdW5kSW1hZ2UYESABKAkS",
          "FAoMTWluaU1hcEltYWdlGBIgASgJEhQKDE1pbmlNYXBXaWR0aBgTIAEoCRIV",
          "Cg1NaW5pTWFwSGVpZ2h0GBQgASgJEgwKBERyb3AYFSABKAUSEQoJVGltZUxp",
          "bWl0GBYgASgJIjUKDlB2ZVNjZW5lX0FSUkFZEiMKBWl0ZW1zGAEgAygLMhQu",
          "dUZyYW1ld29yay5QdmVTY2VuZWIGcHJvdG8z"));
    // The empty array means the file depends on no other descriptors, and the first null means it
    // declares no top-level enums. Each property-name list must match its message's field order.
    // The trailing nulls mean no oneofs, nested enums or nested types.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.PveScene), global::UFramework.PveScene.Parser, new[]{ "Id", "Name", "Descript", "SceneName", "LevelPrefabName", "MainRole", "RequiredHeroList", "Point", "FullStarConditionType", "RecommendHero", "RewardResource", "RewardItem", "RewardItemCount", "PlayerExp", "HeroExp", "SweepReward", "BackgroundImage", "MiniMapImage", "MiniMapWidth", "MiniMapHeight", "Drop", "TimeLimit" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.PveScene_ARRAY), global::UFramework.PveScene_ARRAY.Parser, new[]{ "Items" }, null, null, null)
        }));
  }
  #endregion
}
#endregion Messages

}
#endregion Designer generated code
