/*
 * Ends a PVE battle. On start it stops the battle timer, sends the end-of-level request built from
 * BattleData, and subscribes to the result view's close event. The reply callback updates hero
 * data, posts PveDataUpdate and opens the result window with the parsed reply. The node stays
 * Running until that window reports closing, then returns Success. OnEnd removes the handler added
 * in OnStart, so each run subscribes once.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.View.Ui.PveResultView;
using Assets.CustomAssets.Scripts.View.UiManager;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
    [TaskCategory("Customization")]
    public class ShowPveResultViewAction : Action
    {
        private bool _isClosed;
        public override void OnStart()
        {
            base.OnStart();
            _isClosed = false;
            ShowView();

            // EndShowView, reached through this event, is the only place that sets _isClosed.
            PveResultView.ViewCloseAction += EndShowView;
        }

        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            return _isClosed ? TaskStatus.Success : TaskStatus.Running;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            PveResultView.ViewCloseAction -= EndShowView;
        }

        private void EndShowView()
        {
            _isClosed = true;
        }

        private void ShowView()
        {
            NoObjSingleton<BattleData>.Instance.TimeEnd();

            var req = new ReqPveEnd();
            // A null token is sent as an empty string.
            req.Token = string.IsNullOrEmpty(NoObjSingleton<BattleData>.Instance.Token)
                 ? string.Empty
                 : NoObjSingleton<BattleData>.Instance.Token;
            if (NoObjSingleton<BattleData>.Instance.SceneId == 0)//debug abnormal
            {
                req.Id = 1;
            }
            else
            {
                req.Id = NoObjSingleton<BattleData>.Instance.SceneId;//场景ID
            }
            req.IsPass = NoObjSingleton<BattleData>.Instance.IsPass;
            // Scene 1, including the substitute for a zero scene id, reports BattleTotalTime
            // directly as UsedTime.
            if (req.Id == 1)//引导关卡，无time

            {
                req.UsedTime = NoObjSingleton<BattleData>.Instance.BattleTotalTime;
            }
            else
            {
                // Other scenes parse TimeLimit from text and subtract BattleTotalTime: a limit of
                // "300" and 120 gives 180. int.Parse throws if the text is not an integer.
                int missonAllTime = int.Parse(Singleton<GdsManager>.Instance.GetGds<GdsPveScene>().GetItemById(req.Id).TimeLimit);
                req.UsedTime = missonAllTime - NoObjSingleton<BattleData>.Instance.BattleTotalTime;//通关时间
            }
            // Only main missions whose target ConditionManager reports as finished have their key
            // listed.
            foreach (var item in NoObjSingleton<BattleData>.Instance.MainMissionData)
            {
                var b = Singleton<ConditionManager>.Instance.GetTargetInfoIsFinish(
                    NoObjSingleton<BattleData>.Instance.SceneId,
                    item.Value.TargetInfoId);
                if (b)
                {
                    req.ConditionTypes.Add(item.Key);//完成的条件列表
                }
            }
            foreach (var battleDataHero in NoObjSingleton<BattleData>.Instance.HeroData)
            {
                req.Heros.Add(battleDataHero.Value);//英雄
            }
            
            // Protect and kill tracking is cleared before the request goes out, not after the
            // reply.
            NoObjSingleton<BattleData>.Instance.ProtectObjData.Clear();
            NoObjSingleton<BattleData>.Instance.KillObjData.Clear();
            NoObjSingleton<Foundation.Network.Socket.PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqPveEnd, req,ResultDataBack);
        }

        private void ResultDataBack(byte[] data)
        {
            ResPveEnd resp = ResPveEnd.Parser.ParseFrom(data);

            // Hero data is updated before the event and the window, so both see the post-battle
            // heroes.
            NoObjSingleton<PlayerData>.Instance.UpdateHeroData(resp.HerosAfter);
            Utility.SafePostEvent(PlayerData.PveDataUpdate,resp);

            CODWindowManager.Instance.Open(UiViewEnum.PveResultView, resp);

        }
    }
}
