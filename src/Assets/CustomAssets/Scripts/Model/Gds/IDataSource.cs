namespace Assets.CustomAssets.Scripts.Model.Gds
{
    /// <summary>
    /// Gives the loaded tables by type (GdsManager in the game, the battle logic reads through it).
    /// </summary>
    public interface IDataSource
    {
        T GetGds<T>() where T : BaseGds;
    }
}
