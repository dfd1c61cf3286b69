namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    /// <summary>
    /// 背景音乐场景
    /// </summary>
    public enum MusicGround
    {
        /// <summary>
        /// 无背景
        /// </summary>
        NO = 0,
        M_Null = NO,
        /// <summary>
        /// 游戏开场
        /// </summary>
        M_Opening,
        /// <summary>
        /// 野蛮小镇
        /// </summary>
        M_Beginning,
        /// <summary>
        /// 王国城堡
        /// </summary>
        M_Castle,
        /// <summary>
        /// 娜塔莉亚的城镇
        /// </summary>
        M_CityHell,
        /// <summary>
        /// 酒馆界面，任务界面，领主升级，等级提升界面
        /// </summary>
        M_Tavern,
        /// <summary>
        /// 锻造界面
        /// </summary>
        M_Smithy,
        /// <summary>
        /// 商城界面
        /// </summary>
        M_Fair,
        /// <summary>
        /// 兵种详情
        /// </summary>
        M_Museum,
        /// <summary>
        /// 出征准备界面
        /// </summary>
        M_Prepare,
        /// <summary>
        /// 战斗界面
        /// </summary>
        M_Battle,
        /// <summary>
        /// M_Battle is implicitly 10, so M_Tomyris is set to 11 and win and lose to 12 and 13. A
        /// new implicit member placed after M_Tomyris would get 12 and duplicate SFX_Win.
        /// </summary>
        SFX_Win = 12,
        SFX_Lose = 13,
        /// <summary>
        /// 玛茸丝的城堡
        /// </summary>
        M_Tomyris = 11
    }
}
