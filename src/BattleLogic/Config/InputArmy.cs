/*
 * One army in a side's lineup, holding Uid, EntranceId and ArmyConfigId. They are copied from the
 * protocol message when the army is built from one, and ArmyConfigId also keys the result lookup.
 */
using Com.Albetro.Cod.Protocol;

namespace BattleLogic.Config
{
    public sealed class InputArmy
    {
        public long Uid;

        public long EntranceId;

        public long ArmyConfigId;

        public InputArmy()
        {
        }

        public InputArmy(ProtoInputArmy o)
        {
            Uid = o.Uid;
            EntranceId = o.EntranceId;
            ArmyConfigId = o.ArmyConfigId;
        }
    }

   
}
