/*
 * Enums for mail state, mail type, mail sub-type and content form. OriginalName keeps each
 * member's schema name so Google.Protobuf reflection and JSON can map between the two. Each enum's
 * zero member is what an unset field reads as.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {
  #region Enums
  /// <summary>
  ///  mail state
  /// </summary>
  public enum MailState {
    /// <summary>
    /// UnUse is 0, so a mail whose state field is unset reads as UnUse.
    /// </summary>
    [pbr::OriginalName("UnUse")] UnUse = 0,
    [pbr::OriginalName("Unread")] Unread = 1,
    [pbr::OriginalName("Read")] Read = 2,
    [pbr::OriginalName("Save")] Save = 3,
    [pbr::OriginalName("Rub")] Rub = 4,
    [pbr::OriginalName("Delete")] Delete = 5,
  }

  /// <summary>
  ///  mail type
  /// </summary>
  public enum MailType {
    /// <summary>
    /// Info is 0, so an unset mail type reads as Info.
    /// </summary>
    [pbr::OriginalName("Info")] Info = 0,
    [pbr::OriginalName("Alliance")] Alliance = 1,
    [pbr::OriginalName("Battle")] Battle = 2,
    [pbr::OriginalName("Activity")] Activity = 3,
    [pbr::OriginalName("Studio")] Studio = 4,
    [pbr::OriginalName("System")] System = 5,
    [pbr::OriginalName("Rubblish")] Rubblish = 6,
    [pbr::OriginalName("ResourceReport")] ResourceReport = 7,
  }

  public enum MailSubType {
    [pbr::OriginalName("Normal")] Normal = 0,
    [pbr::OriginalName("Scout")] Scout = 1,
    /// <summary>
    /// The schema name is PVP while the C# member is Pvp, so JSON uses PVP.
    /// </summary>
    [pbr::OriginalName("PVP")] Pvp = 2,
    [pbr::OriginalName("PVE")] Pve = 3,
  }

  public enum ContentType {
    [pbr::OriginalName("Convert")] Convert = 0,
    [pbr::OriginalName("Origin")] Origin = 1,
  }

  #endregion

}
