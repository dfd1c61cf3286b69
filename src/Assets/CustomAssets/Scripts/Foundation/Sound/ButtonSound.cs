namespace Assets.CustomAssets.Scripts.Foundation.Sound
{
    /// <summary>
    /// Button声音
    /// </summary>
    public enum ButtonSound
    {
        /// <summary>
        /// Button
        /// </summary>
        SFX_button,
        /// <summary>
        /// Error
        /// </summary>
        SFX_Error,
        /// <summary>
        /// Cancel
        /// </summary>
        SFX_Cancel
    }
}
