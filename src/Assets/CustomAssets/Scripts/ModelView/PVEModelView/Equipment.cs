/*
 * Declares an empty Equipment class with only a parameterless constructor.
 */
namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class Equipment
    {
        public Equipment()
        {
        
        }
    }
}
