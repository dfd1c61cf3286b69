using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ProtoBufMsg {
  #region Enums
  /// <summary>
  /// Protobuf enum. The numbers are wire values and OriginalName holds the proto name, so keep both
  /// unchanged. Items 0 and 1 mark whether a building can use exchange, items 2 to 4 are goods item
  /// ids, and items 5 to 8 select a time to switch.
  /// </summary>
  public enum BuildingExchange {
    /// <summary>
    /// 建筑不能接入交易系统
    /// </summary>
    [pbr::OriginalName("EXCHANGE_NOUSE")] ExchangeNouse = 0,
    /// <summary>
    /// 建筑可接入交易系统
    /// </summary>
    [pbr::OriginalName("EXCHANGE_CAN")] ExchangeCan = 1,
    /// <summary>
    /// 钢交易物品id
    /// </summary>
    [pbr::OriginalName("EXCHANGE_STEEL")] ExchangeSteel = 2,
    /// <summary>
    /// 石油交易物品id
    /// </summary>
    [pbr::OriginalName("EXCHANGE_OIL")] ExchangeOil = 3,
    /// <summary>
    /// 稀土交易物品id
    /// </summary>
    [pbr::OriginalName("EXCHANGE_TOMBARTHITE")] ExchangeTombarthite = 4,
    /// <summary>
    /// 建造时间切换
    /// </summary>
    [pbr::OriginalName("EXCHANGE_BUILD_TIME")] ExchangeBuildTime = 5,
    /// <summary>
    /// 科技研发时间切换
    /// </summary>
    [pbr::OriginalName("EXCHANGE_RESEARCH_TIME")] ExchangeResearchTime = 6,
    /// <summary>
    /// 产兵时间切换
    /// </summary>
    [pbr::OriginalName("EXCHANGE_PRODUCT_TIME")] ExchangeProductTime = 7,
    /// <summary>
    /// 生命恢复时间切换
    /// </summary>
    [pbr::OriginalName("EXCHANGE_RECOVER_TIME")] ExchangeRecoverTime = 8,
  }

  #endregion

}
