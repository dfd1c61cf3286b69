/*
 * Holds string constants used as global variable names, so every caller shares one spelling
 * instead of repeating literals.
 */
namespace Assets.CustomAssets.Scripts.ModelView
{
    public static class Consts
    {
        public class BhtGlobalVarNames
        {
            public const string UseBreakDoorSkill = "UseBreakDoorSkill";
            public const string CurSceneUi = "CurSceneUi";
            public const string UseElevator = "UseElevator";
        }
    }

}
