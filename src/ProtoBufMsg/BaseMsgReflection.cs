#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {

  /// <summary>Holder for reflection information generated from BaseMsg.proto</summary>
  public static class BaseMsgReflection {

    #region Descriptor
    /// <summary>File descriptor for BaseMsg.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this first runs the static constructor, so callers get the built descriptor; if
      // building failed, the access throws TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor and not reassigned anywhere else in the class.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once, before the first use of the class, even when several
    /// threads touch the class at the same time.
    /// </summary>
    static BaseMsgReflection() {
      // The serialized descriptor is stored as Base64 text split into string pieces: Concat joins
      // the pieces and FromBase64String turns them into bytes. Malformed text would make
      // FromBase64String throw FormatException, which surfaces as a TypeInitializationException on
      // first use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg1CYXNlTXNnLnByb3RvEgtQcm90b0J1Zk1zZyKDAgoHQmFzZU1zZxIpCgdt",
            "c2dUeXBlGAEgASgOMhguUHJvdG9CdWZNc2cuTWVzc2FnZVR5cGUSKgoGdHlw",
            "ZUlkGAIgASgOMhouUHJvdG9CdWZNc2cuTWVzc2FnZVR5cGVJZBIQCghtc2dT",
            "ZXFJZBgDIAEoDRIrCgpyZXN1bHRDb2RlGAQgASgOMhcuUHJvdG9CdWZNc2cu",
            "UmVzdWx0Q29kZRILCgN1aWQYBSABKAMSCwoDc2lkGAYgASgFEgsKA3NlcRgH",
            "IAEoBRIMCgRzY21kGAggASgFEgwKBHNpZ24YCSABKAUSEQoJdGltZXN0YW1w",
            "GAogASgDEgwKBGRhdGEYCyABKAwqTgoLTWVzc2FnZVR5cGUSDwoLTVNHX1JF",
            "UVVFU1QQABIOCgpNU0dfTk9USUZZEAESEAoMTVNHX1JFU1BPTlNFEAISDAoI",
            "TVNHX1BVU0gQAyq4BAoNTWVzc2FnZVR5cGVJZBIJCgVMb2dpbhAAEg0KCUJl",
            "YXRIZWFydBABEhIKDlBsYXllclJlc291cmNlEAISDgoKUGxheWVySW5mbxAD",
            "Eg8KC1BsYXllckd1aWRlEAQSEAoMQnVpbGRpbmdMaXN0EGUSEQoNQnVpbGRp",
            "bmdCdWlsZBBmEhMKD0J1aWxkaW5nVXBncmFkZRBnEhMKD0J1aWxkaW5nU3Bl",
            "ZWR1cBBoEhcKE0J1aWxkaW5nUmVzb3VyY2VSZWMQaRIXChNCdWlsZGluZ0J1",
            "eVJlc291cmNlEGoSFAoQUHVzaEJ1aWxkaW5nSW5mbxBrEg0KCFB2ZUJlZ2lu",
            "EMkBEgsKBlB2ZUVuZBDKARIOCglRdWV1ZUxpc3QQrQISEQoMUXVldWVTcGVl",
            "ZFVwEK4CEhEKDFZpZXdwb3J0TGlzdBCRAxISCg1NYXJjaEluZm9MaXN0EPUD",
            "Eg8KCk1hcmNoU3RhcnQQ9gMSDQoITWFyY2hFbmQQ9wMSEgoNUFZQSW5mb1Vw",
            "bG9hZBD4AxISCg1Gb3JtYXRpb25JbmZvEPkDEhQKD0Zvcm1hdGlvbkNoYW5n",
            "ZRD6AxIOCglQdnBSZXBsYXkQ+wMSDQoITWFpbEluZm8Q2QQSDQoITWFpbE1h",
            "cmsQ2gQSDQoITWFpbFRha2UQ2wQSFwoSTWFpbFNlbmRTeXN0ZW1NYWlsENwE",
            "Eg0KCEFybXNJbmZvEL0FEhgKE0FybXNQcm9kdWN0aW9uQXBwbHkQvgUqtwIK",
            "ClJlc3VsdENvZGUSDQoJUkVTVUxUX09LEAASEAoMUkVTVUxUX0VSUk9SEAES",
            "FwoTUkVTVUxUX1BMQVlFUl9FUlJPUhACEhYKElBPSU5UX0lOU1VGRklDSUVO",
            "VBALEhIKDVBWRV9JTl9CQVRUTEUQyQESFwoSUFZFX0xFVkVMX0lEX0VSUk9S",
            "EMoBEhsKFlBWRV9QUkVfTEVWRUxfTk9UX09QRU4QywESEwoOUFZFX0hFUk9f",
            "RVJST1IQzAESFgoRUFZFX05PVF9SRVFfQkVHSU4QzQESFAoPUFZFX1RPS0VO",
            "X0VSUk9SEM4BEh0KGFFVRVVFX01BUkNIX1RBUkdFVF9FUlJPUhCtAhITCg5N",
            "QUlMX01BWF9FUlJPUhDZBBIWChFBUk1TX1VOTE9DS19FUlJPUhC9BSo4CgdT",
            "ZXJ2aWNlEhUKEVNFUlZJQ0VfQ09OTkVDVE9SEAASFgoSU0VSVklDRV9HQU1F",
            "U0VSVkVSEAEq6QEKDFJlc291cmNlVHlwZRIICgROT05FEAASBwoDQ0FOEAES",
            "CQoFU1RFRUwQAhIHCgNPSUwQAxIPCgtUT01CQVJUSElURRAEEggKBEdPTEQQ",
            "ChIHCgNFWFAQCxIJCgVQT0lOVBAMEhEKDUdBTUVfQ1VSUkVOQ1kQDRIVChFS",
            "RUNIQVJHRV9DVVJSRU5DWRAOEgsKB0NBTl9NQVgQFRINCglTVEVFTF9NQVgQ",
            "FhILCgdPSUxfTUFYEBcSEwoPVE9NQkFSVEhJVEVfTUFYEBgSDAoIR09MRF9N",
            "QVgQHxINCglQT0lOVF9NQVgQICqSAwoQQnVpbGRpbmdGdW5jdGlvbhIOCgpO",
            "T05FX0lERUFMEAASEAoLQ0FOX09VVF9QVVQQkU4SEgoNU1RFRUxfT1VUX1BV",
            "VBCSThIQCgtPSUxfT1VUX1BVVBCTThIYChNUT01CQVJUSElURV9PVVRfUFVU",
            "EJROEhgKE0NBTl9PVVRfUFVUX1NUT1JBR0UQm04SGgoVU1RFRUxfT1VUX1BV",
            "VF9TVE9SQUdFEJxOEhgKE09JTF9PVVRfUFVUX1NUT1JBR0UQnU4SIAobVE9N",
            "QkFSVEhJVEVfT1VUX1BVVF9TVE9SQUdFEJ5OEhMKDkNBTl9TQUZFX0RFUE9U",
            "EKVOEhUKEFNURUxMX1NBRkVfREVQT1QQpk4SEwoOT0lMX1NBRkVfREVQT1QQ",
            "p04SGwoWVE9NQkFSVEhJVEVfU0FGRV9ERVBPVBCoThIPCgpDQU5fTUFYX1VQ",
            "EK9OEhEKDFNURUxMX01BWF9VUBCwThIPCgpPSUxfTUFYX1VQELFOEhcKElRP",
            "TUJBUlRISVRFX01BWF9VUBCyTkIlChJjb20uZWxleC5hb2sucHJvdG9CD0dh",
            "bWVQcm90b0NvbW1vbmIGcHJvdG8z"));
      // The empty array means the descriptor depends on no other proto files. The first array
      // lists the six enum CLR types in order. The nested entry ties BaseMsg to its parser and to
      // eleven property names, which are matched by position to the fields in the embedded
      // descriptor. The three nulls mean BaseMsg has no oneofs, no nested enums and no nested
      // message types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ProtoBufMsg.MessageType), typeof(global::ProtoBufMsg.MessageTypeId), typeof(global::ProtoBufMsg.ResultCode), typeof(global::ProtoBufMsg.Service), typeof(global::ProtoBufMsg.ResourceType), typeof(global::ProtoBufMsg.BuildingFunction), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::ProtoBufMsg.BaseMsg), global::ProtoBufMsg.BaseMsg.Parser, new[]{ "MsgType", "TypeId", "MsgSeqId", "ResultCode", "Uid", "Sid", "Seq", "Scmd", "Sign", "Timestamp", "Data" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
