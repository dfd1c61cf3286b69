using BattleLogic.Model;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
    /// <summary>
    /// The HUD's names for the PVP battle sides.
    /// </summary>
    public static class SideType
    {
        public const BattleSide RED = BattleSide.Red;
    }
}
