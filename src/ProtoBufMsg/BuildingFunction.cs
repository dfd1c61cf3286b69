using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {
  #region Enums
  /// <summary>
  /// Protobuf enum of building functions, grouped by tens: 1000x is output, 1001x is storage, 1002x
  /// is the safe depot and 1003x is the storage cap increase. Within each group the last digit is 1
  /// for can, 2 for steel, 3 for oil and 4 for rare earth.
  /// </summary>
  public enum BuildingFunction {
    /// <summary>
    /// /////战争资源/////
    /// </summary>
    [pbr::OriginalName("NONE_IDEAL")] NoneIdeal = 0,
    /// <summary>
    /// 罐产出
    /// </summary>
    [pbr::OriginalName("CAN_OUT_PUT")] CanOutPut = 10001,
    /// <summary>
    /// 钢产出
    /// </summary>
    [pbr::OriginalName("STEEL_OUT_PUT")] SteelOutPut = 10002,
    /// <summary>
    /// 油产出
    /// </summary>
    [pbr::OriginalName("OIL_OUT_PUT")] OilOutPut = 10003,
    /// <summary>
    /// 稀土产出
    /// </summary>
    [pbr::OriginalName("TOMBARTHITE_OUT_PUT")] TombarthiteOutPut = 10004,
    /// <summary>
    /// 罐储量
    /// </summary>
    [pbr::OriginalName("CAN_OUT_PUT_STORAGE")] CanOutPutStorage = 10011,
    /// <summary>
    /// 钢储量
    /// </summary>
    [pbr::OriginalName("STEEL_OUT_PUT_STORAGE")] SteelOutPutStorage = 10012,
    /// <summary>
    /// 油储量
    /// </summary>
    [pbr::OriginalName("OIL_OUT_PUT_STORAGE")] OilOutPutStorage = 10013,
    /// <summary>
    /// 稀土储量
    /// </summary>
    [pbr::OriginalName("TOMBARTHITE_OUT_PUT_STORAGE")] TombarthiteOutPutStorage = 10014,
    /// <summary>
    /// 罐保险
    /// </summary>
    [pbr::OriginalName("CAN_SAFE_DEPOT")] CanSafeDepot = 10021,
    /// <summary>
    /// 钢保险
    /// </summary>
    [pbr::OriginalName("STELL_SAFE_DEPOT")] StellSafeDepot = 10022,
    /// <summary>
    /// 油保险
    /// </summary>
    [pbr::OriginalName("OIL_SAFE_DEPOT")] OilSafeDepot = 10023,
    /// <summary>
    /// 稀土保险
    /// </summary>
    [pbr::OriginalName("TOMBARTHITE_SAFE_DEPOT")] TombarthiteSafeDepot = 10024,
    /// <summary>
    /// 罐储量上升
    /// </summary>
    [pbr::OriginalName("CAN_MAX_UP")] CanMaxUp = 10031,
    /// <summary>
    /// 钢储量上升
    /// </summary>
    [pbr::OriginalName("STELL_MAX_UP")] StellMaxUp = 10032,
    /// <summary>
    /// 油储量上升
    /// </summary>
    [pbr::OriginalName("OIL_MAX_UP")] OilMaxUp = 10033,
    /// <summary>
    /// 稀土储量上升
    /// </summary>
    [pbr::OriginalName("TOMBARTHITE_MAX_UP")] TombarthiteMaxUp = 10034,
  }

  #endregion

}
