/*
 * Defines the protobuf message that carries one command: an int64 field T, a string S, a command
 * number, a result code, a command type and an opaque byte payload in CmdData. Values are turned
 * into bytes by WriteTo, with CalculateSize predicting the exact length, and read back by
 * MergeFrom(CodedInputStream), which Parser drives on a fresh instance. Every field follows proto3
 * default rules: zero, empty string, empty bytes and enum value 0 are never written, and
 * MergeFrom(CmdWrapper) never copies them. Equals and GetHashCode compare all six fields by value,
 * so a clone equals its source.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {

  #region Messages
  /// <summary>
  /// Sealed message type; the nested Types class holds the two enums used by the ResultCode and
  /// CmdType fields.
  /// </summary>
  public sealed class CmdWrapper : pb::IMessage<CmdWrapper> {
    /// <summary>
    /// Parser calls this factory to get an empty instance and then fills it through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<CmdWrapper> _parser = new pb::MessageParser<CmdWrapper>(() => new CmdWrapper());
    /// <summary>
    /// Field numbers are not in declaration order (T=1, CmdType=2, CmdNumber=3, ResultCode=4, S=5,
    /// CmdData=11); the wire tags in WriteTo and MergeFrom are built from these numbers.
    /// </summary>
    public const int TFieldNumber = 1;
    private long t_;

    public const int SFieldNumber = 5;
    /// <summary>
    /// Starts as "" rather than null, and the setter rejects null, so the S.Length checks below
    /// always have a string to read.
    /// </summary>
    private string s_ = "";

    public const int CmdNumberFieldNumber = 3;
    private int cmdNumber_;

    public const int ResultCodeFieldNumber = 4;
    /// <summary>
    /// Value 0 is ResultCode.Success, so a message with no result code on the wire reads back as
    /// Success.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode resultCode_ = 0;

    public const int CmdTypeFieldNumber = 2;
    /// <summary>
    /// Value 0 is CmdType.Unused, which is also what a message without field 2 reads back as.
    /// </summary>
    private global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType cmdType_ = 0;

    public const int CmdDataFieldNumber = 11;
    /// <summary>
    /// Starts as ByteString.Empty so CmdData.Length can be read without a null check.
    /// </summary>
    private pb::ByteString cmdData_ = pb::ByteString.Empty;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CmdWrapper() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CmdWrapper(CmdWrapper other) : this() {
      t_ = other.t_;
      s_ = other.s_;
      cmdNumber_ = other.cmdNumber_;
      resultCode_ = other.resultCode_;
      cmdType_ = other.cmdType_;
      cmdData_ = other.cmdData_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CmdWrapper> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the first message type registered in the file descriptor of CommandsReflection;
      // the index must match this message's position there.
      get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CmdWrapper Clone() {
      // Uses the copy constructor, so the clone compares equal to this instance.
      return new CmdWrapper(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long T {
      get { return t_; }
      set {
        t_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string S {
      get { return s_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so S can be set to "" but never to
        // null.
        s_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CmdNumber {
      get { return cmdNumber_; }
      set {
        cmdNumber_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode ResultCode {
      get { return resultCode_; }
      set {
        resultCode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType CmdType {
      get { return cmdType_; }
      set {
        cmdType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString CmdData {
      get { return cmdData_; }
      set {
        // Same null rule as S; use ByteString.Empty to clear the payload.
        cmdData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any object that is not a CmdWrapper, which the typed overload
      // turns into false.
      return Equals(other as CmdWrapper);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CmdWrapper other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (T != other.T) return false;
      // String inequality compares contents ordinally, not references.
      if (S != other.S) return false;
      if (CmdNumber != other.CmdNumber) return false;
      if (ResultCode != other.ResultCode) return false;
      if (CmdType != other.CmdType) return false;
      // ByteString's operator compares the bytes, so two separately parsed payloads with the same
      // content are equal.
      if (CmdData != other.CmdData) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, so default
      // fields add nothing; for example two instances holding only T=5 get the same hash, 1 ^
      // 5L.GetHashCode(), matching Equals.
      int hash = 1;
      if (T != 0L) hash ^= T.GetHashCode();
      if (S.Length != 0) hash ^= S.GetHashCode();
      if (CmdNumber != 0) hash ^= CmdNumber.GetHashCode();
      if (ResultCode != 0) hash ^= ResultCode.GetHashCode();
      if (CmdType != 0) hash ^= CmdType.GetHashCode();
      if (CmdData.Length != 0) hash ^= CmdData.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is (field number << 3) | wire type: T is field 1 varint, giving 8; S is field 5
      // length-delimited, giving 42; CmdData is field 11 length-delimited, giving 90. Fields are
      // written in field-number order, and a default instance writes no bytes at all.
      if (T != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(T);
      }
      if (CmdType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) CmdType);
      }
      if (CmdNumber != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CmdNumber);
      }
      if (ResultCode != 0) {
        output.WriteRawTag(32);
        output.WriteEnum((int) ResultCode);
      }
      if (S.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(S);
      }
      if (CmdData.Length != 0) {
        output.WriteRawTag(90);
        output.WriteBytes(CmdData);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (T != 0L) {
        // Every tag here is below 128, so each costs one byte; for example T=300 needs a two-byte
        // varint, giving 3 bytes, while a negative T always needs a 10-byte varint, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(T);
      }
      if (S.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(S);
      }
      if (CmdNumber != 0) {
        // A negative CmdNumber is sign-extended to a 10-byte varint, so it also costs 11 bytes
        // with its tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CmdNumber);
      }
      if (ResultCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultCode);
      }
      if (CmdType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CmdType);
      }
      if (CmdData.Length != 0) {
        // ComputeBytesSize counts the length prefix as well as the bytes, so a 200-byte payload
        // adds 1 tag byte, 2 length bytes and 200 data bytes.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(CmdData);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CmdWrapper other) {
      if (other == null) {
        return;
      }
      if (other.T != 0L) {
        T = other.T;
      }
      if (other.S.Length != 0) {
        S = other.S;
      }
      if (other.CmdNumber != 0) {
        CmdNumber = other.CmdNumber;
      }
      if (other.ResultCode != 0) {
        ResultCode = other.ResultCode;
      }
      if (other.CmdType != 0) {
        CmdType = other.CmdType;
      }
      if (other.CmdData.Length != 0) {
        CmdData = other.CmdData;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears more
      // than once keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unrecognized tags are skipped and not stored, so writing the message again drops
            // them.
            input.SkipLastField();
            break;
          case 8: {
            T = input.ReadInt64();
            break;
          }
          case 16: {
            // The raw int is cast straight into the enum, so a number with no named CmdType member
            // is kept as its numeric value rather than rejected.
            cmdType_ = (global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType) input.ReadEnum();
            break;
          }
          case 24: {
            CmdNumber = input.ReadInt32();
            break;
          }
          case 32: {
            // Same handling as CmdType: an unnamed numeric result code is kept as is.
            resultCode_ = (global::Com.Albetro.Cod.Protocol.CmdWrapper.Types.ResultCode) input.ReadEnum();
            break;
          }
          case 42: {
            S = input.ReadString();
            break;
          }
          case 90: {
            // Takes the payload as bytes without decoding it; what the bytes hold is decided by
            // the caller.
            CmdData = input.ReadBytes();
            break;
          }
        }
      }
    }

    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Values come in numeric ranges (0 to 8, then 100s through 900s and 1000), with gaps; only
      /// named values are listed, and 0 must stay the default member.
      /// </summary>
      public enum CmdType {
        [pbr::OriginalName("Unused")] Unused = 0,
        [pbr::OriginalName("ReqLogin")] ReqLogin = 1,
        [pbr::OriginalName("ResLogin")] ResLogin = 2,
        [pbr::OriginalName("ReqLogout")] ReqLogout = 3,
        [pbr::OriginalName("ResLogout")] ResLogout = 4,
        [pbr::OriginalName("ReqPlatformBind")] ReqPlatformBind = 5,
        [pbr::OriginalName("ResPlatformBind")] ResPlatformBind = 6,
        [pbr::OriginalName("ReqHeartBeat")] ReqHeartBeat = 7,
        [pbr::OriginalName("ResHeartBeat")] ResHeartBeat = 8,
        [pbr::OriginalName("ReqBuildingList")] ReqBuildingList = 100,
        [pbr::OriginalName("ResBuildingList")] ResBuildingList = 101,
        [pbr::OriginalName("ReqBuildingBuild")] ReqBuildingBuild = 102,
        [pbr::OriginalName("ReqBuildingUpgrade")] ReqBuildingUpgrade = 103,
        [pbr::OriginalName("ReqBuildingSpeedup")] ReqBuildingSpeedup = 104,
        [pbr::OriginalName("ReqBuildingResourceRec")] ReqBuildingResourceRec = 105,
        [pbr::OriginalName("ResBuildingBuild")] ResBuildingBuild = 106,
        [pbr::OriginalName("NotifyBuildingBuyResource")] NotifyBuildingBuyResource = 107,
        [pbr::OriginalName("PushBuildingMsg")] PushBuildingMsg = 108,
        [pbr::OriginalName("PushArms")] PushArms = 200,
        [pbr::OriginalName("ReqArmsProductionApply")] ReqArmsProductionApply = 201,
        [pbr::OriginalName("ResArmsProductionApply")] ResArmsProductionApply = 202,
        [pbr::OriginalName("NotifyArmsQueueCalculate")] NotifyArmsQueueCalculate = 203,
        [pbr::OriginalName("ReqArmsDeploy")] ReqArmsDeploy = 204,
        [pbr::OriginalName("ResArmsDeploy")] ResArmsDeploy = 205,
        [pbr::OriginalName("NotifyArmsQueueCancel")] NotifyArmsQueueCancel = 206,
        [pbr::OriginalName("ReqArmsDimissed")] ReqArmsDimissed = 207,
        [pbr::OriginalName("ResArmsDimissed")] ResArmsDimissed = 208,
        [pbr::OriginalName("NotifyCureSoldierApply")] NotifyCureSoldierApply = 209,
        [pbr::OriginalName("NotifySynCureSoldier")] NotifySynCureSoldier = 210,
        [pbr::OriginalName("PushHospitalArms")] PushHospitalArms = 211,
        [pbr::OriginalName("ReqWoundedSoldierDimissed")] ReqWoundedSoldierDimissed = 212,
        [pbr::OriginalName("ResWoundedSoldierDimissed")] ResWoundedSoldierDimissed = 213,
        [pbr::OriginalName("PushHerosMsg")] PushHerosMsg = 302,
        [pbr::OriginalName("NotifyHeroLevelUp")] NotifyHeroLevelUp = 303,
        [pbr::OriginalName("NotifyHeroRankUp")] NotifyHeroRankUp = 304,
        [pbr::OriginalName("NotifyHeroStarUp")] NotifyHeroStarUp = 305,
        [pbr::OriginalName("PushMailInfo")] PushMailInfo = 400,
        [pbr::OriginalName("ReqMarkMail")] ReqMarkMail = 401,
        [pbr::OriginalName("ResMarkMail")] ResMarkMail = 402,
        [pbr::OriginalName("ReqTakeReward")] ReqTakeReward = 403,
        [pbr::OriginalName("ResTakeReward")] ResTakeReward = 404,
        [pbr::OriginalName("ReqSendSystemMail")] ReqSendSystemMail = 405,
        [pbr::OriginalName("ResSendSystemMail")] ResSendSystemMail = 406,
        [pbr::OriginalName("ReqPlayerInfo")] ReqPlayerInfo = 500,
        [pbr::OriginalName("ResPlayerInfo")] ResPlayerInfo = 501,
        [pbr::OriginalName("PushGuideInfo")] PushGuideInfo = 502,
        [pbr::OriginalName("NotifyGuideInfo")] NotifyGuideInfo = 503,
        [pbr::OriginalName("PushPlayerData")] PushPlayerData = 504,
        [pbr::OriginalName("PushResource")] PushResource = 505,
        [pbr::OriginalName("ReqPveBegin")] ReqPveBegin = 600,
        [pbr::OriginalName("ResPveBegin")] ResPveBegin = 601,
        [pbr::OriginalName("ReqPveEnd")] ReqPveEnd = 602,
        [pbr::OriginalName("ResPveEnd")] ResPveEnd = 603,
        [pbr::OriginalName("ReqMarchStart")] ReqMarchStart = 700,
        [pbr::OriginalName("PushPvpStart")] PushPvpStart = 701,
        [pbr::OriginalName("NotifyPvpInfoUpload")] NotifyPvpInfoUpload = 702,
        [pbr::OriginalName("ResFormationInfo")] ResFormationInfo = 703,
        [pbr::OriginalName("NotifyFormationChange")] NotifyFormationChange = 704,
        [pbr::OriginalName("ReqPvpReplay")] ReqPvpReplay = 705,
        [pbr::OriginalName("ResPvpReplay")] ResPvpReplay = 706,
        [pbr::OriginalName("ReqFormationInfo")] ReqFormationInfo = 707,
        [pbr::OriginalName("NotifyUseItem")] NotifyUseItem = 800,
        [pbr::OriginalName("PushUserItems")] PushUserItems = 801,
        [pbr::OriginalName("ReqItemLottery")] ReqItemLottery = 802,
        [pbr::OriginalName("ResItemLottery")] ResItemLottery = 803,
        [pbr::OriginalName("ReqOpenRecruitPanel")] ReqOpenRecruitPanel = 804,
        [pbr::OriginalName("ResOpenRecruitPanel")] ResOpenRecruitPanel = 805,
        [pbr::OriginalName("ReqViewport")] ReqViewport = 900,
        [pbr::OriginalName("ResViewport")] ResViewport = 901,
        [pbr::OriginalName("PushQueueList")] PushQueueList = 902,
        [pbr::OriginalName("PushViewportList")] PushViewportList = 903,
        [pbr::OriginalName("ReqResourceFieldRec")] ReqResourceFieldRec = 904,
        [pbr::OriginalName("PushViewportAdd")] PushViewportAdd = 905,
        [pbr::OriginalName("PushViewportDel")] PushViewportDel = 906,
        [pbr::OriginalName("PushViewportUpdate")] PushViewportUpdate = 907,
        [pbr::OriginalName("NotifyViewport")] NotifyViewport = 908,
        [pbr::OriginalName("PushQueueDel")] PushQueueDel = 909,
        [pbr::OriginalName("PushResourceFieldAddOrUpdate")] PushResourceFieldAddOrUpdate = 910,
        [pbr::OriginalName("ReqResourceFieldDrop")] ReqResourceFieldDrop = 911,
        [pbr::OriginalName("ResResourceFieldDrop")] ResResourceFieldDrop = 912,
        [pbr::OriginalName("NotifyWithdraw")] NotifyWithdraw = 913,
        [pbr::OriginalName("NotifySpeedQueue")] NotifySpeedQueue = 1000,
      }

      /// <summary>
      /// Members are not in numeric order (ResultPlayerError=2 follows DataError=6); Success must
      /// stay at 0, because WriteTo omits it and a reader sees a missing field as Success.
      /// </summary>
      public enum ResultCode {
        [pbr::OriginalName("SUCCESS")] Success = 0,
        [pbr::OriginalName("BUILDING_NOT_FOUND")] BuildingNotFound = 3,
        [pbr::OriginalName("ARMS_NOT_FOUND")] ArmsNotFound = 4,
        [pbr::OriginalName("BUILDING_LIMIT_ERROR")] BuildingLimitError = 5,
        [pbr::OriginalName("DATA_ERROR")] DataError = 6,
        [pbr::OriginalName("RESULT_PLAYER_ERROR")] ResultPlayerError = 2,
        [pbr::OriginalName("RESOURCE_NOT_ENOUGH")] ResourceNotEnough = 10,
        [pbr::OriginalName("POINT_INSUFFICIENT")] PointInsufficient = 11,
        [pbr::OriginalName("RECHARGE_NOT_ENOUTH")] RechargeNotEnouth = 12,
        [pbr::OriginalName("POPULATION_NOT_ENOUGH")] PopulationNotEnough = 13,
        [pbr::OriginalName("PVE_IN_BATTLE")] PveInBattle = 201,
        [pbr::OriginalName("PVE_LEVEL_ID_ERROR")] PveLevelIdError = 202,
        [pbr::OriginalName("PVE_PRE_LEVEL_NOT_OPEN")] PvePreLevelNotOpen = 203,
        [pbr::OriginalName("PVE_HERO_ERROR")] PveHeroError = 204,
        [pbr::OriginalName("PVE_NOT_REQ_BEGIN")] PveNotReqBegin = 205,
        [pbr::OriginalName("PVE_TOKEN_ERROR")] PveTokenError = 206,
        [pbr::OriginalName("PVE_CHEAT_ERROR")] PveCheatError = 207,
        [pbr::OriginalName("QUEUE_MARCH_TARGET_ERROR")] QueueMarchTargetError = 301,
        [pbr::OriginalName("BUILDING_QUEUE_FULL")] BuildingQueueFull = 401,
        [pbr::OriginalName("MAIL_MAX_ERROR")] MailMaxError = 601,
        [pbr::OriginalName("ARMS_UNLOCK_ERROR")] ArmsUnlockError = 701,
        /// <summary>
        /// The highest values, starting at 10001, are a separate range from the lower codes.
        /// </summary>
        [pbr::OriginalName("ERR_LOGIN_LAST_LOGIN_HAS_NOT_BEEN_LOGOUT")] ErrLoginLastLoginHasNotBeenLogout = 10001,
        [pbr::OriginalName("ERR_LOGIN_PLATFORM_ID_NOT_BIND")] ErrLoginPlatformIdNotBind = 10002,
        [pbr::OriginalName("ERR_LOGOUTING_PLEASE_WAIT")] ErrLogoutingPleaseWait = 10003,
      }
    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
