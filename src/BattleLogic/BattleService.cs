/*
 * Sets up and drives one battle. It builds the BattleManager either from fixed mock input or from
 * a start message. RunStandalone runs fixed 0.06 steps, each followed by LateUpdate, until
 * LateUpdate ends the battle, then fills the upload message with winner, loser and per-army
 * losses. A host that runs frames itself must call RunOneStep and then LateUpdate, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Model.Gds;
using BattleLogic.Config;
using BattleLogic.Model;
using Com.Albetro.Cod.Protocol;

namespace BattleLogic
{
    public class BattleService
    {
        public NotifyPvpInfoUpload ResultData;

        /// <summary>
        /// Loads the shared skill and buff tables; a source that is already loaded is kept as it
        /// is.
        /// </summary>
        public BattleService(IDataSource source)
        {
            DataManager.Init(source);
        }

        public BattleState BattleState { get; set; }

        public BattleManager BattleManager { get; private set; }

        public BattleConfig Config { get; private set; }

        public void InternalInit()
        {
            // Mock armies: three red and two blue, each with its own entrance id from 0 to 4.
            var reds = new List<InputArmy>()
            {
                new InputArmy() { Uid = 0, EntranceId = 0, ArmyConfigId = 0 },
                new InputArmy() { Uid = 1, EntranceId = 1, ArmyConfigId = 1 },
                new InputArmy() { Uid = 2, EntranceId = 2, ArmyConfigId = 2 },
            };
            var blues = new List<InputArmy>()
            {
                new InputArmy() { Uid = 3, EntranceId = 3, ArmyConfigId = 3 },
                new InputArmy() { Uid = 4, EntranceId = 4, ArmyConfigId = 6 },
            };
            var red = new PlayerConfig() { Uid = 1, PlayerName = "Saber", PlayerLevel = 1 };
            var blue = new PlayerConfig() { Uid = 2, PlayerName = "Archer", PlayerLevel = 1 };
            Config = new BattleConfig() { IsMock = true };
            // Both setup paths pass the same fixed seed, so their random rolls repeat from run to
            // run.
            _Init(reds, blues, red, blue, 9527);
        }

        public void InitWithProtobuf(PushPvpStart data)
        {
            Config = new BattleConfig()
            {
                IsMock = false,
                ProtoEntranceData = data.ProtoTransforms,
                ProtoArmyData = data.ProtoArmys
            };
            var reds = data.Reds.Select(it => new InputArmy(it)).ToList();
            var blues = data.Blues.Select(it => new InputArmy(it)).ToList();
            var red = new PlayerConfig(data.Red);
            var blue = new PlayerConfig(data.Blue);
            _Init(reds, blues, red, blue, 9527);
        }

        /// <summary>
        /// A fresh BattleManager replaces any earlier one, and its BattleContext links back to this
        /// service so armies can reach the clock.
        /// </summary>
        private void _Init(List<InputArmy> reds, List<InputArmy> blues, PlayerConfig red, PlayerConfig blue, int randomSeed = 9527)
        {
            BattleManager = new BattleManager()
            {
                InputReds = reds,
                InputBlues = blues,
                RedPlayer = red,
                BluePlayer = blue,
            };
            BattleManager.Init(new BattleContext(this, randomSeed));
        }

        public void RunStandalone(bool mock = false)
        {
            // Without mock, InitWithProtobuf or InternalInit must have been called first, or
            // BattleManager is null.
            if (mock)
                InternalInit();
            BattleState = BattleState.Started;
            while (BattleState == BattleState.Started)
            {
                RunOneStep(0.06f);
                LateUpdate();
            }

            ResultData = new NotifyPvpInfoUpload();
            // Win means only red armies are left. Only Win and Lose write ids and loss lists.
            if (BattleState == BattleState.Win)
            {
                ResultData.WinId = BattleManager.RedPlayer.Uid;
                ResultData.LoseId = BattleManager.BluePlayer.Uid;
                FillBattleResultData(BattleManager.InputReds, ResultData.WinerLoss);
                FillBattleResultData(BattleManager.InputBlues, ResultData.LoserLoss);
            }
            else if (BattleState == BattleState.Lose)
            {
                ResultData.WinId = BattleManager.BluePlayer.Uid;
                ResultData.LoseId = BattleManager.RedPlayer.Uid;
                FillBattleResultData(BattleManager.InputBlues, ResultData.WinerLoss);
                FillBattleResultData(BattleManager.InputReds, ResultData.LoserLoss);
            }
        }

        private void FillBattleResultData(List<InputArmy> inputArmy,
            Google.Protobuf.Collections.RepeatedField<NotifyPvpInfoUpload.Types.BattleDamage> section)
        {
            var aliveTroops = BattleManager.AliveTroops;
            var detailTroops = BattleManager.DeadTroops;
            foreach (var army in inputArmy)
            {
                var summary = new NotifyPvpInfoUpload.Types.BattleDamage() { ArmyId = army.ArmyConfigId };
                // Looks up the army by its ArmyConfigId as a string, trying the alive table first.
                // If the army is in neither table, the dead-table indexer throws
                // KeyNotFoundException.
                var battleArmy = aliveTroops.ContainsKey(army.ArmyConfigId.ToString())
                    ? aliveTroops[army.ArmyConfigId.ToString()]
                    : detailTroops[army.ArmyConfigId.ToString()];
                // Loss is the starting size minus what remains: size 12 with 4 left gives Loss 8
                // and Total 12.
                summary.Loss = battleArmy.Data.Size - battleArmy.RtData.Size;
                summary.Total = battleArmy.Data.Size;
                summary.ArmyConfigId = battleArmy.Data.Id;
                section.Add(summary);
            }
        }

        public void RunOneStep(float dt)
        {
            BattleManager.Update(dt);
        }

        public void LateUpdate()
        {
            BattleManager.LateUpdate();
            // Checked after damage is applied. No red armies left means Lose, even if the blues
            // are also gone; only red armies left means Win.
            var redCount = BattleManager.AliveTroops.Count(item => item.Value.Side == BattleSide.Red);
            if (redCount == 0)
                BattleState = BattleState.Lose;
            else if (redCount == BattleManager.AliveTroops.Count)
                BattleState = BattleState.Win;

            // Any end state stops the armies, and the Started loop in RunStandalone then exits.
            if(BattleState != BattleState.Started)
                BattleManager.OnStop();
        }

        public void Release()
        {
            // Only forces a garbage collection; it does not reset the manager or the shared data
            // tables.
            System.GC.Collect();
        }
    }
}
