/*
 * Enums shared by the protobuf messages of the game protocol: message type ids, queue state and
 * kind, resource kinds, reply result codes, service targets and world map point kinds. Each
 * member's number is what goes on the wire, so changing a number breaks compatibility with peers
 * built from the other numbering, while renaming a C# member does not. The OriginalName attribute
 * keeps the proto spelling, which the protobuf library uses when formatting or parsing these
 * values by name, for example in JSON. Zero is the default for every enum here, so an unset field
 * reads as its zero member.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {

  #region Enums
  /// <summary>
  /// Ids are grouped in blocks of a hundred by feature: 0-4 player and session, 101-107 building,
  /// 201-202 Pve, 301-302 queue, 401 viewport, 501-507 march and formation, 601-604 mail, 701-702
  /// arms. A new id belongs in its feature's block, and both ends must agree on it.
  /// </summary>
  public enum MessageTypeId {
    [pbr::OriginalName("Login")] Login = 0,
    [pbr::OriginalName("BeatHeart")] BeatHeart = 1,
    [pbr::OriginalName("PlayerResource")] PlayerResource = 2,
    [pbr::OriginalName("PlayerInfo")] PlayerInfo = 3,
    [pbr::OriginalName("PlayerGuide")] PlayerGuide = 4,
    [pbr::OriginalName("BuildingList")] BuildingList = 101,
    [pbr::OriginalName("BuildingBuild")] BuildingBuild = 102,
    [pbr::OriginalName("BuildingUpgrade")] BuildingUpgrade = 103,
    [pbr::OriginalName("BuildingSpeedup")] BuildingSpeedup = 104,
    [pbr::OriginalName("BuildingResourceRec")] BuildingResourceRec = 105,
    [pbr::OriginalName("BuildingBuyResource")] BuildingBuyResource = 106,
    [pbr::OriginalName("PushBuildingInfo")] PushBuildingInfo = 107,
    [pbr::OriginalName("PveBegin")] PveBegin = 201,
    [pbr::OriginalName("PveEnd")] PveEnd = 202,
    [pbr::OriginalName("QueueList")] QueueList = 301,
    [pbr::OriginalName("QueueSpeedUp")] QueueSpeedUp = 302,
    [pbr::OriginalName("ViewportList")] ViewportList = 401,
    [pbr::OriginalName("MarchInfoList")] MarchInfoList = 501,
    [pbr::OriginalName("MarchStart")] MarchStart = 502,
    [pbr::OriginalName("MarchEnd")] MarchEnd = 503,
    /// <summary>
    /// The C# member is PvpinfoUpload but its name-based form stays PVPInfoUpload, so text-based
    /// code must use the attribute's spelling.
    /// </summary>
    [pbr::OriginalName("PVPInfoUpload")] PvpinfoUpload = 504,
    [pbr::OriginalName("FormationInfo")] FormationInfo = 505,
    [pbr::OriginalName("FormationChange")] FormationChange = 506,
    [pbr::OriginalName("PvpReplay")] PvpReplay = 507,
    [pbr::OriginalName("MailInfo")] MailInfo = 601,
    [pbr::OriginalName("MailMark")] MailMark = 602,
    [pbr::OriginalName("MailTake")] MailTake = 603,
    [pbr::OriginalName("MailSendSystemMail")] MailSendSystemMail = 604,
    [pbr::OriginalName("ArmsInfo")] ArmsInfo = 701,
    [pbr::OriginalName("ArmsProductionApply")] ArmsProductionApply = 702,
  }

  /// <summary>
  /// Unknow is zero, so a message that never sets its status reads as Unknow, not Idle.
  /// </summary>
  public enum QueueStatus {
    [pbr::OriginalName("Unknow")] Unknow = 0,
    [pbr::OriginalName("Idle")] Idle = 1,
    [pbr::OriginalName("Busy")] Busy = 2,
  }

  /// <summary>
  /// March is zero, so an unset queue type cannot be told apart from a real March queue.
  /// </summary>
  public enum QueueType {
    [pbr::OriginalName("March")] March = 0,
    [pbr::OriginalName("Build")] Build = 1,
    [pbr::OriginalName("ArmsBuild")] ArmsBuild = 2,
  }

  ///<summary>
  /// 资源类型
  ///</summary>
  public enum ResourceType {
    /// <summary>
    /// CanMax through TombarthiteMax are their resource's value plus 20, e.g. Steel 2 gives
    /// SteelMax 22, but GoldMax is 31 against Gold 10, so mapping code cannot just add 20 for every
    /// resource.
    /// </summary>
    [pbr::OriginalName("NONE")] None = 0,
    [pbr::OriginalName("CAN")] Can = 1,
    [pbr::OriginalName("STEEL")] Steel = 2,
    [pbr::OriginalName("OIL")] Oil = 3,
    [pbr::OriginalName("TOMBARTHITE")] Tombarthite = 4,
    [pbr::OriginalName("GOLD")] Gold = 10,
    [pbr::OriginalName("EXP")] Exp = 11,
    [pbr::OriginalName("POINT")] Point = 12,
    [pbr::OriginalName("GAME_CURRENCY")] GameCurrency = 13,
    [pbr::OriginalName("RECHARGE_CURRENCY")] RechargeCurrency = 14,
    [pbr::OriginalName("CAN_MAX")] CanMax = 21,
    [pbr::OriginalName("STEEL_MAX")] SteelMax = 22,
    [pbr::OriginalName("OIL_MAX")] OilMax = 23,
    [pbr::OriginalName("TOMBARTHITE_MAX")] TombarthiteMax = 24,
    [pbr::OriginalName("GOLD_MAX")] GoldMax = 31,
    [pbr::OriginalName("POINT_MAX")] PointMax = 32,
  }

  /// <summary>
  /// ResultOk is zero, so a reply whose result was never set reads as success. Feature codes reuse
  /// the hundreds of MessageTypeId: 201 Pve, 301 Queue, 601 Mail, 701 Arms.
  /// </summary>
  public enum ResultCode {
    [pbr::OriginalName("RESULT_OK")] ResultOk = 0,
    [pbr::OriginalName("RESULT_ERROR")] ResultError = 1,
    [pbr::OriginalName("RESULT_PLAYER_ERROR")] ResultPlayerError = 2,
    /// <summary>
    ///点数不足
    /// </summary>
    [pbr::OriginalName("POINT_INSUFFICIENT")] PointInsufficient = 11,
    /// <summary>
    ///PVE 201-300
    /// </summary>
    [pbr::OriginalName("PVE_IN_BATTLE")] PveInBattle = 201,
    [pbr::OriginalName("PVE_LEVEL_ID_ERROR")] PveLevelIdError = 202,
    [pbr::OriginalName("PVE_PRE_LEVEL_NOT_OPEN")] PvePreLevelNotOpen = 203,
    [pbr::OriginalName("PVE_HERO_ERROR")] PveHeroError = 204,
    [pbr::OriginalName("PVE_NOT_REQ_BEGIN")] PveNotReqBegin = 205,
    [pbr::OriginalName("PVE_TOKEN_ERROR")] PveTokenError = 206,
    /// <summary>
    ///Queue 301-400
    /// </summary>
    [pbr::OriginalName("QUEUE_MARCH_TARGET_ERROR")] QueueMarchTargetError = 301,
    /// <summary>
    ///Mail 601-700
    /// </summary>
    [pbr::OriginalName("MAIL_MAX_ERROR")] MailMaxError = 601,
    /// <summary>
    ///Arms 701-800
    /// </summary>
    [pbr::OriginalName("ARMS_UNLOCK_ERROR")] ArmsUnlockError = 701,
  }

  /// <summary>
  /// Connector is zero, so it is what an unset service field means.
  /// </summary>
  public enum Service {
    [pbr::OriginalName("SERVICE_CONNECTOR")] Connector = 0,
    [pbr::OriginalName("SERVICE_GAMESERVER")] Gameserver = 1,
  }

  ///<summary>
  /// 世界坐标类型
  ///</summary>
  public enum WorldPointType {
    [pbr::OriginalName("None")] None = 0,
    ///<summary>
    /// 玩家基地
    ///</summary>
    [pbr::OriginalName("User")] User = 1,
    ///<summary>
    /// 玩家援军
    ///</summary>
    [pbr::OriginalName("UserFun1")] UserFun1 = 2,
    /// <summary>
    /// UserFun1 to UserFun6 are consecutive, 2 to 7, so index n maps to value n plus 1.
    /// </summary>
    [pbr::OriginalName("UserFun2")] UserFun2 = 3,
    [pbr::OriginalName("UserFun3")] UserFun3 = 4,
    [pbr::OriginalName("UserFun4")] UserFun4 = 5,
    [pbr::OriginalName("UserFun5")] UserFun5 = 6,
    [pbr::OriginalName("UserFun6")] UserFun6 = 7,
    ///<summary>
    /// 资源田
    ///</summary>
    [pbr::OriginalName("Resource")] Resource = 8,
    ///<summary>
    /// NP地图系统
    ///</summary>
    [pbr::OriginalName("NP")] Np = 9,
  }

  #endregion

}

#endregion Designer generated code
