/*
 * Builds the protobuf file descriptor for the FormationList messages once, in the static
 * constructor, from serialized descriptor bytes embedded as base64 text. It registers two message
 * types with their parsers and property names: FormationList, with Id, Count and Num1 to Num9, and
 * FormationList_ARRAY, which holds Items.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from xlsx_proto/FormationList.proto</summary>
  public static partial class FormationListReflection {
    #region Descriptor
    /// <summary>File descriptor for xlsx_proto/FormationList.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, which runs before any static member is used, so
    /// Descriptor is never read before this is set.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    static FormationListReflection() {
      // The string pieces are joined, then decoded into the bytes of the serialized file
      // descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch54bHN4X3Byb3RvL0Zvcm1hdGlvbkxpc3QucHJvdG8SCnVGcmFtZXdvcmsi",
            "qAEKDUZvcm1hdGlvbkxpc3QSCgoCSWQYASABKAUSDQoFQ291bnQYAiABKAUS",
            "DAoETnVtMRgDIAMoAhIMCgROdW0yGAQgAygCEgwKBE51bTMYBSADKAISDAoE",
            "TnVtNBgGIAMoAhIMCgROdW01GAcgAygCEgwKBE51bTYYCCADKAISDAoETnVt",
            "NxgJIAMoAhIMCgROdW04GAogAygCEgwKBE51bTkYCyADKAIiPwoTRm9ybWF0",
            "aW9uTGlzdF9BUlJBWRIoCgVpdGVtcxgBIAMoCzIZLnVGcmFtZXdvcmsuRm9y",
            "bWF0aW9uTGlzdGIGcHJvdG8z"));
      // The empty dependency array means the descriptor imports no other proto files. In each
      // GeneratedClrTypeInfo, the property names follow field order, and the null arguments mean
      // no oneofs, nested enums or nested types. The leading null means the file declares no
      // top-level enums.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.FormationList), global::UFramework.FormationList.Parser, new[]{ "Id", "Count", "Num1", "Num2", "Num3", "Num4", "Num5", "Num6", "Num7", "Num8", "Num9" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.FormationList_ARRAY), global::UFramework.FormationList_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
