/*
 * Defines plain battle-input records for an army and for a player. Each can be built empty or
 * copied field by field from its matching protobuf message.
 */
using UnityEngine;

namespace Assets.Plugins.BattleServer.BattleLogic.Config
{
    public sealed class InputArmy
    {
        public long Uid;
        public int EntranceId;
        public int ArmyConfigId;

        public InputArmy() { }
        /// <summary>
        /// The message is dereferenced directly, so passing null throws NullReferenceException; the
        /// copied fields do not follow later changes to the message.
        /// </summary>
        public InputArmy(ProtoBufMsg.ProtoInputArmy o)
        {
            Uid = o.Uid;
            EntranceId = o.EntranceId;
            ArmyConfigId = o.ArmyConfigId;
        }
    }

    public sealed class PlayerConfig
    {
        public long Uid;
        public string PlayerName;
        public int PlayerLevel;

        public PlayerConfig() { }
        public PlayerConfig(ProtoBufMsg.PvpPlayerConfig o)
        {
            Uid = o.Uid;
            // The message's Level field feeds PlayerLevel.
            PlayerLevel = o.Level;
            PlayerName = o.PlayerName;
        }
    }
}
