#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>
  /// 兵种
  /// </summary>
  public sealed class ArmsData : pb::IMessage<ArmsData> {
    /// <summary>
    /// One parser is shared by all callers. Its factory builds a fresh, empty ArmsData for each
    /// parse, and the parser fills that instance through MergeFrom(CodedInputStream), so parsed
    /// messages never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<ArmsData> _parser = new pb::MessageParser<ArmsData>(() => new ArmsData());

    /// <summary>
    /// Leaves every int and the float at zero, every string at "" and every list empty. These are
    /// the proto3 defaults that WriteTo, CalculateSize and both MergeFrom overloads treat as "not
    /// set".
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmsData() {
    }

    /// <summary>
    /// Copy constructor used by Clone. Scalars and strings are assigned directly, and each of the
    /// eight repeated lists is cloned, so the copy owns its own list instances.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmsData(ArmsData other) : this() {
      // Strings are assigned by reference here. A .NET string cannot be changed in place, so
      // sharing the reference cannot let one message alter the other's text.
      id_ = other.id_;
      name_ = other.name_;
      typeId_ = other.typeId_;
      icon_ = other.icon_;
      modelName_ = other.modelName_;
      type_ = other.type_;
      attackType_ = other.attackType_;
      damageType_ = other.damageType_;
      armorType_ = other.armorType_;
      attraction_ = other.attraction_;
      target_ = other.target_;
      power_ = other.power_;
      // Without Clone the copy would hold the same RepeatedField object as the source. Adding an
      // element through the copy's UnlockCondition would then also change the source.
      unlockCondition_ = other.unlockCondition_.Clone();
      unlockValue_ = other.unlockValue_.Clone();
      description_ = other.description_;
      consumeType_ = other.consumeType_.Clone();
      consumeValue_ = other.consumeValue_.Clone();
      consumeCount_ = other.consumeCount_.Clone();
      time_ = other.time_;
      groundAttack_ = other.groundAttack_;
      groundAttackMax_ = other.groundAttackMax_;
      airAttack_ = other.airAttack_;
      airAttackMax_ = other.airAttackMax_;
      defen_ = other.defen_;
      defenMax_ = other.defenMax_;
      hP_ = other.hP_;
      hPMax_ = other.hPMax_;
      moveSpeed_ = other.moveSpeed_;
      moveSpeedMax_ = other.moveSpeedMax_;
      attackSpeed_ = other.attackSpeed_;
      attackSpeedMax_ = other.attackSpeedMax_;
      attackDistance_ = other.attackDistance_;
      attackDistanceMax_ = other.attackDistanceMax_;
      trajectorySpeed_ = other.trajectorySpeed_;
      bear_ = other.bear_;
      hit_ = other.hit_;
      dodge_ = other.dodge_;
      critRate_ = other.critRate_;
      antiCritRate_ = other.antiCritRate_;
      cost_ = other.cost_;
      formation_ = other.formation_;
      skillId_ = other.skillId_;
      // The heal lists are cloned for the same reason as the consume and unlock lists above. Every
      // readonly list field gets its own instance in the copy.
      healConsumeType_ = other.healConsumeType_.Clone();
      healConsumeValue_ = other.healConsumeValue_.Clone();
      healConsumeCount_ = other.healConsumeCount_.Clone();
      healTime_ = other.healTime_;
      deathRate_ = other.deathRate_;
      defendDeathRate_ = other.defendDeathRate_;
    }

    /// <summary>
    /// Entry point for decoding, for example ArmsData.Parser.ParseFrom(bytes). Each call returns a
    /// new instance built by the factory in _parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ArmsData> Parser { get { return _parser; } }

    /// <summary>
    /// Looks up the descriptor by position: ArmsData must be message type 0 in ArmsDataReflection's
    /// file descriptor. JsonFormatter uses this descriptor to find field names and types.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::UFramework.ArmsDataReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static descriptor, so code that holds
    /// only an IMessage reference sees the same metadata.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Deep enough that the clone and the original can each be changed without affecting the other,
    /// including their lists.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ArmsData Clone() {
      return new ArmsData(this);
    }

    /// <summary>Field number for the "ID" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field 1, encoded as a varint. Its wire tag is 1 &lt;&lt; 3 | 0 = 8, the value matched in
    /// WriteTo and in MergeFrom(CodedInputStream).
    /// </summary>
    private int id_;
    /// <summary>
    /// 表格编号
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    /// <summary>
    /// Starts as "" rather than null because WriteTo, CalculateSize, GetHashCode and MergeFrom read
    /// Name.Length without a null check. The setter below keeps this invariant in place.
    /// </summary>
    private string name_ = "";
    /// <summary>
    /// 兵种名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException when value is null. The field is therefore
        // never null, and "" is the only way to clear it.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TypeId" field.</summary>
    public const int TypeIdFieldNumber = 3;
    private int typeId_;
    /// <summary>
    /// 兵种ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeId {
      get { return typeId_; }
      set {
        typeId_ = value;
      }
    }

    /// <summary>Field number for the "Icon" field.</summary>
    public const int IconFieldNumber = 4;
    /// <summary>
    /// Same non-null invariant as name_: the field starts at "" and the setter rejects null. Field
    /// 4 is length-delimited, so its tag is 4 &lt;&lt; 3 | 2 = 34.
    /// </summary>
    private string icon_ = "";
    /// <summary>
    /// 兵种图标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Icon {
      get { return icon_; }
      set {
        icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Model_Name" field.</summary>
    public const int ModelNameFieldNumber = 5;
    /// <summary>
    /// Field 5, a length-delimited string with tag 5 &lt;&lt; 3 | 2 = 42. Like the other strings,
    /// it holds "" when unset.
    /// </summary>
    private string modelName_ = "";
    /// <summary>
    /// model名称
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ModelName {
      get { return modelName_; }
      set {
        modelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    public const int TypeFieldNumber = 6;
    private int type_;
    /// <summary>
    /// 兵种类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>Field number for the "Attack_Type" field.</summary>
    public const int AttackTypeFieldNumber = 7;
    private int attackType_;
    /// <summary>
    /// 攻击类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackType {
      get { return attackType_; }
      set {
        attackType_ = value;
      }
    }

    /// <summary>Field number for the "Damage_Type" field.</summary>
    public const int DamageTypeFieldNumber = 8;
    private int damageType_;
    /// <summary>
    /// 伤害类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DamageType {
      get { return damageType_; }
      set {
        damageType_ = value;
      }
    }

    /// <summary>Field number for the "ArmorType" field.</summary>
    public const int ArmorTypeFieldNumber = 9;
    private int armorType_;
    /// <summary>
    /// 护甲类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ArmorType {
      get { return armorType_; }
      set {
        armorType_ = value;
      }
    }

    /// <summary>Field number for the "Attraction" field.</summary>
    public const int AttractionFieldNumber = 10;
    private int attraction_;
    /// <summary>
    /// 吸引力
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Attraction {
      get { return attraction_; }
      set {
        attraction_ = value;
      }
    }

    /// <summary>Field number for the "Target" field.</summary>
    public const int TargetFieldNumber = 11;
    private int target_;
    /// <summary>
    /// 瞄准点
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Target {
      get { return target_; }
      set {
        target_ = value;
      }
    }

    /// <summary>Field number for the "Power" field.</summary>
    public const int PowerFieldNumber = 12;
    /// <summary>
    /// The only float in the record. Its wire type is 5 (fixed 32-bit), so the tag is 12 &lt;&lt; 3
    /// | 5 = 101, and any non-zero value always takes exactly four bytes after the tag.
    /// </summary>
    private float power_;
    /// <summary>
    /// 战力
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public float Power {
      get { return power_; }
      set {
        power_ = value;
      }
    }

    /// <summary>Field number for the "UnlockCondition" field.</summary>
    public const int UnlockConditionFieldNumber = 13;
    /// <summary>
    /// The codec carries the tag used when writing: 106 = 13 &lt;&lt; 3 | 2, which is
    /// length-delimited. The list is therefore written packed, with all elements in one block
    /// behind a single tag and a byte-length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_unlockCondition_codec
        = pb::FieldCodec.ForInt32(106);
    /// <summary>
    /// The field is readonly and the property has no setter, so the list object is never replaced.
    /// Callers change it in place, MergeFrom appends to it, and the copy constructor clones it.
    /// </summary>
    private readonly pbc::RepeatedField<int> unlockCondition_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 解锁等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> UnlockCondition {
      get { return unlockCondition_; }
    }

    /// <summary>Field number for the "UnlockValue" field.</summary>
    public const int UnlockValueFieldNumber = 14;
    /// <summary>
    /// Packed tag for field 14: 14 &lt;&lt; 3 | 2 = 114. Nothing in this class ties the length of
    /// this list to the length of UnlockCondition.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_unlockValue_codec
        = pb::FieldCodec.ForInt32(114);
    /// <summary>
    /// Like every repeated field here, this list begins empty. An empty list writes no bytes and
    /// adds zero to CalculateSize.
    /// </summary>
    private readonly pbc::RepeatedField<int> unlockValue_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> UnlockValue {
      get { return unlockValue_; }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 15;
    /// <summary>
    /// Field 15 is the last field number whose tag still fits in one byte: 15 &lt;&lt; 3 | 2 = 122
    /// is below 128.
    /// </summary>
    private string description_ = "";
    /// <summary>
    /// 说明
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ConsumeType" field.</summary>
    public const int ConsumeTypeFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field number whose tag needs two varint bytes: 16 &lt;&lt; 3 | 2 = 130
    /// is at least 128. The codec handles the multi-byte tag itself.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_consumeType_codec
        = pb::FieldCodec.ForInt32(130);
    private readonly pbc::RepeatedField<int> consumeType_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 生产消耗
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ConsumeType {
      get { return consumeType_; }
    }

    /// <summary>Field number for the "ConsumeValue" field.</summary>
    public const int ConsumeValueFieldNumber = 17;
    /// <summary>
    /// Packed tag for field 17: 17 &lt;&lt; 3 | 2 = 138. ConsumeType, ConsumeValue and ConsumeCount
    /// are three independent lists, and no code here checks that they match in length.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_consumeValue_codec
        = pb::FieldCodec.ForInt32(138);
    private readonly pbc::RepeatedField<int> consumeValue_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ConsumeValue {
      get { return consumeValue_; }
    }

    /// <summary>Field number for the "ConsumeCount" field.</summary>
    public const int ConsumeCountFieldNumber = 18;
    /// <summary>
    /// Packed tag for field 18: 18 &lt;&lt; 3 | 2 = 146.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_consumeCount_codec
        = pb::FieldCodec.ForInt32(146);
    private readonly pbc::RepeatedField<int> consumeCount_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> ConsumeCount {
      get { return consumeCount_; }
    }

    /// <summary>Field number for the "Time" field.</summary>
    public const int TimeFieldNumber = 19;
    /// <summary>
    /// First plain int32 past field 15, so its varint tag 19 &lt;&lt; 3 = 152 needs two bytes on
    /// the wire. This is why WriteTo writes it as (152, 1) and CalculateSize counts 2 tag bytes for
    /// it.
    /// </summary>
    private int time_;
    /// <summary>
    /// 生产时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }

    /// <summary>Field number for the "GroundAttack" field.</summary>
    public const int GroundAttackFieldNumber = 20;
    private int groundAttack_;
    /// <summary>
    /// 地面攻击
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroundAttack {
      get { return groundAttack_; }
      set {
        groundAttack_ = value;
      }
    }

    /// <summary>Field number for the "GroundAttackMax" field.</summary>
    public const int GroundAttackMaxFieldNumber = 21;
    /// <summary>
    /// Plain int32 at field 21 with tag 168. It is stored, copied and compared independently of
    /// GroundAttack, and no code here relates the two values.
    /// </summary>
    private int groundAttackMax_;
    /// <summary>
    /// 地面攻击KEY
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GroundAttackMax {
      get { return groundAttackMax_; }
      set {
        groundAttackMax_ = value;
      }
    }

    /// <summary>Field number for the "AirAttack" field.</summary>
    public const int AirAttackFieldNumber = 22;
    private int airAttack_;
    /// <summary>
    /// 合金攻击
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AirAttack {
      get { return airAttack_; }
      set {
        airAttack_ = value;
      }
    }

    /// <summary>Field number for the "AirAttackMax" field.</summary>
    public const int AirAttackMaxFieldNumber = 23;
    private int airAttackMax_;
    /// <summary>
    /// 合金攻击KEY
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AirAttackMax {
      get { return airAttackMax_; }
      set {
        airAttackMax_ = value;
      }
    }

    /// <summary>Field number for the "Defen" field.</summary>
    public const int DefenFieldNumber = 24;
    private int defen_;
    /// <summary>
    /// 防御
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Defen {
      get { return defen_; }
      set {
        defen_ = value;
      }
    }

    /// <summary>Field number for the "DefenMax" field.</summary>
    public const int DefenMaxFieldNumber = 25;
    /// <summary>
    /// DefenMax has its own field number (25, tag 200). As with every other *Max field, nothing in
    /// this class checks it against its base value.
    /// </summary>
    private int defenMax_;
    /// <summary>
    /// 防御Max
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DefenMax {
      get { return defenMax_; }
      set {
        defenMax_ = value;
      }
    }

    /// <summary>Field number for the "HP" field.</summary>
    public const int HPFieldNumber = 26;
    private int hP_;
    /// <summary>
    /// 生命
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HP {
      get { return hP_; }
      set {
        hP_ = value;
      }
    }

    /// <summary>Field number for the "HPMax" field.</summary>
    public const int HPMaxFieldNumber = 27;
    private int hPMax_;
    /// <summary>
    /// 生命Max
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HPMax {
      get { return hPMax_; }
      set {
        hPMax_ = value;
      }
    }

    /// <summary>Field number for the "MoveSpeed" field.</summary>
    public const int MoveSpeedFieldNumber = 28;
    private int moveSpeed_;
    /// <summary>
    /// 移动速度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MoveSpeed {
      get { return moveSpeed_; }
      set {
        moveSpeed_ = value;
      }
    }

    /// <summary>Field number for the "MoveSpeedMax" field.</summary>
    public const int MoveSpeedMaxFieldNumber = 29;
    private int moveSpeedMax_;
    /// <summary>
    /// 移动速度Max
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MoveSpeedMax {
      get { return moveSpeedMax_; }
      set {
        moveSpeedMax_ = value;
      }
    }

    /// <summary>Field number for the "AttackSpeed" field.</summary>
    public const int AttackSpeedFieldNumber = 30;
    private int attackSpeed_;
    /// <summary>
    /// 攻击速度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackSpeed {
      get { return attackSpeed_; }
      set {
        attackSpeed_ = value;
      }
    }

    /// <summary>Field number for the "AttackSpeedMax" field.</summary>
    public const int AttackSpeedMaxFieldNumber = 31;
    private int attackSpeedMax_;
    /// <summary>
    /// 攻击速度Max
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackSpeedMax {
      get { return attackSpeedMax_; }
      set {
        attackSpeedMax_ = value;
      }
    }

    /// <summary>Field number for the "AttackDistance" field.</summary>
    public const int AttackDistanceFieldNumber = 32;
    private int attackDistance_;
    /// <summary>
    /// 攻击距离
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackDistance {
      get { return attackDistance_; }
      set {
        attackDistance_ = value;
      }
    }

    /// <summary>Field number for the "AttackDistanceMax" field.</summary>
    public const int AttackDistanceMaxFieldNumber = 33;
    private int attackDistanceMax_;
    /// <summary>
    /// 攻击距离Max
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AttackDistanceMax {
      get { return attackDistanceMax_; }
      set {
        attackDistanceMax_ = value;
      }
    }

    /// <summary>Field number for the "TrajectorySpeed" field.</summary>
    public const int TrajectorySpeedFieldNumber = 34;
    private int trajectorySpeed_;
    /// <summary>
    /// 轨迹速度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TrajectorySpeed {
      get { return trajectorySpeed_; }
      set {
        trajectorySpeed_ = value;
      }
    }

    /// <summary>Field number for the "Bear" field.</summary>
    public const int BearFieldNumber = 35;
    private int bear_;
    /// <summary>
    /// 远程摇摆
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Bear {
      get { return bear_; }
      set {
        bear_ = value;
      }
    }

    /// <summary>Field number for the "hit" field.</summary>
    public const int HitFieldNumber = 36;
    /// <summary>
    /// The XML comment gives the field name as lowercase "hit", but the property and constant are
    /// spelled Hit. Only the number 36 (tag 288) matters on the wire.
    /// </summary>
    private int hit_;
    /// <summary>
    /// 命中
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Hit {
      get { return hit_; }
      set {
        hit_ = value;
      }
    }

    /// <summary>Field number for the "Dodge" field.</summary>
    public const int DodgeFieldNumber = 37;
    private int dodge_;
    /// <summary>
    /// 闪避
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Dodge {
      get { return dodge_; }
      set {
        dodge_ = value;
      }
    }

    /// <summary>Field number for the "CritRate" field.</summary>
    public const int CritRateFieldNumber = 38;
    private int critRate_;
    /// <summary>
    /// 暴击率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CritRate {
      get { return critRate_; }
      set {
        critRate_ = value;
      }
    }

    /// <summary>Field number for the "AntiCritRate" field.</summary>
    public const int AntiCritRateFieldNumber = 39;
    private int antiCritRate_;
    /// <summary>
    /// 免暴率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AntiCritRate {
      get { return antiCritRate_; }
      set {
        antiCritRate_ = value;
      }
    }

    /// <summary>Field number for the "Cost" field.</summary>
    public const int CostFieldNumber = 40;
    private int cost_;
    /// <summary>
    /// 人口占用
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Cost {
      get { return cost_; }
      set {
        cost_ = value;
      }
    }

    /// <summary>Field number for the "Formation" field.</summary>
    public const int FormationFieldNumber = 41;
    private int formation_;
    /// <summary>
    /// 队形
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Formation {
      get { return formation_; }
      set {
        formation_ = value;
      }
    }

    /// <summary>Field number for the "SkillId" field.</summary>
    public const int SkillIdFieldNumber = 42;
    /// <summary>
    /// Field 42, tag 336. It is the last plain int32 before the three heal lists.
    /// </summary>
    private int skillId_;
    /// <summary>
    /// 技能ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SkillId {
      get { return skillId_; }
      set {
        skillId_ = value;
      }
    }

    /// <summary>Field number for the "HealConsumeType" field.</summary>
    public const int HealConsumeTypeFieldNumber = 43;
    /// <summary>
    /// Packed tag for field 43: 43 &lt;&lt; 3 | 2 = 346. This list and the two after it mirror the
    /// consume lists, each with its own codec.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_healConsumeType_codec
        = pb::FieldCodec.ForInt32(346);
    private readonly pbc::RepeatedField<int> healConsumeType_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 治疗消耗
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> HealConsumeType {
      get { return healConsumeType_; }
    }

    /// <summary>Field number for the "HealConsumeValue" field.</summary>
    public const int HealConsumeValueFieldNumber = 44;
    /// <summary>
    /// Packed tag for field 44: 44 &lt;&lt; 3 | 2 = 354.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_healConsumeValue_codec
        = pb::FieldCodec.ForInt32(354);
    private readonly pbc::RepeatedField<int> healConsumeValue_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> HealConsumeValue {
      get { return healConsumeValue_; }
    }

    /// <summary>Field number for the "HealConsumeCount" field.</summary>
    public const int HealConsumeCountFieldNumber = 45;
    /// <summary>
    /// Packed tag for field 45: 45 &lt;&lt; 3 | 2 = 362.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_healConsumeCount_codec
        = pb::FieldCodec.ForInt32(362);
    private readonly pbc::RepeatedField<int> healConsumeCount_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> HealConsumeCount {
      get { return healConsumeCount_; }
    }

    /// <summary>Field number for the "HealTime" field.</summary>
    public const int HealTimeFieldNumber = 46;
    private int healTime_;
    /// <summary>
    /// 治疗耗时
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HealTime {
      get { return healTime_; }
      set {
        healTime_ = value;
      }
    }

    /// <summary>Field number for the "DeathRate" field.</summary>
    public const int DeathRateFieldNumber = 47;
    private int deathRate_;
    /// <summary>
    /// 死亡率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DeathRate {
      get { return deathRate_; }
      set {
        deathRate_ = value;
      }
    }

    /// <summary>Field number for the "DefendDeathRate" field.</summary>
    public const int DefendDeathRateFieldNumber = 48;
    /// <summary>
    /// Highest field number, 48. Its tag 48 &lt;&lt; 3 = 384 is written as the varint bytes (128,
    /// 3).
    /// </summary>
    private int defendDeathRate_;
    /// <summary>
    /// 防守状态死亡率
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DefendDeathRate {
      get { return defendDeathRate_; }
      set {
        defendDeathRate_ = value;
      }
    }

    /// <summary>
    /// The `as` cast yields null for a null argument or for any non-ArmsData object, and the typed
    /// overload then returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ArmsData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ArmsData other) {
      // A null argument is never equal to an instance, which keeps Equals symmetric with the
      // object overload.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The reference shortcut skips all 48 comparisons when an instance is compared with itself.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first mismatch returns false. The
      // result is all or nothing, so the order only affects how soon it returns.
      if (Id != other.Id) return false;
      // C# string != compares characters ordinally, not by reference. Two separately parsed
      // messages with the same Name text therefore pass this check.
      if (Name != other.Name) return false;
      if (TypeId != other.TypeId) return false;
      if (Icon != other.Icon) return false;
      if (ModelName != other.ModelName) return false;
      if (Type != other.Type) return false;
      if (AttackType != other.AttackType) return false;
      if (DamageType != other.DamageType) return false;
      if (ArmorType != other.ArmorType) return false;
      if (Attraction != other.Attraction) return false;
      if (Target != other.Target) return false;
      // The float is compared with exact equality, with no tolerance. For example, 0.1f + 0.2f and
      // 0.3f can differ in the last bit and make two records unequal.
      if (Power != other.Power) return false;
      // RepeatedField.Equals compares count and then elements position by position. [1, 2] and [2,
      // 1] are unequal, and so are [1] and [1, 1].
      if(!unlockCondition_.Equals(other.unlockCondition_)) return false;
      if(!unlockValue_.Equals(other.unlockValue_)) return false;
      if (Description != other.Description) return false;
      if(!consumeType_.Equals(other.consumeType_)) return false;
      if(!consumeValue_.Equals(other.consumeValue_)) return false;
      if(!consumeCount_.Equals(other.consumeCount_)) return false;
      if (Time != other.Time) return false;
      if (GroundAttack != other.GroundAttack) return false;
      if (GroundAttackMax != other.GroundAttackMax) return false;
      if (AirAttack != other.AirAttack) return false;
      if (AirAttackMax != other.AirAttackMax) return false;
      if (Defen != other.Defen) return false;
      if (DefenMax != other.DefenMax) return false;
      if (HP != other.HP) return false;
      if (HPMax != other.HPMax) return false;
      if (MoveSpeed != other.MoveSpeed) return false;
      if (MoveSpeedMax != other.MoveSpeedMax) return false;
      if (AttackSpeed != other.AttackSpeed) return false;
      if (AttackSpeedMax != other.AttackSpeedMax) return false;
      if (AttackDistance != other.AttackDistance) return false;
      if (AttackDistanceMax != other.AttackDistanceMax) return false;
      if (TrajectorySpeed != other.TrajectorySpeed) return false;
      if (Bear != other.Bear) return false;
      if (Hit != other.Hit) return false;
      if (Dodge != other.Dodge) return false;
      if (CritRate != other.CritRate) return false;
      if (AntiCritRate != other.AntiCritRate) return false;
      if (Cost != other.Cost) return false;
      if (Formation != other.Formation) return false;
      if (SkillId != other.SkillId) return false;
      if(!healConsumeType_.Equals(other.healConsumeType_)) return false;
      if(!healConsumeValue_.Equals(other.healConsumeValue_)) return false;
      if(!healConsumeCount_.Equals(other.healConsumeCount_)) return false;
      if (HealTime != other.HealTime) return false;
      if (DeathRate != other.DeathRate) return false;
      if (DefendDeathRate != other.DefendDeathRate) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default. Equal messages
      // have the same non-default fields, so they always produce equal hashes.
      int hash = 1;
      // Skipping zero keeps an unset field from changing the hash. XOR also cancels equal values,
      // so Id = 5 together with TypeId = 5 gives 1 ^ 5 ^ 5 = 1, the same hash as an empty record.
      // Equals still tells the two apart.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (TypeId != 0) hash ^= TypeId.GetHashCode();
      if (Icon.Length != 0) hash ^= Icon.GetHashCode();
      if (ModelName.Length != 0) hash ^= ModelName.GetHashCode();
      if (Type != 0) hash ^= Type.GetHashCode();
      if (AttackType != 0) hash ^= AttackType.GetHashCode();
      if (DamageType != 0) hash ^= DamageType.GetHashCode();
      if (ArmorType != 0) hash ^= ArmorType.GetHashCode();
      if (Attraction != 0) hash ^= Attraction.GetHashCode();
      if (Target != 0) hash ^= Target.GetHashCode();
      // Power's float hash is mixed in only when the value is non-zero.
      if (Power != 0F) hash ^= Power.GetHashCode();
      // The lists are XORed even when empty, so an empty list adds its fixed empty-list hash.
      // Because RepeatedField hashes its elements, changing a list after storing the message as a
      // dictionary key changes its hash.
      hash ^= unlockCondition_.GetHashCode();
      hash ^= unlockValue_.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      hash ^= consumeType_.GetHashCode();
      hash ^= consumeValue_.GetHashCode();
      hash ^= consumeCount_.GetHashCode();
      if (Time != 0) hash ^= Time.GetHashCode();
      if (GroundAttack != 0) hash ^= GroundAttack.GetHashCode();
      if (GroundAttackMax != 0) hash ^= GroundAttackMax.GetHashCode();
      if (AirAttack != 0) hash ^= AirAttack.GetHashCode();
      if (AirAttackMax != 0) hash ^= AirAttackMax.GetHashCode();
      if (Defen != 0) hash ^= Defen.GetHashCode();
      if (DefenMax != 0) hash ^= DefenMax.GetHashCode();
      if (HP != 0) hash ^= HP.GetHashCode();
      if (HPMax != 0) hash ^= HPMax.GetHashCode();
      if (MoveSpeed != 0) hash ^= MoveSpeed.GetHashCode();
      if (MoveSpeedMax != 0) hash ^= MoveSpeedMax.GetHashCode();
      if (AttackSpeed != 0) hash ^= AttackSpeed.GetHashCode();
      if (AttackSpeedMax != 0) hash ^= AttackSpeedMax.GetHashCode();
      if (AttackDistance != 0) hash ^= AttackDistance.GetHashCode();
      if (AttackDistanceMax != 0) hash ^= AttackDistanceMax.GetHashCode();
      if (TrajectorySpeed != 0) hash ^= TrajectorySpeed.GetHashCode();
      if (Bear != 0) hash ^= Bear.GetHashCode();
      if (Hit != 0) hash ^= Hit.GetHashCode();
      if (Dodge != 0) hash ^= Dodge.GetHashCode();
      if (CritRate != 0) hash ^= CritRate.GetHashCode();
      if (AntiCritRate != 0) hash ^= AntiCritRate.GetHashCode();
      if (Cost != 0) hash ^= Cost.GetHashCode();
      if (Formation != 0) hash ^= Formation.GetHashCode();
      if (SkillId != 0) hash ^= SkillId.GetHashCode();
      hash ^= healConsumeType_.GetHashCode();
      hash ^= healConsumeValue_.GetHashCode();
      hash ^= healConsumeCount_.GetHashCode();
      if (HealTime != 0) hash ^= HealTime.GetHashCode();
      if (DeathRate != 0) hash ^= DeathRate.GetHashCode();
      if (DefendDeathRate != 0) hash ^= DefendDeathRate.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Renders the message as JSON text for logs and debugging, using the descriptor for field
    /// names.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes the fields in ascending field-number order. Each scalar or string is preceded by its
    /// precomputed tag bytes and skipped when at its default, so an empty record writes zero bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        // Raw tag 8 is the single varint byte for field 1 with wire type 0. WriteInt32 then writes
        // the value as a varint, for example 300 as the two bytes 0xAC 0x02.
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        // Tag 18 marks field 2 as length-delimited. WriteString writes the UTF-8 byte length as a
        // varint, then the bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (TypeId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TypeId);
      }
      if (Icon.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Icon);
      }
      if (ModelName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(ModelName);
      }
      if (Type != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Type);
      }
      if (AttackType != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(AttackType);
      }
      if (DamageType != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(DamageType);
      }
      if (ArmorType != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(ArmorType);
      }
      if (Attraction != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(Attraction);
      }
      if (Target != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(Target);
      }
      if (Power != 0F) {
        // Tag 101 (field 12, wire type 5) is followed by four little-endian bytes from WriteFloat,
        // with no varint.
        output.WriteRawTag(101);
        output.WriteFloat(Power);
      }
      // The codec writes one packed block, in field-number position between Power and Description.
      // It writes nothing at all when the list is empty.
      unlockCondition_.WriteTo(output, _repeated_unlockCondition_codec);
      unlockValue_.WriteTo(output, _repeated_unlockValue_codec);
      if (Description.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Description);
      }
      // The three consume lists are written back to back as fields 16, 17 and 18, each as its own
      // packed block with its own tag.
      consumeType_.WriteTo(output, _repeated_consumeType_codec);
      consumeValue_.WriteTo(output, _repeated_consumeValue_codec);
      consumeCount_.WriteTo(output, _repeated_consumeCount_codec);
      if (Time != 0) {
        // Tag 152 = 19 << 3 needs two varint bytes. The low seven bits (24) plus the continuation
        // bit give 152, and 152 >> 7 = 1 gives the second byte, hence (152, 1).
        output.WriteRawTag(152, 1);
        output.WriteInt32(Time);
      }
      if (GroundAttack != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(GroundAttack);
      }
      if (GroundAttackMax != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(GroundAttackMax);
      }
      if (AirAttack != 0) {
        output.WriteRawTag(176, 1);
        output.WriteInt32(AirAttack);
      }
      if (AirAttackMax != 0) {
        output.WriteRawTag(184, 1);
        output.WriteInt32(AirAttackMax);
      }
      if (Defen != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(Defen);
      }
      if (DefenMax != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(DefenMax);
      }
      if (HP != 0) {
        output.WriteRawTag(208, 1);
        output.WriteInt32(HP);
      }
      if (HPMax != 0) {
        output.WriteRawTag(216, 1);
        output.WriteInt32(HPMax);
      }
      if (MoveSpeed != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(MoveSpeed);
      }
      if (MoveSpeedMax != 0) {
        output.WriteRawTag(232, 1);
        output.WriteInt32(MoveSpeedMax);
      }
      if (AttackSpeed != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(AttackSpeed);
      }
      if (AttackSpeedMax != 0) {
        output.WriteRawTag(248, 1);
        output.WriteInt32(AttackSpeedMax);
      }
      if (AttackDistance != 0) {
        // Tag 256 = 32 << 3 in varint form: the low seven bits are 0, so the first byte is 0 + 128
        // = 128, and 256 >> 7 = 2, giving (128, 2).
        output.WriteRawTag(128, 2);
        output.WriteInt32(AttackDistance);
      }
      if (AttackDistanceMax != 0) {
        output.WriteRawTag(136, 2);
        output.WriteInt32(AttackDistanceMax);
      }
      if (TrajectorySpeed != 0) {
        output.WriteRawTag(144, 2);
        output.WriteInt32(TrajectorySpeed);
      }
      if (Bear != 0) {
        output.WriteRawTag(152, 2);
        output.WriteInt32(Bear);
      }
      if (Hit != 0) {
        output.WriteRawTag(160, 2);
        output.WriteInt32(Hit);
      }
      if (Dodge != 0) {
        output.WriteRawTag(168, 2);
        output.WriteInt32(Dodge);
      }
      if (CritRate != 0) {
        output.WriteRawTag(176, 2);
        output.WriteInt32(CritRate);
      }
      if (AntiCritRate != 0) {
        output.WriteRawTag(184, 2);
        output.WriteInt32(AntiCritRate);
      }
      if (Cost != 0) {
        output.WriteRawTag(192, 2);
        output.WriteInt32(Cost);
      }
      if (Formation != 0) {
        output.WriteRawTag(200, 2);
        output.WriteInt32(Formation);
      }
      if (SkillId != 0) {
        output.WriteRawTag(208, 2);
        output.WriteInt32(SkillId);
      }
      // The heal lists go out as packed blocks for fields 43 to 45, between SkillId (42) and
      // HealTime (46), keeping the output in field-number order.
      healConsumeType_.WriteTo(output, _repeated_healConsumeType_codec);
      healConsumeValue_.WriteTo(output, _repeated_healConsumeValue_codec);
      healConsumeCount_.WriteTo(output, _repeated_healConsumeCount_codec);
      if (HealTime != 0) {
        output.WriteRawTag(240, 2);
        output.WriteInt32(HealTime);
      }
      if (DeathRate != 0) {
        output.WriteRawTag(248, 2);
        output.WriteInt32(DeathRate);
      }
      if (DefendDeathRate != 0) {
        // Tag 384 = 48 << 3: the low seven bits are 0, so the first byte is 128, and 384 >> 7 = 3,
        // giving (128, 3).
        output.WriteRawTag(128, 3);
        output.WriteInt32(DefendDeathRate);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo step for step. Every field WriteTo emits must be counted here with the
      // same tag length, because the returned size is what callers use to allocate or prefix the
      // output.
      int size = 0;
      if (Id != 0) {
        // One tag byte covers fields 1 to 15. ComputeInt32Size gives the varint length, for
        // example Id = 300 takes 2 bytes for a total of 3. A negative int32 is sign-extended to 10
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. For example, a 5-byte
        // name gives 1 + 5 = 6, plus the 1 tag byte for 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (TypeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeId);
      }
      if (Icon.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
      }
      if (ModelName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModelName);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (AttackType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttackType);
      }
      if (DamageType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DamageType);
      }
      if (ArmorType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArmorType);
      }
      if (Attraction != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attraction);
      }
      if (Target != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Target);
      }
      if (Power != 0F) {
        // A non-zero float always costs 1 tag byte plus 4 data bytes, for example 5 bytes for
        // Power = 1.5f.
        size += 1 + 4;
      }
      // For a non-empty packed list this covers the tag, the length prefix and each element's
      // varint, for example [1, 2, 3] costs 1 + 1 + 3 = 5. An empty list adds 0.
      size += unlockCondition_.CalculateSize(_repeated_unlockCondition_codec);
      size += unlockValue_.CalculateSize(_repeated_unlockValue_codec);
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      // Each of these packed lists has a two-byte tag, which the codec's size calculation already
      // includes.
      size += consumeType_.CalculateSize(_repeated_consumeType_codec);
      size += consumeValue_.CalculateSize(_repeated_consumeValue_codec);
      size += consumeCount_.CalculateSize(_repeated_consumeCount_codec);
      if (Time != 0) {
        // From field 16 on, every tag is two bytes long, so each non-zero int32 costs 2 plus its
        // varint length.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Time);
      }
      if (GroundAttack != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(GroundAttack);
      }
      if (GroundAttackMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(GroundAttackMax);
      }
      if (AirAttack != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AirAttack);
      }
      if (AirAttackMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AirAttackMax);
      }
      if (Defen != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Defen);
      }
      if (DefenMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DefenMax);
      }
      if (HP != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HP);
      }
      if (HPMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HPMax);
      }
      if (MoveSpeed != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MoveSpeed);
      }
      if (MoveSpeedMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(MoveSpeedMax);
      }
      if (AttackSpeed != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackSpeed);
      }
      if (AttackSpeedMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackSpeedMax);
      }
      if (AttackDistance != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackDistance);
      }
      if (AttackDistanceMax != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackDistanceMax);
      }
      if (TrajectorySpeed != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TrajectorySpeed);
      }
      if (Bear != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Bear);
      }
      if (Hit != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Hit);
      }
      if (Dodge != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Dodge);
      }
      if (CritRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CritRate);
      }
      if (AntiCritRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AntiCritRate);
      }
      if (Cost != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Cost);
      }
      if (Formation != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Formation);
      }
      if (SkillId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SkillId);
      }
      // Sizes the heal lists in the same position WriteTo writes them, so that the size sum and
      // the written bytes stay in step.
      size += healConsumeType_.CalculateSize(_repeated_healConsumeType_codec);
      size += healConsumeValue_.CalculateSize(_repeated_healConsumeValue_codec);
      size += healConsumeCount_.CalculateSize(_repeated_healConsumeCount_codec);
      if (HealTime != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(HealTime);
      }
      if (DeathRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DeathRate);
      }
      if (DefendDeathRate != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DefendDeathRate);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ArmsData other) {
      // Merging from null is a no-op instead of an error.
      if (other == null) {
        return;
      }
      // A scalar is copied only when the source holds a non-zero value, so merging can never reset
      // a field to zero. If this HP is 50 and other.HP is 0, HP stays 50.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        // Goes through the setter, so the non-null rule holds. An empty source string leaves the
        // current Name unchanged.
        Name = other.Name;
      }
      if (other.TypeId != 0) {
        TypeId = other.TypeId;
      }
      if (other.Icon.Length != 0) {
        Icon = other.Icon;
      }
      if (other.ModelName.Length != 0) {
        ModelName = other.ModelName;
      }
      if (other.Type != 0) {
        Type = other.Type;
      }
      if (other.AttackType != 0) {
        AttackType = other.AttackType;
      }
      if (other.DamageType != 0) {
        DamageType = other.DamageType;
      }
      if (other.ArmorType != 0) {
        ArmorType = other.ArmorType;
      }
      if (other.Attraction != 0) {
        Attraction = other.Attraction;
      }
      if (other.Target != 0) {
        Target = other.Target;
      }
      // The float follows the same rule as the ints: 0F in the source leaves the current Power in
      // place.
      if (other.Power != 0F) {
        Power = other.Power;
      }
      // Lists are appended to, not replaced. Merging [3] into [1, 2] gives [1, 2, 3], duplicates
      // are kept, and merging a message into itself doubles each list.
      unlockCondition_.Add(other.unlockCondition_);
      unlockValue_.Add(other.unlockValue_);
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      // The three consume lists are appended separately, so if their lengths differ before the
      // merge they still differ after it.
      consumeType_.Add(other.consumeType_);
      consumeValue_.Add(other.consumeValue_);
      consumeCount_.Add(other.consumeCount_);
      if (other.Time != 0) {
        Time = other.Time;
      }
      if (other.GroundAttack != 0) {
        GroundAttack = other.GroundAttack;
      }
      if (other.GroundAttackMax != 0) {
        GroundAttackMax = other.GroundAttackMax;
      }
      if (other.AirAttack != 0) {
        AirAttack = other.AirAttack;
      }
      if (other.AirAttackMax != 0) {
        AirAttackMax = other.AirAttackMax;
      }
      if (other.Defen != 0) {
        Defen = other.Defen;
      }
      if (other.DefenMax != 0) {
        DefenMax = other.DefenMax;
      }
      if (other.HP != 0) {
        HP = other.HP;
      }
      if (other.HPMax != 0) {
        HPMax = other.HPMax;
      }
      if (other.MoveSpeed != 0) {
        MoveSpeed = other.MoveSpeed;
      }
      if (other.MoveSpeedMax != 0) {
        MoveSpeedMax = other.MoveSpeedMax;
      }
      if (other.AttackSpeed != 0) {
        AttackSpeed = other.AttackSpeed;
      }
      if (other.AttackSpeedMax != 0) {
        AttackSpeedMax = other.AttackSpeedMax;
      }
      if (other.AttackDistance != 0) {
        AttackDistance = other.AttackDistance;
      }
      if (other.AttackDistanceMax != 0) {
        AttackDistanceMax = other.AttackDistanceMax;
      }
      if (other.TrajectorySpeed != 0) {
        TrajectorySpeed = other.TrajectorySpeed;
      }
      if (other.Bear != 0) {
        Bear = other.Bear;
      }
      if (other.Hit != 0) {
        Hit = other.Hit;
      }
      if (other.Dodge != 0) {
        Dodge = other.Dodge;
      }
      if (other.CritRate != 0) {
        CritRate = other.CritRate;
      }
      if (other.AntiCritRate != 0) {
        AntiCritRate = other.AntiCritRate;
      }
      if (other.Cost != 0) {
        Cost = other.Cost;
      }
      if (other.Formation != 0) {
        Formation = other.Formation;
      }
      if (other.SkillId != 0) {
        SkillId = other.SkillId;
      }
      // The heal lists follow the same append rule as the other lists, keeping duplicates.
      healConsumeType_.Add(other.healConsumeType_);
      healConsumeValue_.Add(other.healConsumeValue_);
      healConsumeCount_.Add(other.healConsumeCount_);
      if (other.HealTime != 0) {
        HealTime = other.HealTime;
      }
      if (other.DeathRate != 0) {
        DeathRate = other.DeathRate;
      }
      if (other.DefendDeathRate != 0) {
        DefendDeathRate = other.DefendDeathRate;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Decodes fields in whatever order they appear in the stream. A scalar seen twice keeps the
      // last value, and repeated entries accumulate on top of whatever the lists already held.
      uint tag;
      // ReadTag returns 0 once the input ends, which is the only exit from the loop. Tags are
      // compared as whole decoded numbers, so 152 here is the value 152, not the raw byte pair
      // (152, 1).
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags not listed below, including fields this class lacks or known fields with an
          // unexpected wire type, are skipped. This class keeps no store for them, so they are
          // gone if the message is written back out.
          default:
            input.SkipLastField();
            break;
          case 8: {
            // Tag 8 is field 1 as a varint, and ReadInt32 decodes it into Id through the setter.
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            // Tag 18 is length-delimited. ReadString reads the length prefix and decodes that many
            // bytes as UTF-8, and the value goes through the non-null setter.
            Name = input.ReadString();
            break;
          }
          case 24: {
            TypeId = input.ReadInt32();
            break;
          }
          case 34: {
            Icon = input.ReadString();
            break;
          }
          case 42: {
            ModelName = input.ReadString();
            break;
          }
          case 48: {
            Type = input.ReadInt32();
            break;
          }
          case 56: {
            AttackType = input.ReadInt32();
            break;
          }
          case 64: {
            DamageType = input.ReadInt32();
            break;
          }
          case 72: {
            ArmorType = input.ReadInt32();
            break;
          }
          case 80: {
            Attraction = input.ReadInt32();
            break;
          }
          case 88: {
            Target = input.ReadInt32();
            break;
          }
          // Tag 101 = 12 << 3 | 5 is a fixed 32-bit read, matching the four bytes WriteTo emits
          // for Power.
          case 101: {
            Power = input.ReadFloat();
            break;
          }
          // Each repeated field accepts two tags: 104 (13 << 3 | 0) for a single unpacked varint
          // element and 106 (13 << 3 | 2) for a packed block. AddEntriesFrom handles both, so
          // either encoding is read.
          case 104:
          case 106: {
            unlockCondition_.AddEntriesFrom(input, _repeated_unlockCondition_codec);
            break;
          }
          case 112:
          case 114: {
            unlockValue_.AddEntriesFrom(input, _repeated_unlockValue_codec);
            break;
          }
          case 122: {
            Description = input.ReadString();
            break;
          }
          // 128 and 130 are field 16 unpacked and packed. These are the decoded tag values, not
          // bytes, and they equal 16 << 3 and 16 << 3 | 2.
          case 128:
          case 130: {
            consumeType_.AddEntriesFrom(input, _repeated_consumeType_codec);
            break;
          }
          case 136:
          case 138: {
            consumeValue_.AddEntriesFrom(input, _repeated_consumeValue_codec);
            break;
          }
          case 144:
          case 146: {
            consumeCount_.AddEntriesFrom(input, _repeated_consumeCount_codec);
            break;
          }
          // Decoded tag 152 is field 19 with wire type 0. It matches the (152, 1) pair WriteTo
          // emits once the varint is decoded.
          case 152: {
            Time = input.ReadInt32();
            break;
          }
          case 160: {
            GroundAttack = input.ReadInt32();
            break;
          }
          case 168: {
            GroundAttackMax = input.ReadInt32();
            break;
          }
          case 176: {
            AirAttack = input.ReadInt32();
            break;
          }
          case 184: {
            AirAttackMax = input.ReadInt32();
            break;
          }
          case 192: {
            Defen = input.ReadInt32();
            break;
          }
          case 200: {
            DefenMax = input.ReadInt32();
            break;
          }
          case 208: {
            HP = input.ReadInt32();
            break;
          }
          case 216: {
            HPMax = input.ReadInt32();
            break;
          }
          case 224: {
            MoveSpeed = input.ReadInt32();
            break;
          }
          case 232: {
            MoveSpeedMax = input.ReadInt32();
            break;
          }
          case 240: {
            AttackSpeed = input.ReadInt32();
            break;
          }
          case 248: {
            AttackSpeedMax = input.ReadInt32();
            break;
          }
          // 256 = 32 << 3 is the decoded form of the (128, 2) byte pair written for
          // AttackDistance.
          case 256: {
            AttackDistance = input.ReadInt32();
            break;
          }
          case 264: {
            AttackDistanceMax = input.ReadInt32();
            break;
          }
          case 272: {
            TrajectorySpeed = input.ReadInt32();
            break;
          }
          case 280: {
            Bear = input.ReadInt32();
            break;
          }
          case 288: {
            Hit = input.ReadInt32();
            break;
          }
          case 296: {
            Dodge = input.ReadInt32();
            break;
          }
          case 304: {
            CritRate = input.ReadInt32();
            break;
          }
          case 312: {
            AntiCritRate = input.ReadInt32();
            break;
          }
          case 320: {
            Cost = input.ReadInt32();
            break;
          }
          case 328: {
            Formation = input.ReadInt32();
            break;
          }
          case 336: {
            SkillId = input.ReadInt32();
            break;
          }
          // 344 (43 << 3 | 0) and 346 (43 << 3 | 2) both feed HealConsumeType, so unpacked and
          // packed input are both read.
          case 344:
          case 346: {
            healConsumeType_.AddEntriesFrom(input, _repeated_healConsumeType_codec);
            break;
          }
          case 352:
          case 354: {
            healConsumeValue_.AddEntriesFrom(input, _repeated_healConsumeValue_codec);
            break;
          }
          case 360:
          case 362: {
            healConsumeCount_.AddEntriesFrom(input, _repeated_healConsumeCount_codec);
            break;
          }
          case 368: {
            HealTime = input.ReadInt32();
            break;
          }
          case 376: {
            DeathRate = input.ReadInt32();
            break;
          }
          // 384 = 48 << 3 is the highest tag handled, the decoded form of the (128, 3) pair
          // written for DefendDeathRate.
          case 384: {
            DefendDeathRate = input.ReadInt32();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
