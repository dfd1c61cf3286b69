namespace Assets.CustomAssets.Scripts.Foundation.Res
{
    /// <summary>
    /// What a download is for; given to the download manager as user data so each updater picks
    /// out its own download events.
    /// </summary>
    public enum ResourceUpdateType
    {
        NecessaryAssetbundles,
        BackgroundAssetbundles,
        Gds,
    }
}
