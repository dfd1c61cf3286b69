namespace Assets.CustomAssets.Scripts.View.Ui
{
    public enum HeroCardState
    {
        None, Available, Unavailable, InList, ListCard
    }

    /// <summary>
    /// Enabled/Disabled are other spellings of Enable/Disable; Normal (nothing chosen yet) shows as disabled.
    /// </summary>
    public enum CommonButtonState
    {
        Disable = 0, Enable = 1, Normal = Disable, Enabled = Enable, Disabled = Disable
    }
}
