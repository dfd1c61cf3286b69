/*
 * Function button kinds, each with an explicit numeric id.
 */
namespace Assets.CustomAssets.Scripts.Model {
    public enum FunctionButtonType {
        Collect = 20001, Train = 20011, Mission = 20012
    }
}
