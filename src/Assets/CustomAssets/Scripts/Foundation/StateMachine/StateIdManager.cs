namespace Assets.CustomAssets.Scripts.Foundation.StateMachine
{
    /// <summary>
    /// The ids are not contiguous: 1, 3 and 6 are unused, and the rest run from 2 to 19. Each
    /// constant must stay unique, because states are told apart only by their number.
    /// </summary>
    public static class StateIdManager
    {
        /// <summary>
        /// This name goes with the ids below and is shared by every state, so renaming it affects
        /// all of them.
        /// </summary>
        public const string ConditionName="StateId";
        /// <summary>
        /// 加载
        /// </summary>
        public const int Loading=2;
        /// <summary>
        /// PVE战斗
        /// </summary>
        public const int BattleHome=4;
        public const int WorldMain=5;
        /// <summary>
        /// 背包界面
        /// </summary>
        public const int BagPanel = 7;
        /// <summary>
        /// 邮箱界面
        /// </summary>
        public const int EmailPanel = 8;
        /// <summary>
        /// 联盟界面
        /// </summary>
        public const int AliancePanel = 9;
        /// <summary>
        /// 领主界面
        /// </summary>
        public const int HeroInfoPanel = 10;
        /// <summary>
        /// 玩家信息界面
        /// </summary>
        public const int AccountInfoPanel = 11;
        /// <summary>
        /// 资源界面
        /// </summary>
        public const int ResourcePanel = 12;
        public const int RechargePanel = 13;
        /// <summary>
        /// 交流界面
        /// </summary>
        public const int ChatPanel = 14;

        /// <summary>
        /// 建筑信息
        /// </summary>
        public const int BuildingPopup = 15;
        /// <summary>
        /// 建筑操作选项
        /// </summary>
        public const int BuildOperateScreen = 16;
        /// <summary>
        /// 增加部队
        /// </summary>
        public const int ArmyAddScreen = 17;
        /// <summary>
        /// 增援部队
        /// </summary>
        public const int BattleMarchScreen = 18;
        /// <summary>
        /// 战斗结算界面
        /// </summary>
        public const int BattleResultScreen = 19;
    }
}
