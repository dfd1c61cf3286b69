namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
    /// <summary>
    /// The page shown on the PVE victory screen.
    /// </summary>
    public enum VictoryPageIndex
    {
        Spoils,
        Challenge,
    }
}
