namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 特效接口
    /// </summary>
    public interface EffectInterface
    {
        /// <summary>
        /// 播放显示特效
        /// </summary>
        void PlayShow();

        /// <summary>
        /// 播放战报动作衔接指定帧数开始显示特效接口
        /// </summary>
        void PlayShow0();

        /// <summary>
        /// 播放隐藏特效
        /// </summary>
        void PlayHide(); 
    }
}
