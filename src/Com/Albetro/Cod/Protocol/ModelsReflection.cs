#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  /// <summary>Holder for reflection information generated from models.proto</summary>
  public static class ModelsReflection {

    #region Descriptor
    /// <summary>File descriptor for models.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached descriptor without doing any work itself. Because the class has a
      // static constructor, the runtime runs that constructor before this getter first executes,
      // so callers always see the fully built descriptor and never a half-initialised one. If the
      // constructor threw, for example on malformed Base64 or a type list that does not match the
      // bytes, every later read of this property throws TypeInitializationException instead of
      // returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Holds the single FileDescriptor for models.proto. It is not marked readonly, but in this
    /// class it is assigned only once, in the static constructor, and is exposed read-only through
    /// Descriptor. All enums and messages listed in the constructor hang off this one object, so
    /// its contents are shared process-wide for every lookup that goes through it.
    /// </summary>
    static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once per application domain, and the runtime serialises it, so concurrent first
    /// readers of Descriptor wait instead of building two descriptors. Its work happens in two
    /// steps in a fixed order. First the descriptor bytes are decoded. Then they are handed,
    /// together with the CLR type map, to the protobuf runtime. The order matters because
    /// FromGeneratedCode needs the complete byte array, so the Base64 text must decode without
    /// error before any type can be linked.
    /// </summary>
    static ModelsReflection() {
      // string.Concat joins the chunks with no separators, so the chunk boundaries carry no
      // meaning and only the joined text must be valid Base64. Convert.FromBase64String throws
      // FormatException on any invalid character or bad padding. That failure would surface as a
      // type-initialisation failure of this class. The resulting bytes are a serialised file
      // descriptor for models.proto. Editing any chunk by hand would change those bytes and could
      // make them disagree with the CLR types listed below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgxtb2RlbHMucHJvdG8SGWNvbS5lbGV4dGVjaC5jb2QucHJvdG9jb2wiUwoL",
            "UmVzb3VyY2VNc2cSNQoEdHlwZRgBIAEoDjInLmNvbS5lbGV4dGVjaC5jb2Qu",
            "cHJvdG9jb2wuUmVzb3VyY2VUeXBlEg0KBWNvdW50GAIgASgFIiYKDlRpbGVD",
            "b29yZGluYXRlEgkKAVgYASABKAUSCQoBWhgCIAEoBSKABAoKV29ybGRQb2lu",
            "dBIMCgRVVUlEGAEgASgDEjgKBWNvb3JkGAIgASgLMikuY29tLmVsZXh0ZWNo",
            "LmNvZC5wcm90b2NvbC5UaWxlQ29vcmRpbmF0ZRJCCgRUeXBlGAMgASgOMjQu",
            "Y29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5Xb3JsZFBvaW50LldvcmxkUG9p",
            "bnRUeXBlEhAKCEhvc3RVVUlEGAQgASgDEjcKCXBsYXllck1zZxgFIAEoCzIk",
            "LmNvbS5lbGV4dGVjaC5jb2QucHJvdG9jb2wuUGxheWVyTXNnEjkKCm1vbnN0",
            "ZXJNc2cYBiABKAsyJS5jb20uZWxleHRlY2guY29kLnByb3RvY29sLk1vbnN0",
            "ZXJNc2cSQgoNcmVzb3VyY2VGaWVsZBgHIAEoCzIrLmNvbS5lbGV4dGVjaC5j",
            "b2QucHJvdG9jb2wuUmVzb3VyY2VGaWVsZE1zZyKbAQoOV29ybGRQb2ludFR5",
            "cGUSCAoETm9uZRAAEggKBFVzZXIQARIMCghVc2VyRnVuMRACEgwKCFVzZXJG",
            "dW4yEAMSDAoIVXNlckZ1bjMQBBIMCghVc2VyRnVuNBAFEgwKCFVzZXJGdW41",
            "EAYSDAoIVXNlckZ1bjYQBxIMCghSZXNvdXJjZRAIEgYKAk5QEAkSCwoHTU9O",
            "U1RFUhAKIqUCChBSZXNvdXJjZUZpZWxkTXNnEhcKD3Jlc291cmNlRmllbGRJ",
            "ZBgBIAEoBRIWCg5mb3JtYXRpb25JbmRleBgCIAEoBRINCgVibG9vZBgDIAEo",
            "BRIQCghibG9vZE1heBgEIAEoBRIVCg1jb3VudGRvd25UaW1lGAUgASgDEhAK",
            "CGhvc3ROYW1lGAYgASgJEhQKDGluY3JlYXNlVGltZRgHIAEoAxITCgtwcm90",
            "ZWN0VGltZRgIIAEoBRI+CgZzdGF0dXMYCSABKA4yLi5jb20uZWxleHRlY2gu",
            "Y29kLnByb3RvY29sLlJlc291cmNlRmllbGRTdGF0dXMSEwoLY29sbGVjdFRp",
            "bWUYCiABKAMSFgoOY29sbGVjdE1heFRpbWUYCyABKAMiOAoJUGxheWVyTXNn",
            "EgwKBGdvbGQYASABKAUSCwoDb2lsGAIgASgFEhAKCG5pY2tOYW1lGAMgASgJ",
            "Ih8KCk1vbnN0ZXJNc2cSEQoJbW9uc3RlcklkGAEgASgFIqYHCglRdWV1ZUlu",
            "Zm8SCwoDcWlkGAEgASgJEjIKBHR5cGUYAiABKA4yJC5jb20uZWxleHRlY2gu",
            "Y29kLnByb3RvY29sLlF1ZXVlVHlwZRIOCgZpdGVtSWQYAyABKAkSDQoFcGFy",
            "YW0YBCABKAkSEQoJc3RhcnRUaW1lGAUgASgDEhIKCmZpbmlzaFRpbWUYBiAB",
            "KAMSEQoJdG90YWxUaW1lGAggASgDEjYKBnN0YXR1cxgJIAEoDjImLmNvbS5l",
            "bGV4dGVjaC5jb2QucHJvdG9jb2wuUXVldWVTdGF0dXMSRgoKbWFyY2hRdWV1",
            "ZRgKIAEoCzIyLmNvbS5lbGV4dGVjaC5jb2QucHJvdG9jb2wuUXVldWVJbmZv",
            "Lk1hcmNoUXVldWVNc2cSFgoOYWN0aXZlUGxheWVySWQYCyABKAMSFwoPcGFz",
            "c2l2ZVBsYXllcklkGAwgASgDEkoKDGNvbGxlY3RRdWV1ZRgNIAEoCzI0LmNv",
            "bS5lbGV4dGVjaC5jb2QucHJvdG9jb2wuUXVldWVJbmZvLkNvbGxlY3RRdWV1",
            "ZU1zZxqxAwoNTWFyY2hRdWV1ZU1zZxIMCgRVVUlEGAEgASgDEkwKBXN0YXRl",
            "GAIgASgOMj0uY29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5RdWV1ZUluZm8u",
            "TWFyY2hRdWV1ZU1zZy5NYXJjaFN0YXRlEjcKBEZyb20YAyABKAsyKS5jb20u",
            "ZWxleHRlY2guY29kLnByb3RvY29sLlRpbGVDb29yZGluYXRlEjUKAlRvGAQg",
            "ASgLMikuY29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5UaWxlQ29vcmRpbmF0",
            "ZRIzCgVNVHlwZRgFIAEoDjIkLmNvbS5lbGV4dGVjaC5jb2QucHJvdG9jb2wu",
            "TWFyY2hUeXBlEhEKCXNwb25zb3JJZBgGIAEoAxIZChF1c2VTcGVlZEl0ZW1D",
            "b3VudBgHIAEoBRI7CgtNYXJjaEFjdGlvbhgIIAEoDjImLmNvbS5lbGV4dGVj",
            "aC5jb2QucHJvdG9jb2wuTWFyY2hBY3Rpb24iNAoKTWFyY2hTdGF0ZRIJCgVH",
            "b091dBAAEgoKBkdvQmFjaxABEg8KC01hcmNoQmF0dGxlEAIaTgoPQ29sbGVj",
            "dFF1ZXVlTXNnEjsKCHBvc2l0aW9uGAEgASgLMikuY29tLmVsZXh0ZWNoLmNv",
            "ZC5wcm90b2NvbC5UaWxlQ29vcmRpbmF0ZSK1AgoLQnVpbGRpbmdNc2cSEgoK",
            "YnVpbGRpbmdJZBgBIAEoBRILCgNiaWQYBSABKAMSVAoQYnVpbGRpbmdSZXNv",
            "dXJjZRgGIAMoCzI6LmNvbS5lbGV4dGVjaC5jb2QucHJvdG9jb2wuQnVpbGRp",
            "bmdNc2cuQnVpbGRpbmdSZXNvdXJjZU1zZxIRCgl0aW1lc3RhbXAYByABKAMa",
            "mwEKE0J1aWxkaW5nUmVzb3VyY2VNc2cSPQoMcmVzb3VyY2VUeXBlGAEgASgO",
            "MicuY29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5SZXNvdXJjZVR5cGUSFQoN",
            "cmVzb3VyY2VWYWx1ZRgCIAEoBRIUCgx2YWx1ZVBlckhvdXIYAyABKAUSGAoQ",
            "cmVzb3VyY2VWYWx1ZU1heBgEIAEoBSIuCg1Qcm90b0FybXNJbmZvEg4KBmFy",
            "bXNJZBgBIAEoBRINCgVjb3VudBgCIAEoBSK4AgoOUHJvdG9Bcm1zUXVldWUS",
            "CgoCaWQYASABKAMSDgoGYXJteUlkGAIgASgFEhEKCXRvdGFsVGltZRgDIAEo",
            "AxIbChNyZW1haW5DYWxjdWxhdGVUaW1lGAQgASgDEg0KBWNvdW50GAUgASgF",
            "EhQKDGJhY2tsb2dDb3VudBgGIAEoBRISCgpzaW5nbGVUaW1lGAcgASgFEjIK",
            "BHR5cGUYCCABKA4yJC5jb20uZWxleHRlY2guY29kLnByb3RvY29sLlF1ZXVl",
            "VHlwZRI2CgZzdGF0dXMYCSABKA4yJi5jb20uZWxleHRlY2guY29kLnByb3Rv",
            "Y29sLlF1ZXVlU3RhdHVzEhAKCGFybXNUeXBlGAogASgFEhAKCG1hcmtUaW1l",
            "GAsgASgDEhEKCXRyYWludHlwZRgMIAEoBSJeCgpSZXdhcmRJbmZvEjUKBHR5",
            "cGUYASABKA4yJy5jb20uZWxleHRlY2guY29kLnByb3RvY29sLlJlc291cmNl",
            "VHlwZRIKCgJpZBgCIAEoBRINCgV2YWx1ZRgDIAEoBSJ2Cg1NYWlsU3RhdGVJ",
            "bmZvEgoKAmlkGAEgASgJEjMKBXN0YXRlGAIgASgOMiQuY29tLmVsZXh0ZWNo",
            "LmNvZC5wcm90b2NvbC5NYWlsU3RhdGUSEwoLcmV3YXJkU3RhdGUYAyABKAgS",
            "DwoHdXBkVGltZRgEIAEoAyLkBAoNUHJvdG9NYWlsSW5mbxIKCgJpZBgBIAEo",
            "CRJJCgtjb250ZW50VHlwZRgCIAEoDjI0LmNvbS5lbGV4dGVjaC5jb2QucHJv",
            "dG9jb2wuUHJvdG9NYWlsSW5mby5Db250ZW50VHlwZRINCgV0aXRsZRgDIAEo",
            "CRIPCgdjb250ZW50GAQgASgJEg8KB3JlY1RpbWUYBSABKAMSMwoFc3RhdGUY",
            "BiABKA4yJC5jb20uZWxleHRlY2guY29kLnByb3RvY29sLk1haWxTdGF0ZRIx",
            "CgR0eXBlGAcgASgOMiMuY29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5NYWls",
            "VHlwZRJFCgdzdWJUeXBlGAggASgOMjQuY29tLmVsZXh0ZWNoLmNvZC5wcm90",
            "b2NvbC5Qcm90b01haWxJbmZvLk1haWxTdWJUeXBlEhMKC3Jld2FyZFN0YXRl",
            "GAkgASgIEjYKB3Jld2FyZHMYCiADKAsyJS5jb20uZWxleHRlY2guY29kLnBy",
            "b3RvY29sLlJld2FyZEluZm8SQQoOdGlsZUNvb3JkaW5hdGUYCyABKAsyKS5j",
            "b20uZWxleHRlY2guY29kLnByb3RvY29sLlRpbGVDb29yZGluYXRlEg8KB3Vw",
            "ZFRpbWUYDCABKAMSDgoGc2VuZGVyGA0gASgJEgsKA3BpYxgOIAEoCSImCgtD",
            "b250ZW50VHlwZRILCgdDb252ZXJ0EAASCgoGT3JpZ2luEAEiNgoLTWFpbFN1",
            "YlR5cGUSCgoGTm9ybWFsEAASCQoFU2NvdXQQARIHCgNQVlAQAhIHCgNQVkUQ",
            "AyKbAQoJUHJvdG9IZXJvEg4KBnR5cGVJZBgBIAEoBRIKCgJpZBgCIAEoBRIK",
            "CgJocBgDIAEoBRINCgVsZXZlbBgEIAEoBRILCgNleHAYBSABKAUSDgoGYXJt",
            "c0lkGAYgASgFEgwKBHJhbmsYByABKAUSDQoFa2V5SWQYCCABKAMSDAoEc3Rh",
            "chgJIAEoBRIPCgdhcm1zTnVtGAogASgFIlcKCVByb3RvSXRlbRIKCgJpZBgB",
            "IAEoAxIOCgZpdGVtSWQYAiABKAUSDQoFY291bnQYAyABKAUSEAoIZ2FpblRp",
            "bWUYBCABKAMSDQoFaXNOZXcYBSABKAUiPgoIUHJvdG9QdmUSCgoCaWQYASAB",
            "KAUSDgoGc3RhdHVzGAIgASgIEhYKDmNvbmRpdGlvblR5cGVzGAMgAygFIkcK",
            "DlByb3RvSW5wdXRBcm15EgsKA1VpZBgBIAEoAxISCgpFbnRyYW5jZUlkGAIg",
            "ASgDEhQKDEFybXlDb25maWdJZBgDIAEoAyJBCg9QdnBQbGF5ZXJDb25maWcS",
            "CwoDVWlkGAEgASgDEhIKClBsYXllck5hbWUYAiABKAkSDQoFTGV2ZWwYAyAB",
            "KAUitgMKCVByb3RvQXJteRIKCgJJZBgBIAEoBRIMCgROYW1lGAIgASgJEgsK",
            "A0FybRgDIAEoBRIKCgJBVBgEIAEoBRITCgtBdGtUb0dyb3VuZBgFIAEoBRIQ",
            "CghBdGtUb0FpchgGIAEoBRIMCgRTaXplGAcgASgFEhEKCUhwUGVyVW5pdBgI",
            "IAEoBRIOCgZFQ291bnQYCSABKAUSCwoDRGVmGAogASgFEg0KBVNwZWVkGAsg",
            "ASgFEgoKAkNkGAwgASgFEg0KBVJhbmdlGA0gASgFEhMKC0Zvcm1hdGlvbklk",
            "GA4gASgFEg4KBlBTcGVlZBgPIAEoBRIUCgxUYXJnZXRTZWxlY3QYECABKAUS",
            "EgoKRGFtYWdlVHlwZRgRIAEoBRIRCglBcm1vclR5cGUYEiABKAUSCwoDaGl0",
            "GBMgASgFEg0KBWRvZGdlGBQgASgFEhAKCGNyaXRSYXRlGBUgASgFEhQKDGFu",
            "dGlDcml0UmF0ZRgWIAEoBRIOCgZoZXJvSWQYFyABKAUSEQoJaGVyb1NraWxs",
            "GBggAygFEg8KB2NvbW1hbmQYGSABKAUSDQoFYnJhdmUYGiABKAUiSAoOUHJv",
            "dG9UcmFuc2Zvcm0SDAoEUG9zWBgBIAEoAhIMCgRQb3NZGAIgASgCEgwKBFBv",
            "c1oYAyABKAISDAoEUG9zRBgEIAEoBSJjCgxSZWN0SW5mb0xpc3QSDAoEdHlw",
            "ZRgBIAEoBRINCgVpbmRleBgCIAEoBRI2CglyZWN0SW5mb3MYAyADKAsyIy5j",
            "b20uZWxleHRlY2guY29kLnByb3RvY29sLlJlY3RJbmZvIpYBCghSZWN0SW5m",
            "bxIOCgZIZXJvSWQYASABKAUSDgoGQXJtc0lkGAIgASgFEgwKBFBvc1gYAyAB",
            "KAISDAoEUG9zWRgEIAEoAhIMCgRQb3NaGAUgASgCEgwKBFBvc0QYBiABKAUS",
            "DwoHYmxvY2tJZBgHIAEoCRILCgNoaWQYCCABKAMSFAoMYXJteVF1YW50aXR5",
            "GAkgASgFIv8BCg9Qcm90b1BsYXllckRhdGESEAoIcGxheWVySWQYASABKAMS",
            "EAoIbmlja05hbWUYAiABKAkSDAoEaWNvbhgDIAEoCRINCgVsZXZlbBgEIAEo",
            "BRIQCgh2aXBMZXZlbBgFIAEoBRIRCglyYW5rTGV2ZWwYBiABKAUSOQoJcmVz",
            "b3VyY2VzGAcgAygLMiYuY29tLmVsZXh0ZWNoLmNvZC5wcm90b2NvbC5SZXNv",
            "dXJjZU1zZxIRCglmb3JtYXRpb24YCCABKAUSOAoFY29vcmQYCSABKAsyKS5j",
            "b20uZWxleHRlY2guY29kLnByb3RvY29sLlRpbGVDb29yZGluYXRlIqMBChRS",
            "ZXNvdXJjZUZpZWxkTGlzdE1zZxI4CgVjb29yZBgBIAEoCzIpLmNvbS5lbGV4",
            "dGVjaC5jb2QucHJvdG9jb2wuVGlsZUNvb3JkaW5hdGUSEAoIaXNCYXR0bGUY",
            "AiABKAgSFgoOZm9ybWF0aW9uSW5kZXgYAyABKAUSEgoKb3V0cHV0VGltZRgE",
            "IAEoAxITCgtwcm90ZWN0VGltZRgFIAEoBSrdAgoMUmVzb3VyY2VUeXBlEggK",
            "BE5PTkUQABIHCgNDQU4QARIJCgVTVEVFTBACEgcKA09JTBADEg8KC1RPTUJB",
            "UlRISVRFEAQSCAoER09MRBAKEgcKA0VYUBALEgkKBVBPSU5UEAwSEQoNR0FN",
            "RV9DVVJSRU5DWRANEhUKEVJFQ0hBUkdFX0NVUlJFTkNZEA4SDgoKUE9QVUxB",
            "VElPThAPEhEKDVJFU09VUkNFRklFTEQQEBILCgdFWFBMT0lUEBESCwoHQ0FO",
            "X01BWBAVEg0KCVNURUVMX01BWBAWEgsKB09JTF9NQVgQFxITCg9UT01CQVJU",
            "SElURV9NQVgQGBIMCghHT0xEX01BWBAfEg0KCVBPSU5UX01BWBAgEhIKDlBP",
            "UFVMQVRJT05fTUFYECESFQoRUkVTT1VSQ0VGSUVMRF9NQVgQIhIXChNXT1VO",
            "REVEX1NPTERJRVJfTUFYECMqxwMKEEJ1aWxkaW5nRnVuY3Rpb24SDgoKTk9O",
            "RV9JREVBTBAAEhAKC0NBTl9PVVRfUFVUEJFOEhIKDVNURUVMX09VVF9QVVQQ",
            "kk4SEAoLT0lMX09VVF9QVVQQk04SGAoTVE9NQkFSVEhJVEVfT1VUX1BVVBCU",
            "ThIYChNDQU5fT1VUX1BVVF9TVE9SQUdFEJtOEhoKFVNURUVMX09VVF9QVVRf",
            "U1RPUkFHRRCcThIYChNPSUxfT1VUX1BVVF9TVE9SQUdFEJ1OEiAKG1RPTUJB",
            "UlRISVRFX09VVF9QVVRfU1RPUkFHRRCeThITCg5DQU5fU0FGRV9ERVBPVBCl",
            "ThIVChBTVEVFTF9TQUZFX0RFUE9UEKZOEhMKDk9JTF9TQUZFX0RFUE9UEKdO",
            "EhsKFlRPTUJBUlRISVRFX1NBRkVfREVQT1QQqE4SDwoKQ0FOX01BWF9VUBCv",
            "ThIRCgxTVEVFTF9NQVhfVVAQsE4SDwoKT0lMX01BWF9VUBCxThIXChJUT01C",
            "QVJUSElURV9NQVhfVVAQsk4SFgoRUE9QVUxBVElPTl9NQVhfVVAQs04SGwoW",
            "V09VTkRFRF9TT0xESUVSX01BWF9VUBC1TipbCglRdWV1ZVR5cGUSCQoFTWFy",
            "Y2gQABIJCgVCdWlsZBABEg0KCUFybXNCdWlsZBACEgsKB0NvbGxlY3QQAxIL",
            "CgdTdGF0aW9uEAQSDwoLQ3VyZVNvbGlkZXIQBSotCgtRdWV1ZVN0YXR1cxIK",
            "CgZVbmtub3cQABIICgRJZGxlEAESCAoEQnVzeRACKuMBChBCdWlsZGluZ0V4",
            "Y2hhbmdlEhIKDkVYQ0hBTkdFX05PVVNFEAASEAoMRVhDSEFOR0VfQ0FOEAES",
            "EgoORVhDSEFOR0VfU1RFRUwQAhIQCgxFWENIQU5HRV9PSUwQAxIYChRFWENI",
            "QU5HRV9UT01CQVJUSElURRAEEhcKE0VYQ0hBTkdFX0JVSUxEX1RJTUUQBRIa",
            "ChZFWENIQU5HRV9SRVNFQVJDSF9USU1FEAYSGQoVRVhDSEFOR0VfUFJPRFVD",
            "VF9USU1FEAcSGQoVRVhDSEFOR0VfUkVDT1ZFUl9USU1FEAgqSwoJTWFpbFN0",
            "YXRlEgkKBVVuVXNlEAASCgoGVW5yZWFkEAESCAoEUmVhZBACEggKBFNhdmUQ",
            "AxIHCgNSdWIQBBIKCgZEZWxldGUQBSp2CghNYWlsVHlwZRIICgRJbmZvEAAS",
            "DAoIQWxsaWFuY2UQARIKCgZCYXR0bGUQAhIMCghBY3Rpdml0eRADEgoKBlN0",
            "dWRpbxAEEgoKBlN5c3RlbRAFEgwKCFJ1YmJsaXNoEAYSEgoOUmVzb3VyY2VS",
            "ZXBvcnQQBypWCg9Jbml0RGVmYXVsdFR5cGUSDgoKSW5pdF9Ob1VzZRAAEhEK",
            "DUluaXRfUmVzb3VyY2UQARINCglJbml0X0hlcm8QAhIRCg1Jbml0X0J1aWxk",
            "aW5nEAMqTwoJTWFyY2hUeXBlEgsKB05ldXRyYWwQABIKCgZBdHRhY2sQARIP",
            "CgtVbmRlckF0dGFjaxADEgsKB1NUQVRJT04QBBILCgdDT0xMRUNUEAUqlwEK",
            "E1Jlc291cmNlRmllbGRTdGF0dXMSHgoaUmVzb3VyY2VGaWVsZFN0YXR1c19O",
            "b3JtYWwQABIeChpSZXNvdXJjZUZpZWxkU3RhdHVzX0JhdHRsZRABEh8KG1Jl",
            "c291cmNlRmllbGRTdGF0dXNfU3RhdGlvbhACEh8KG1Jlc291cmNlRmllbGRT",
            "dGF0dXNfQ29sbGVjdBADKqYBCgtNYXJjaEFjdGlvbhIVChFNYXJjaEFjdGlv",
            "bl9Ob3VzZRAAEhYKEk1hcmNoQWN0aW9uX1BsYXllchABEhcKE01hcmNoQWN0",
            "aW9uX01vbnN0ZXIQAhIdChlNYXJjaEFjdGlvbl9SZXNvdXJjZUZpZWxkEAMS",
            "FwoTTWFyY2hBY3Rpb25fQ29sbGVjdBAEEhcKE01hcmNoQWN0aW9uX1N0YXRp",
            "b24QBUIkCiBjb20uZWxleHRlY2guY29kLnByb3RvY29sLm1vZGVsc1ABYgZw",
            "cm90bzM="));
      // The empty FileDescriptor array declares no imported files, so no other descriptor has to
      // be initialised first. Types referenced across messages, such as TileCoordinate inside
      // WorldPoint, are resolved within this file. The first GeneratedClrTypeInfo lists the eleven
      // top-level enums. The array after it lists the top-level messages. The runtime pairs these
      // with the descriptor's declarations by position, so reordering an entry, or renaming a
      // property without updating its string, breaks the mapping. Each message entry gives its
      // type, its static Parser, and property names in field order. It then gives oneof names
      // (null throughout), nested enums such as WorldPointType or MarchState, and nested messages
      // such as MarchQueueMsg, CollectQueueMsg or BuildingResourceMsg.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new System.Type[] {typeof(global::Com.Albetro.Cod.Protocol.ResourceType), typeof(global::Com.Albetro.Cod.Protocol.BuildingFunction), typeof(global::Com.Albetro.Cod.Protocol.QueueType), typeof(global::Com.Albetro.Cod.Protocol.QueueStatus), typeof(global::Com.Albetro.Cod.Protocol.BuildingExchange), typeof(global::Com.Albetro.Cod.Protocol.MailState), typeof(global::Com.Albetro.Cod.Protocol.MailType), typeof(global::Com.Albetro.Cod.Protocol.InitDefaultType), typeof(global::Com.Albetro.Cod.Protocol.MarchType), typeof(global::Com.Albetro.Cod.Protocol.ResourceFieldStatus), typeof(global::Com.Albetro.Cod.Protocol.MarchAction), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ResourceMsg), global::Com.Albetro.Cod.Protocol.ResourceMsg.Parser, new[]{ "Type", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.TileCoordinate), global::Com.Albetro.Cod.Protocol.TileCoordinate.Parser, new[]{ "X", "Z" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.WorldPoint), global::Com.Albetro.Cod.Protocol.WorldPoint.Parser, new[]{ "UUID", "Coord", "Type", "HostUUID", "PlayerMsg", "MonsterMsg", "ResourceField" }, null, new[]{ typeof(global::Com.Albetro.Cod.Protocol.WorldPoint.Types.WorldPointType) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ResourceFieldMsg), global::Com.Albetro.Cod.Protocol.ResourceFieldMsg.Parser, new[]{ "ResourceFieldId", "FormationIndex", "Blood", "BloodMax", "CountdownTime", "HostName", "IncreaseTime", "ProtectTime", "Status", "CollectTime", "CollectMaxTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.PlayerMsg), global::Com.Albetro.Cod.Protocol.PlayerMsg.Parser, new[]{ "Gold", "Oil", "NickName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.MonsterMsg), global::Com.Albetro.Cod.Protocol.MonsterMsg.Parser, new[]{ "MonsterId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.QueueInfo), global::Com.Albetro.Cod.Protocol.QueueInfo.Parser, new[]{ "Qid", "Type", "ItemId", "Param", "StartTime", "FinishTime", "TotalTime", "Status", "MarchQueue", "ActivePlayerId", "PassivePlayerId", "CollectQueue" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg), global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Parser, new[]{ "UUID", "State", "From", "To", "MType", "SponsorId", "UseSpeedItemCount", "MarchAction" }, null, new[]{ typeof(global::Com.Albetro.Cod.Protocol.QueueInfo.Types.MarchQueueMsg.Types.MarchState) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg), global::Com.Albetro.Cod.Protocol.QueueInfo.Types.CollectQueueMsg.Parser, new[]{ "Position" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.BuildingMsg), global::Com.Albetro.Cod.Protocol.BuildingMsg.Parser, new[]{ "BuildingId", "Bid", "BuildingResource", "Timestamp" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg), global::Com.Albetro.Cod.Protocol.BuildingMsg.Types.BuildingResourceMsg.Parser, new[]{ "ResourceType", "ResourceValue", "ValuePerHour", "ResourceValueMax" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoArmsInfo), global::Com.Albetro.Cod.Protocol.ProtoArmsInfo.Parser, new[]{ "ArmsId", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoArmsQueue), global::Com.Albetro.Cod.Protocol.ProtoArmsQueue.Parser, new[]{ "Id", "ArmyId", "TotalTime", "RemainCalculateTime", "Count", "BacklogCount", "SingleTime", "Type", "Status", "ArmsType", "MarkTime", "Traintype" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.RewardInfo), global::Com.Albetro.Cod.Protocol.RewardInfo.Parser, new[]{ "Type", "Id", "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.MailStateInfo), global::Com.Albetro.Cod.Protocol.MailStateInfo.Parser, new[]{ "Id", "State", "RewardState", "UpdTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoMailInfo), global::Com.Albetro.Cod.Protocol.ProtoMailInfo.Parser, new[]{ "Id", "ContentType", "Title", "Content", "RecTime", "State", "Type", "SubType", "RewardState", "Rewards", "TileCoordinate", "UpdTime", "Sender", "Pic" }, null, new[]{ typeof(global::Com.Albetro.Cod.Protocol.ProtoMailInfo.Types.ContentType), typeof(global::Com.Albetro.Cod.Protocol.ProtoMailInfo.Types.MailSubType) }, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoHero), global::Com.Albetro.Cod.Protocol.ProtoHero.Parser, new[]{ "TypeId", "Id", "Hp", "Level", "Exp", "ArmsId", "Rank", "KeyId", "Star", "ArmsNum" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoItem), global::Com.Albetro.Cod.Protocol.ProtoItem.Parser, new[]{ "Id", "ItemId", "Count", "GainTime", "IsNew" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoPve), global::Com.Albetro.Cod.Protocol.ProtoPve.Parser, new[]{ "Id", "Status", "ConditionTypes" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoInputArmy), global::Com.Albetro.Cod.Protocol.ProtoInputArmy.Parser, new[]{ "Uid", "EntranceId", "ArmyConfigId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.PvpPlayerConfig), global::Com.Albetro.Cod.Protocol.PvpPlayerConfig.Parser, new[]{ "Uid", "PlayerName", "Level" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoArmy), global::Com.Albetro.Cod.Protocol.ProtoArmy.Parser, new[]{ "Id", "Name", "Arm", "AT", "AtkToGround", "AtkToAir", "Size", "HpPerUnit", "ECount", "Def", "Speed", "Cd", "Range", "FormationId", "PSpeed", "TargetSelect", "DamageType", "ArmorType", "Hit", "Dodge", "CritRate", "AntiCritRate", "HeroId", "HeroSkill", "Command", "Brave" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoTransform), global::Com.Albetro.Cod.Protocol.ProtoTransform.Parser, new[]{ "PosX", "PosY", "PosZ", "PosD" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.RectInfoList), global::Com.Albetro.Cod.Protocol.RectInfoList.Parser, new[]{ "Type", "Index", "RectInfos" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.RectInfo), global::Com.Albetro.Cod.Protocol.RectInfo.Parser, new[]{ "HeroId", "ArmsId", "PosX", "PosY", "PosZ", "PosD", "BlockId", "Hid", "ArmyQuantity" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ProtoPlayerData), global::Com.Albetro.Cod.Protocol.ProtoPlayerData.Parser, new[]{ "PlayerId", "NickName", "Icon", "Level", "VipLevel", "RankLevel", "Resources", "Formation", "Coord" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Com.Albetro.Cod.Protocol.ResourceFieldListMsg), global::Com.Albetro.Cod.Protocol.ResourceFieldListMsg.Parser, new[]{ "Coord", "IsBattle", "FormationIndex", "OutputTime", "ProtectTime" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
