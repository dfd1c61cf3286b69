/*
 * Keeps battle presentation data, namely army and entrance-area maps keyed by int, in a lazily
 * created singleton; Release drops the instance so the next access builds a fresh one.
 */
using ProtoBufMsg;

namespace BattleLogic
{
    /// <summary>
    /// 战斗表现数据，目前是配置的
    /// </summary>
    public class BattleConfig
    {
        /// <summary>
        /// The next access after Release creates a new instance with IsMock true and both maps
        /// null.
        /// </summary>
        public static BattleConfig Instance => _instance ?? (_instance = new BattleConfig());
        static BattleConfig _instance;
        
        public bool IsMock = true;

        private BattleConfig()
        {
        }

        /// <summary>
        /// 军队配置
        /// </summary>
        public Google.Protobuf.Collections.MapField<int, ProtoArmy> ProtoArmyData;

        /// <summary>
        /// 入场区域配置
        /// </summary>
        public Google.Protobuf.Collections.MapField<int, ProtoTransform> ProtoEntranceData;

        /// <summary>
        /// 释放一切资源
        /// </summary>
        internal void Release()
        {
            _instance = null;
        }
    }
}
