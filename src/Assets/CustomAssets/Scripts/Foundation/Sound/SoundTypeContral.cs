namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    /// <summary>
    /// 声音类型
    /// </summary>
    public enum SoundTypeContral
    {
        /// <summary>
        /// 背景音乐
        /// </summary>
        music = 0,
        /// <summary>
        /// 音效
        /// </summary>
        sound = 1
    }
}
