/*
 * Holds the battle's data-source setting. InternalInit sets IsMock true and leaves both maps null,
 * while InitWithProtobuf sets it false and fills the maps from the start message.
 */
using Google.Protobuf.Collections;

namespace BattleLogic.Config
{
    public class BattleConfig
    {
        /// <summary>
        /// 是否使用外部数据
        /// </summary>
        public bool IsMock = true;

        /// <summary>
        /// 协议化部队数据
        /// </summary>
        public MapField<long, Com.Albetro.Cod.Protocol.ProtoArmy> ProtoArmyData;

        /// <summary>
        /// 协议化出口数据
        /// </summary>
        public MapField<long, Com.Albetro.Cod.Protocol.ProtoTransform> ProtoEntranceData;
    }
}
