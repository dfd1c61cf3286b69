/*
 * A player on one side. Its Uid becomes WinId or LoseId in the battle result, and the protocol
 * constructor copies Uid, level and name.
 */
using Com.Albetro.Cod.Protocol;

namespace BattleLogic.Config
{
    public sealed class PlayerConfig
    {
        public long Uid;

        public string PlayerName;

        public int PlayerLevel;

        public PlayerConfig()
        {
        }

        public PlayerConfig(PvpPlayerConfig o)
        {
            Uid = o.Uid;
            PlayerLevel = o.Level;
            PlayerName = o.PlayerName;
        }
    }
}
