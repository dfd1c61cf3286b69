namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    /// <summary>
    /// 点击类型
    /// </summary>
    public enum ClickType
    {
        /// <summary>
        /// 连续点击播多个声音
        /// </summary>
        MultiClickMultiSound = 0,
        /// <summary>
        /// 连续点击播同个声音
        /// </summary>
        MultiClickSingleSound = 1,
        /// <summary>
        /// 按钮独有声音 在声音播放完后才能继续按下
        /// </summary>
        SoundWhenLastSoundEnd = 2,
    }

}
