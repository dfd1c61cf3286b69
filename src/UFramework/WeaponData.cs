/*
 * Defines the WeaponData protobuf message, a flat record of twelve int fields and two float fields
 * (FireRate and ReloadSpeed), plus WeaponData_ARRAY, which wraps a list of WeaponData.
 * WeaponDataReflection builds the file descriptor once in its static constructor, and both message
 * types read their Descriptor from it by index. Serialization goes through WriteTo and
 * CalculateSize, which skip zero-valued fields the same way, and parsing goes through Parser,
 * which fills a new instance via MergeFrom(CodedInputStream). MergeFrom(WeaponData) overlays only
 * the non-zero fields of another instance onto this one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from xlsx_proto/WeaponData.proto</summary>
  public static class WeaponDataReflection {
    #region Descriptor
    /// <summary>
    /// First access runs the static constructor, so the descriptor is ready before any Descriptor
    /// property of the message types returns.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static WeaponDataReflection() {
      // The embedded bytes are the serialized descriptor; the message and field layout it
      // describes must agree with the tags used in WriteTo and MergeFrom below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cht4bHN4X3Byb3RvL1dlYXBvbkRhdGEucHJvdG8SCnVGcmFtZXdvcmsiiQIK",
            "CldlYXBvbkRhdGESCgoCSWQYASABKAUSEAoIV2VhcG9uSWQYAiABKAUSDwoH",
            "UXVhbGl0eRgDIAEoBRIOCgZBdHRhY2sYBCABKAUSDQoFUmFuZ2UYBSABKAUS",
            "EAoIRmlyZVJhdGUYBiABKAISEAoIQWNhbHJhY3kYByABKAUSEwoLQ29uc2lz",
            "dGVuY3kYCCABKAUSEwoLRmxleGliaWxpdHkYCSABKAUSEAoIQ2xpcFNpemUY",
            "CiABKAUSEwoLUmVsb2FkU3BlZWQYCyABKAISEQoJSG9sZUNvdW50GAwgASgF",
            "EhAKCEFkZGl0aW9uGA0gASgFEhMKC1dlYXBvblNraWxsGA4gASgFIjkKEFdl",
            "YXBvbkRhdGFfQVJSQVkSJQoFaXRlbXMYASADKAsyFi51RnJhbWV3b3JrLldl",
            "YXBvbkRhdGFiBnByb3RvMw=="));
      // Builds the descriptor with no dependent files and binds message index 0 to WeaponData and
      // index 1 to WeaponData_ARRAY. The property-name arrays must follow field-number order for
      // reflection and JSON formatting to map fields correctly.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.WeaponData), global::UFramework.WeaponData.Parser, new[]{ "Id", "WeaponId", "Quality", "Attack", "Range", "FireRate", "Acalracy", "Consistency", "Flexibility", "ClipSize", "ReloadSpeed", "HoleCount", "Addition", "WeaponSkill" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.WeaponData_ARRAY), global::UFramework.WeaponData_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// All fields are value types, so the copy constructor and Clone yield a fully independent
  /// instance.
  /// </summary>
  public sealed class WeaponData : pb::IMessage<WeaponData> {
    private static readonly pb::MessageParser<WeaponData> _parser = new pb::MessageParser<WeaponData>(() => new WeaponData());

    public const int IdFieldNumber = 1;
    private int id_;

    public const int WeaponIdFieldNumber = 2;
    private int weaponId_;

    public const int QualityFieldNumber = 3;
    private int quality_;

    public const int AttackFieldNumber = 4;
    private int attack_;

    public const int RangeFieldNumber = 5;
    private int range_;

    /// <summary>
    /// Encoded as a 4-byte fixed32 rather than a varint, unlike the int fields.
    /// </summary>
    public const int FireRateFieldNumber = 6;
    private float fireRate_;

    public const int AcalracyFieldNumber = 7;
    private int acalracy_;

    public const int ConsistencyFieldNumber = 8;
    private int consistency_;

    public const int FlexibilityFieldNumber = 9;
    private int flexibility_;

    public const int ClipSizeFieldNumber = 10;
    private int clipSize_;

    public const int ReloadSpeedFieldNumber = 11;
    private float reloadSpeed_;

    public const int HoleCountFieldNumber = 12;
    private int holeCount_;

    public const int AdditionFieldNumber = 13;
    private int addition_;

    public const int WeaponSkillFieldNumber = 14;
    private int weaponSkill_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponData() {
    }

    /// <summary>
    /// Copies every backing field directly, so no setter logic runs during cloning.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponData(WeaponData other) : this() {
      id_ = other.id_;
      weaponId_ = other.weaponId_;
      quality_ = other.quality_;
      attack_ = other.attack_;
      range_ = other.range_;
      fireRate_ = other.fireRate_;
      acalracy_ = other.acalracy_;
      consistency_ = other.consistency_;
      flexibility_ = other.flexibility_;
      clipSize_ = other.clipSize_;
      reloadSpeed_ = other.reloadSpeed_;
      holeCount_ = other.holeCount_;
      addition_ = other.addition_;
      weaponSkill_ = other.weaponSkill_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<WeaponData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must match the first entry of WeaponDataReflection's type table.
      get { return global::UFramework.WeaponDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public WeaponData Clone() {
      return new WeaponData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WeaponId {
      get { return weaponId_; }
      set {
        weaponId_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Quality {
      get { return quality_; }
      set {
        quality_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Attack {
      get { return attack_; }
      set {
        attack_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Range {
      get { return range_; }
      set {
        range_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float FireRate {
      get { return fireRate_; }
      set {
        fireRate_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Acalracy {
      get { return acalracy_; }
      set {
        acalracy_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Consistency {
      get { return consistency_; }
      set {
        consistency_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Flexibility {
      get { return flexibility_; }
      set {
        flexibility_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ClipSize {
      get { return clipSize_; }
      set {
        clipSize_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float ReloadSpeed {
      get { return reloadSpeed_; }
      set {
        reloadSpeed_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HoleCount {
      get { return holeCount_; }
      set {
        holeCount_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Addition {
      get { return addition_; }
      set {
        addition_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WeaponSkill {
      get { return weaponSkill_; }
      set {
        weaponSkill_ = value;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as WeaponData);
    }

    /// <summary>
    /// Compares all fourteen fields in field order and returns false at the first difference.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(WeaponData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (WeaponId != other.WeaponId) return false;
      if (Quality != other.Quality) return false;
      if (Attack != other.Attack) return false;
      if (Range != other.Range) return false;
      // Float comparison uses ==, so a NaN FireRate never equals another NaN, while -0F equals 0F.
      if (FireRate != other.FireRate) return false;
      if (Acalracy != other.Acalracy) return false;
      if (Consistency != other.Consistency) return false;
      if (Flexibility != other.Flexibility) return false;
      if (ClipSize != other.ClipSize) return false;
      if (ReloadSpeed != other.ReloadSpeed) return false;
      if (HoleCount != other.HoleCount) return false;
      if (Addition != other.Addition) return false;
      if (WeaponSkill != other.WeaponSkill) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Seed 1 XOR each non-zero field hash. For example, Id = 5 alone gives 1 ^ 5 = 4, and equal
      // values in two fields cancel: Id = 1 and WeaponId = 1 give 1 ^ 1 ^ 1 = 1.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (WeaponId != 0) hash ^= WeaponId.GetHashCode();
      if (Quality != 0) hash ^= Quality.GetHashCode();
      if (Attack != 0) hash ^= Attack.GetHashCode();
      if (Range != 0) hash ^= Range.GetHashCode();
      // -0F compares equal to 0F, so a negative-zero FireRate is skipped here and in WriteTo, and
      // it reads back as 0.
      if (FireRate != 0F) hash ^= FireRate.GetHashCode();
      if (Acalracy != 0) hash ^= Acalracy.GetHashCode();
      if (Consistency != 0) hash ^= Consistency.GetHashCode();
      if (Flexibility != 0) hash ^= Flexibility.GetHashCode();
      if (ClipSize != 0) hash ^= ClipSize.GetHashCode();
      if (ReloadSpeed != 0F) hash ^= ReloadSpeed.GetHashCode();
      if (HoleCount != 0) hash ^= HoleCount.GetHashCode();
      if (Addition != 0) hash ^= Addition.GetHashCode();
      if (WeaponSkill != 0) hash ^= WeaponSkill.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field number, each only when non-zero. The single-byte
      // tags are (number << 3) | wire type, so field 14 as a varint is 112.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (WeaponId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(WeaponId);
      }
      if (Quality != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Quality);
      }
      if (Attack != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Attack);
      }
      if (Range != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Range);
      }
      if (FireRate != 0F) {
        // 53 is field 6 with wire type 5 (fixed32), followed by the float's four little-endian
        // bytes.
        output.WriteRawTag(53);
        output.WriteFloat(FireRate);
      }
      if (Acalracy != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Acalracy);
      }
      if (Consistency != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Consistency);
      }
      if (Flexibility != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(Flexibility);
      }
      if (ClipSize != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(ClipSize);
      }
      if (ReloadSpeed != 0F) {
        // 93 is field 11 with wire type 5, the same fixed32 encoding as FireRate.
        output.WriteRawTag(93);
        output.WriteFloat(ReloadSpeed);
      }
      if (HoleCount != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(HoleCount);
      }
      if (Addition != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(Addition);
      }
      if (WeaponSkill != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(WeaponSkill);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every tag here fits in one byte because all field numbers are below 16, which is why each
      // term starts with 1.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (WeaponId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeaponId);
      }
      if (Quality != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quality);
      }
      if (Attack != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attack);
      }
      if (Range != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Range);
      }
      if (FireRate != 0F) {
        // A float always takes exactly four bytes on the wire, so no size computation is needed.
        size += 1 + 4;
      }
      if (Acalracy != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Acalracy);
      }
      if (Consistency != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Consistency);
      }
      if (Flexibility != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Flexibility);
      }
      if (ClipSize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ClipSize);
      }
      if (ReloadSpeed != 0F) {
        size += 1 + 4;
      }
      if (HoleCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HoleCount);
      }
      if (Addition != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Addition);
      }
      if (WeaponSkill != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeaponSkill);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(WeaponData other) {
      // Merging null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A zero in the source never clears a value here: merging Attack = 0 over Attack = 7 keeps
      // 7.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.WeaponId != 0) {
        WeaponId = other.WeaponId;
      }
      if (other.Quality != 0) {
        Quality = other.Quality;
      }
      if (other.Attack != 0) {
        Attack = other.Attack;
      }
      if (other.Range != 0) {
        Range = other.Range;
      }
      if (other.FireRate != 0F) {
        FireRate = other.FireRate;
      }
      if (other.Acalracy != 0) {
        Acalracy = other.Acalracy;
      }
      if (other.Consistency != 0) {
        Consistency = other.Consistency;
      }
      if (other.Flexibility != 0) {
        Flexibility = other.Flexibility;
      }
      if (other.ClipSize != 0) {
        ClipSize = other.ClipSize;
      }
      if (other.ReloadSpeed != 0F) {
        ReloadSpeed = other.ReloadSpeed;
      }
      if (other.HoleCount != 0) {
        HoleCount = other.HoleCount;
      }
      if (other.Addition != 0) {
        Addition = other.Addition;
      }
      if (other.WeaponSkill != 0) {
        WeaponSkill = other.WeaponSkill;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of input; when a tag repeats, the later
      // value replaces the earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed, including an int field sent with an unexpected wire type, is
            // skipped without error.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            WeaponId = input.ReadInt32();
            break;
          }
          case 24: {
            Quality = input.ReadInt32();
            break;
          }
          case 32: {
            Attack = input.ReadInt32();
            break;
          }
          case 40: {
            Range = input.ReadInt32();
            break;
          }
          // Only the fixed32 form of field 6 is recognised; any other wire type for it falls to
          // the default branch and is skipped.
          case 53: {
            FireRate = input.ReadFloat();
            break;
          }
          case 56: {
            Acalracy = input.ReadInt32();
            break;
          }
          case 64: {
            Consistency = input.ReadInt32();
            break;
          }
          case 72: {
            Flexibility = input.ReadInt32();
            break;
          }
          case 80: {
            ClipSize = input.ReadInt32();
            break;
          }
          // Field 11 is likewise read only as fixed32 (tag 93).
          case 93: {
            ReloadSpeed = input.ReadFloat();
            break;
          }
          case 96: {
            HoleCount = input.ReadInt32();
            break;
          }
          case 104: {
            Addition = input.ReadInt32();
            break;
          }
          // Field 14 is the last known field; tag 112 is (14 << 3) | 0.
          case 112: {
            WeaponSkill = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
