namespace Assets.CustomAssets.Scripts.Model.Gds
{
    /// <summary>
    /// Base of every data table; GdsManager registers one instance per type and calls LoadData once.
    /// </summary>
    public abstract class BaseGds
    {
        public abstract void LoadData();
    }
}
