/*
 * Builds the protobuf file descriptor for the condition-type schema once, in the static
 * constructor, and exposes it through Descriptor. The embedded bytes are parsed together with CLR
 * type mappings so that ConditionType and ConditionType_ARRAY can be handled through protobuf
 * reflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from xlsx_proto/ConditionType.proto</summary>
  public static class ConditionTypeReflection {
    #region Descriptor
    /// <summary>File descriptor for xlsx_proto/ConditionType.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;
    
    /// <summary>
    /// A static constructor runs before Descriptor is first read, so the getter never returns the
    /// field unset.
    /// </summary>
    static ConditionTypeReflection() {
      // The chunks are joined in this order and then Base64-decoded into the serialized descriptor
      // bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch54bHN4X3Byb3RvL0NvbmRpdGlvblR5cGUucHJvdG8SCnVGcmFtZXdvcmsi",
            "WwoNQ29uZGl0aW9uVHlwZRIKCgJJZBgBIAEoBRIQCghEZXNjcmlwdBgCIAEo",
            "CRIMCgRUeXBlGAMgASgFEg4KBlBhcmFtMRgEIAEoBRIOCgZQYXJhbTIYBSAB",
            "KAUiPwoTQ29uZGl0aW9uVHlwZV9BUlJBWRIoCgVpdGVtcxgBIAMoCzIZLnVG",
            "cmFtZXdvcmsuQ29uZGl0aW9uVHlwZWIGcHJvdG8z"));
      // No dependency descriptors are passed. Each property-name list maps to its message's fields
      // by position: ConditionType maps five fields and ConditionType_ARRAY maps only Items.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.ConditionType), global::UFramework.ConditionType.Parser, new[]{ "Id", "Descript", "Type", "Param1", "Param2" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.ConditionType_ARRAY), global::UFramework.ConditionType_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
