/*
 * March state and march type enums; OriginalName keeps the schema names for Google.Protobuf
 * reflection.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {
  #region Enums
  /// <summary>
  /// 行军类型
  /// </summary>
  public enum MarchState {
    [pbr::OriginalName("GoOut")] GoOut = 0,
    [pbr::OriginalName("GoBack")] GoBack = 1,
    [pbr::OriginalName("MarchBattle")] MarchBattle = 2,
  }

  public enum MarchType {
    [pbr::OriginalName("Neutral")] Neutral = 0,
    [pbr::OriginalName("Attack")] Attack = 1,
    /// <summary>
    /// The number 3, not the name, is what is serialized, so UnderAttack must keep this value to
    /// match the other end.
    /// </summary>
    [pbr::OriginalName("UnderAttack")] UnderAttack = 3,
  }

  #endregion

}
