/*
 * Carries no data; OrderManager.TriggerEvent passes it as its argument.
 */
namespace Assets.CustomAssets.Scripts.ModelView.PVEModelView
{
    public class Trigger
    {

    }
}
