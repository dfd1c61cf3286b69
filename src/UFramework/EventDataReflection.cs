/*
 * Holds the shared file descriptor for the EventData messages, decoded once from embedded Base64
 * text the first time Descriptor is read. The static constructor links the EventData type (Id,
 * Descript, Event, Param1, Param2) and EventData_ARRAY (Items) to their parsers, and message
 * classes reach their descriptor through this object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from XLSX_Proto/EventData.proto</summary>
  public static class EventDataReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static EventDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chp4bHN4X3Byb3RvL0V2ZW50RGF0YS5wcm90bxIKdUZyYW1ld29yayJYCglF",
            "dmVudERhdGESCgoCSWQYASABKAUSEAoIRGVzY3JpcHQYAiABKAkSDQoFRXZl",
            "bnQYAyABKAUSDgoGUGFyYW0xGAQgASgFEg4KBlBhcmFtMhgFIAEoBSI3Cg9F",
            "dmVudERhdGFfQVJSQVkSJAoFaXRlbXMYASADKAsyFS51RnJhbWV3b3JrLkV2",
            "ZW50RGF0YWIGcHJvdG8z"));
      // No dependency descriptors are passed; each name list must keep the descriptor's field
      // order and match the CLR property names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.EventData), global::UFramework.EventData.Parser, new[]{ "Id", "Descript", "Event", "Param1", "Param2" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.EventData_ARRAY), global::UFramework.EventData_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
