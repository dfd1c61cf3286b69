/*
 * Holds one row of a scene table as a protobuf message and converts it to and from the protobuf
 * binary wire format. Values live in private backing fields behind properties. String setters
 * reject null, and each repeated int list is exposed as a getter-only live RepeatedField that
 * callers change in place. Parsing goes through Parser or MergeFrom(CodedInputStream), which
 * dispatches on each wire tag, while WriteTo and CalculateSize walk the same fields in the same
 * order and must stay in step. Scalars equal to 0 and empty strings count as unset: they are not
 * written, not counted in the size, not hashed and not merged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>
  ///场景表
  /// </summary>
  public sealed class PveScene : pb::IMessage<PveScene> {
    /// <summary>
    /// Shared parser; the factory lambda gives each parse a fresh PveScene, so parsed instances
    /// never share field storage.
    /// </summary>
    private static readonly pb::MessageParser<PveScene> _parser = new pb::MessageParser<PveScene>(() => new PveScene());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PveScene> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The schema description is the first message type registered in PveSceneReflection's file
      // descriptor, so index 0 has to match the message order of that descriptor.
      get { return global::UFramework.PveSceneReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit IMessage implementation forwards to the static property, so instance and type
      // lookups return the same descriptor object.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveScene() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveScene(PveScene other) : this() {
      // Scalars and strings are assigned directly, which is enough because .NET strings are
      // immutable; each repeated list is cloned so the copy and the source can be edited
      // independently.
      id_ = other.id_;
      name_ = other.name_;
      descript_ = other.descript_;
      sceneName_ = other.sceneName_;
      levelPrefabName_ = other.levelPrefabName_;
      mainRole_ = other.mainRole_;
      requiredHeroList_ = other.requiredHeroList_.Clone();
      point_ = other.point_;
      fullStarConditionType_ = other.fullStarConditionType_.Clone();
      recommendHero_ = other.recommendHero_.Clone();
      rewardResource_ = other.rewardResource_.Clone();
      rewardItem_ = other.rewardItem_.Clone();
      rewardItemCount_ = other.rewardItemCount_.Clone();
      playerExp_ = other.playerExp_;
      heroExp_ = other.heroExp_;
      sweepReward_ = other.sweepReward_.Clone();
      backgroundImage_ = other.backgroundImage_;
      miniMapImage_ = other.miniMapImage_;
      miniMapWidth_ = other.miniMapWidth_;
      miniMapHeight_ = other.miniMapHeight_;
      drop_ = other.drop_;
      timeLimit_ = other.timeLimit_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PveScene Clone() {
      // Returns a copy with new lists and shared immutable strings, so changing one message's
      // lists does not affect the other.
      return new PveScene(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is the unset value for this and every other int field: WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom all skip an Id of 0.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps every string field
        // non-null; the .Length checks in WriteTo, CalculateSize, GetHashCode and MergeFrom rely
        // on that.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "descript" field.</summary>
    public const int DescriptFieldNumber = 3;
    private string descript_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Descript {
      get { return descript_; }
      set {
        descript_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sceneName" field.</summary>
    public const int SceneNameFieldNumber = 4;
    private string sceneName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SceneName {
      get { return sceneName_; }
      set {
        sceneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "levelPrefabName" field.</summary>
    public const int LevelPrefabNameFieldNumber = 5;
    private string levelPrefabName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LevelPrefabName {
      get { return levelPrefabName_; }
      set {
        levelPrefabName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mainRole" field.</summary>
    public const int MainRoleFieldNumber = 6;
    private int mainRole_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MainRole {
      get { return mainRole_; }
      set {
        mainRole_ = value;
      }
    }

    /// <summary>Field number for the "requiredHeroList" field.</summary>
    public const int RequiredHeroListFieldNumber = 7;
    /// <summary>
    /// 58 is the packed tag for field 7, (7 &lt;&lt; 3) | 2, where wire type 2 means
    /// length-delimited; the codec carries this tag so a non-empty list is written as one
    /// length-prefixed block of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_requiredHeroList_codec
        = pb::FieldCodec.ForInt32(58);
    /// <summary>
    /// The field is readonly and has no setter, so the list instance is never replaced and
    /// references held by callers stay live; a list is emptied with Clear, not by assigning null.
    /// </summary>
    private readonly pbc::RepeatedField<int> requiredHeroList_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RequiredHeroList {
      // Returns the live list: Add, Clear or indexer writes on the result change this message
      // directly.
      get { return requiredHeroList_; }
    }

    /// <summary>Field number for the "point" field.</summary>
    public const int PointFieldNumber = 8;
    private int point_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Point {
      get { return point_; }
      set {
        point_ = value;
      }
    }

    /// <summary>Field number for the "fullStarConditionType" field.</summary>
    public const int FullStarConditionTypeFieldNumber = 9;
    /// <summary>
    /// Same packed scheme for field 9: (9 &lt;&lt; 3) | 2 = 74, and likewise 82, 90, 98 and 106 for
    /// fields 10 to 13.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_fullStarConditionType_codec
        = pb::FieldCodec.ForInt32(74);
    private readonly pbc::RepeatedField<int> fullStarConditionType_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> FullStarConditionType {
      get { return fullStarConditionType_; }
    }

    /// <summary>Field number for the "recommendHero" field.</summary>
    public const int RecommendHeroFieldNumber = 10;
    private static readonly pb::FieldCodec<int> _repeated_recommendHero_codec
        = pb::FieldCodec.ForInt32(82);
    private readonly pbc::RepeatedField<int> recommendHero_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RecommendHero {
      get { return recommendHero_; }
    }

    /// <summary>Field number for the "rewardResource" field.</summary>
    public const int RewardResourceFieldNumber = 11;
    private static readonly pb::FieldCodec<int> _repeated_rewardResource_codec
        = pb::FieldCodec.ForInt32(90);
    private readonly pbc::RepeatedField<int> rewardResource_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RewardResource {
      get { return rewardResource_; }
    }

    /// <summary>Field number for the "rewardItem" field.</summary>
    public const int RewardItemFieldNumber = 12;
    private static readonly pb::FieldCodec<int> _repeated_rewardItem_codec
        = pb::FieldCodec.ForInt32(98);
    private readonly pbc::RepeatedField<int> rewardItem_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RewardItem {
      get { return rewardItem_; }
    }

    /// <summary>Field number for the "rewardItemCount" field.</summary>
    public const int RewardItemCountFieldNumber = 13;
    private static readonly pb::FieldCodec<int> _repeated_rewardItemCount_codec
        = pb::FieldCodec.ForInt32(106);
    private readonly pbc::RepeatedField<int> rewardItemCount_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> RewardItemCount {
      get { return rewardItemCount_; }
    }

    /// <summary>Field number for the "playerExp" field.</summary>
    public const int PlayerExpFieldNumber = 14;
    private int playerExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerExp {
      get { return playerExp_; }
      set {
        playerExp_ = value;
      }
    }

    /// <summary>Field number for the "heroExp" field.</summary>
    public const int HeroExpFieldNumber = 15;
    private int heroExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int HeroExp {
      get { return heroExp_; }
      set {
        heroExp_ = value;
      }
    }

    /// <summary>Field number for the "sweepReward" field.</summary>
    public const int SweepRewardFieldNumber = 16;
    /// <summary>
    /// Field 16 gives (16 &lt;&lt; 3) | 2 = 130, the first tag here that needs two varint bytes;
    /// the codec works out that tag size itself.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_sweepReward_codec
        = pb::FieldCodec.ForInt32(130);
    private readonly pbc::RepeatedField<int> sweepReward_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> SweepReward {
      get { return sweepReward_; }
    }

    /// <summary>Field number for the "backgroundImage" field.</summary>
    public const int BackgroundImageFieldNumber = 17;
    private string backgroundImage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string BackgroundImage {
      get { return backgroundImage_; }
      set {
        backgroundImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "miniMapImage" field.</summary>
    public const int MiniMapImageFieldNumber = 18;
    private string miniMapImage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MiniMapImage {
      get { return miniMapImage_; }
      set {
        miniMapImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "miniMapWidth" field.</summary>
    public const int MiniMapWidthFieldNumber = 19;
    private string miniMapWidth_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MiniMapWidth {
      get { return miniMapWidth_; }
      set {
        miniMapWidth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "miniMapHeight" field.</summary>
    public const int MiniMapHeightFieldNumber = 20;
    private string miniMapHeight_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MiniMapHeight {
      get { return miniMapHeight_; }
      set {
        miniMapHeight_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "drop" field.</summary>
    public const int DropFieldNumber = 21;
    private int drop_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Drop {
      get { return drop_; }
      set {
        drop_ = value;
      }
    }

    /// <summary>Field number for the "timeLimit" field.</summary>
    public const int TimeLimitFieldNumber = 22;
    private string timeLimit_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TimeLimit {
      get { return timeLimit_; }
      set {
        timeLimit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast yields null for a null argument or any other type, and the typed overload
      // turns that null into false.
      return Equals(other as PveScene);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PveScene other) {
      // Checks null first, then the same-reference shortcut, then compares fields in field-number
      // order and returns false at the first difference. Strings compare by value with !=, and
      // RepeatedField.Equals compares length and elements in order, so [1, 2] and [2, 1] are
      // unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Name != other.Name) return false;
      if (Descript != other.Descript) return false;
      if (SceneName != other.SceneName) return false;
      if (LevelPrefabName != other.LevelPrefabName) return false;
      if (MainRole != other.MainRole) return false;
      if(!requiredHeroList_.Equals(other.requiredHeroList_)) return false;
      if (Point != other.Point) return false;
      if(!fullStarConditionType_.Equals(other.fullStarConditionType_)) return false;
      if(!recommendHero_.Equals(other.recommendHero_)) return false;
      if(!rewardResource_.Equals(other.rewardResource_)) return false;
      if(!rewardItem_.Equals(other.rewardItem_)) return false;
      if(!rewardItemCount_.Equals(other.rewardItemCount_)) return false;
      if (PlayerExp != other.PlayerExp) return false;
      if (HeroExp != other.HeroExp) return false;
      if(!sweepReward_.Equals(other.sweepReward_)) return false;
      if (BackgroundImage != other.BackgroundImage) return false;
      if (MiniMapImage != other.MiniMapImage) return false;
      if (MiniMapWidth != other.MiniMapWidth) return false;
      if (MiniMapHeight != other.MiniMapHeight) return false;
      if (Drop != other.Drop) return false;
      if (TimeLimit != other.TimeLimit) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default scalar. Equal messages have the same non-default
      // fields, so skipping defaults keeps the hash consistent with Equals. Repeated fields are
      // always mixed in, even when empty.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Descript.Length != 0) hash ^= Descript.GetHashCode();
      if (SceneName.Length != 0) hash ^= SceneName.GetHashCode();
      if (LevelPrefabName.Length != 0) hash ^= LevelPrefabName.GetHashCode();
      if (MainRole != 0) hash ^= MainRole.GetHashCode();
      hash ^= requiredHeroList_.GetHashCode();
      if (Point != 0) hash ^= Point.GetHashCode();
      hash ^= fullStarConditionType_.GetHashCode();
      hash ^= recommendHero_.GetHashCode();
      hash ^= rewardResource_.GetHashCode();
      hash ^= rewardItem_.GetHashCode();
      hash ^= rewardItemCount_.GetHashCode();
      if (PlayerExp != 0) hash ^= PlayerExp.GetHashCode();
      if (HeroExp != 0) hash ^= HeroExp.GetHashCode();
      hash ^= sweepReward_.GetHashCode();
      if (BackgroundImage.Length != 0) hash ^= BackgroundImage.GetHashCode();
      if (MiniMapImage.Length != 0) hash ^= MiniMapImage.GetHashCode();
      if (MiniMapWidth.Length != 0) hash ^= MiniMapWidth.GetHashCode();
      if (MiniMapHeight.Length != 0) hash ^= MiniMapHeight.GetHashCode();
      if (Drop != 0) hash ^= Drop.GetHashCode();
      if (TimeLimit.Length != 0) hash ^= TimeLimit.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for inspection; binary serialization goes through
      // WriteTo.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written as a tag followed by its value, in ascending field-number order and
      // only when it is non-default. The tag is (field << 3) | wire type: Id is field 1 with
      // varint type 0, giving 8.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Name.Length != 0) {
        // Name is (2 << 3) | 2 = 18; wire type 2 because WriteString puts a length prefix before
        // the UTF-8 bytes.
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Descript.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Descript);
      }
      if (SceneName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(SceneName);
      }
      if (LevelPrefabName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(LevelPrefabName);
      }
      if (MainRole != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(MainRole);
      }
      // Repeated fields write themselves through their codec: an empty list writes nothing, and a
      // non-empty one writes tag 58, the byte length, then the varints.
      requiredHeroList_.WriteTo(output, _repeated_requiredHeroList_codec);
      if (Point != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Point);
      }
      fullStarConditionType_.WriteTo(output, _repeated_fullStarConditionType_codec);
      recommendHero_.WriteTo(output, _repeated_recommendHero_codec);
      rewardResource_.WriteTo(output, _repeated_rewardResource_codec);
      rewardItem_.WriteTo(output, _repeated_rewardItem_codec);
      rewardItemCount_.WriteTo(output, _repeated_rewardItemCount_codec);
      // PlayerExp and HeroExp are fields 14 and 15 with varint type, giving 112 and 120; field 15
      // is the last one whose tag fits in a single byte.
      if (PlayerExp != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(PlayerExp);
      }
      if (HeroExp != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(HeroExp);
      }
      sweepReward_.WriteTo(output, _repeated_sweepReward_codec);
      if (BackgroundImage.Length != 0) {
        // Field 17 with wire type 2 gives 138, which takes two varint bytes. Since 138 = 1 × 128 +
        // 10, the low seven bits 10 plus the continuation bit make 138, and the remaining 1
        // follows.
        output.WriteRawTag(138, 1);
        output.WriteString(BackgroundImage);
      }
      if (MiniMapImage.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(MiniMapImage);
      }
      if (MiniMapWidth.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(MiniMapWidth);
      }
      if (MiniMapHeight.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(MiniMapHeight);
      }
      if (Drop != 0) {
        // Drop is (21 << 3) | 0 = 168 = 1 × 128 + 40, so the bytes are 40 | 128 = 168 and then 1.
        output.WriteRawTag(168, 1);
        output.WriteInt32(Drop);
      }
      if (TimeLimit.Length != 0) {
        output.WriteRawTag(178, 1);
        output.WriteString(TimeLimit);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The total must equal exactly the bytes WriteTo emits for the same state, field by field;
      // callers that size a buffer from this value depend on the two agreeing.
      int size = 0;
      if (Id != 0) {
        // One tag byte plus the varint size of the value. Id = 5 costs 1 + 1 = 2 bytes, while a
        // negative Id costs 1 + 10 = 11 because negative int32 values are sign-extended to ten
        // varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts both the length prefix and the UTF-8 byte count, so non-ASCII
        // text costs more than its Length.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Descript.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Descript);
      }
      if (SceneName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneName);
      }
      if (LevelPrefabName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LevelPrefabName);
      }
      if (MainRole != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MainRole);
      }
      // The repeated size includes the tag and length prefix and is 0 for an empty list, matching
      // the nothing that WriteTo emits in that case.
      size += requiredHeroList_.CalculateSize(_repeated_requiredHeroList_codec);
      if (Point != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Point);
      }
      size += fullStarConditionType_.CalculateSize(_repeated_fullStarConditionType_codec);
      size += recommendHero_.CalculateSize(_repeated_recommendHero_codec);
      size += rewardResource_.CalculateSize(_repeated_rewardResource_codec);
      size += rewardItem_.CalculateSize(_repeated_rewardItem_codec);
      size += rewardItemCount_.CalculateSize(_repeated_rewardItemCount_codec);
      if (PlayerExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerExp);
      }
      if (HeroExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroExp);
      }
      size += sweepReward_.CalculateSize(_repeated_sweepReward_codec);
      if (BackgroundImage.Length != 0) {
        // Adds 2 instead of 1 because the tags of fields 17 to 22 take two bytes, matching the
        // two-byte WriteRawTag calls.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(BackgroundImage);
      }
      if (MiniMapImage.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MiniMapImage);
      }
      if (MiniMapWidth.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MiniMapWidth);
      }
      if (MiniMapHeight.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MiniMapHeight);
      }
      if (Drop != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(Drop);
      }
      if (TimeLimit.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TimeLimit);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PveScene other) {
      // A null source does nothing rather than throwing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source holds a non-default value, so a merge cannot reset
      // a field to 0 or "". Merging an Id of 0 into an Id of 9 leaves 9.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Descript.Length != 0) {
        Descript = other.Descript;
      }
      if (other.SceneName.Length != 0) {
        SceneName = other.SceneName;
      }
      if (other.LevelPrefabName.Length != 0) {
        LevelPrefabName = other.LevelPrefabName;
      }
      if (other.MainRole != 0) {
        MainRole = other.MainRole;
      }
      // Repeated fields are appended, not replaced: RewardItem [1, 2] merged with [3] becomes [1,
      // 2, 3], and merging the same source twice duplicates its entries.
      requiredHeroList_.Add(other.requiredHeroList_);
      if (other.Point != 0) {
        Point = other.Point;
      }
      fullStarConditionType_.Add(other.fullStarConditionType_);
      recommendHero_.Add(other.recommendHero_);
      rewardResource_.Add(other.rewardResource_);
      rewardItem_.Add(other.rewardItem_);
      rewardItemCount_.Add(other.rewardItemCount_);
      if (other.PlayerExp != 0) {
        PlayerExp = other.PlayerExp;
      }
      if (other.HeroExp != 0) {
        HeroExp = other.HeroExp;
      }
      sweepReward_.Add(other.sweepReward_);
      if (other.BackgroundImage.Length != 0) {
        BackgroundImage = other.BackgroundImage;
      }
      if (other.MiniMapImage.Length != 0) {
        MiniMapImage = other.MiniMapImage;
      }
      if (other.MiniMapWidth.Length != 0) {
        MiniMapWidth = other.MiniMapWidth;
      }
      if (other.MiniMapHeight.Length != 0) {
        MiniMapHeight = other.MiniMapHeight;
      }
      if (other.Drop != 0) {
        Drop = other.Drop;
      }
      if (other.TimeLimit.Length != 0) {
        TimeLimit = other.TimeLimit;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of input. A scalar that appears
      // more than once keeps the last value read, as the wire format requires.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // SkipLastField consumes the value of an unrecognised tag so parsing can go on. The
          // value is then dropped, since this class has no store for unknown fields.
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            // Strings are set through the property, so they pass the same null check as values
            // callers assign.
            Name = input.ReadString();
            break;
          }
          case 26: {
            Descript = input.ReadString();
            break;
          }
          case 34: {
            SceneName = input.ReadString();
            break;
          }
          case 42: {
            LevelPrefabName = input.ReadString();
            break;
          }
          case 48: {
            MainRole = input.ReadInt32();
            break;
          }
          // Both tags for field 7 are accepted: 58 is the packed form (wire type 2) and 56 the
          // unpacked form (wire type 0, one value per tag). AddEntriesFrom reads either and
          // appends to the list.
          case 58:
          case 56: {
            requiredHeroList_.AddEntriesFrom(input, _repeated_requiredHeroList_codec);
            break;
          }
          case 64: {
            Point = input.ReadInt32();
            break;
          }
          case 74:
          case 72: {
            fullStarConditionType_.AddEntriesFrom(input, _repeated_fullStarConditionType_codec);
            break;
          }
          case 82:
          case 80: {
            recommendHero_.AddEntriesFrom(input, _repeated_recommendHero_codec);
            break;
          }
          case 90:
          case 88: {
            rewardResource_.AddEntriesFrom(input, _repeated_rewardResource_codec);
            break;
          }
          case 98:
          case 96: {
            rewardItem_.AddEntriesFrom(input, _repeated_rewardItem_codec);
            break;
          }
          case 106:
          case 104: {
            rewardItemCount_.AddEntriesFrom(input, _repeated_rewardItemCount_codec);
            break;
          }
          case 112: {
            PlayerExp = input.ReadInt32();
            break;
          }
          case 120: {
            HeroExp = input.ReadInt32();
            break;
          }
          // 130 and 128 are field 16 in packed and unpacked form. ReadTag returns the fully
          // decoded tag, so two-byte tags arrive here as single numbers.
          case 130:
          case 128: {
            sweepReward_.AddEntriesFrom(input, _repeated_sweepReward_codec);
            break;
          }
          // 138 is the decoded value of field 17's two-byte tag, the same number WriteTo emits as
          // the bytes 138 and 1.
          case 138: {
            BackgroundImage = input.ReadString();
            break;
          }
          case 146: {
            MiniMapImage = input.ReadString();
            break;
          }
          case 154: {
            MiniMapWidth = input.ReadString();
            break;
          }
          case 162: {
            MiniMapHeight = input.ReadString();
            break;
          }
          // 168 is field 21 with varint type; Drop is read as a plain int32, so a negative value
          // arrives as a ten-byte varint.
          case 168: {
            Drop = input.ReadInt32();
            break;
          }
          case 178: {
            TimeLimit = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
