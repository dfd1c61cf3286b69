namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    /// <summary>
    /// 技能
    /// </summary>
    public class Skill
    {
        /// <summary>
        /// 被动技能
        /// 被动技能自动释放
        /// 被动技能无技能选取
        /// 被动技能无动画
        /// </summary>
        public bool Passive;

    }
}
