namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    /// <summary>
    /// 按钮声音
    /// </summary>
    public enum MusicButton
    {
        /// <summary>
        /// 界面打开
        /// </summary>
        SFX_Open,
        /// <summary>
        /// 界面关闭
        /// </summary>
        SFX_Close,
        /// <summary>
        /// 领主升级
        /// </summary>
        SFX_Lordup,
        /// <summary>
        /// 兵种升级
        /// </summary>
        SFX_Levelup,
        /// <summary>
        /// 兵种进阶
        /// </summary>
        SFX_Advanced,
        /// <summary>
        /// 装备锻造
        /// </summary>
        SFX_Forge,
        /// <summary>
        /// 卡牌获得
        /// </summary>
        SFX_CardGet,
        /// <summary>
        /// 购买（商城里和礼包界面的购买不要声音）
        /// </summary>
        SFX_Buy,
        /// <summary>
        /// 卖出
        /// </summary>
        SFX_Sell,
        /// <summary>
        /// 兵种准备好
        /// </summary>
        SFX_HeroReady,
        /// <summary>
        /// 去战斗
        /// </summary>
        SFX_GotoBattle,
        /// <summary>
        /// 战斗开始
        /// </summary>
        SFX_BattleBegin,
        /// <summary>
        /// 数值飞入
        /// </summary>
        SFX_Number,
        /// <summary>
        /// 星星飞入
        /// </summary>
        SFX_StarFly,
        /// <summary>
        /// 道具飞入
        /// </summary>
        SFX_ItmeFly,
        /// <summary>
        /// Values are implicit in declaration order, so SFX_Open is 0 and SFX_Clarion is 15. Add
        /// new sounds only at the end, or a value held as a number will point to another sound.
        /// </summary>
        SFX_Clarion
    }
}
