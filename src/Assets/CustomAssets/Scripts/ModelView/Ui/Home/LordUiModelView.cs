/*
 * Exposes lord display values computed on every get from the PlayerData singleton: VIP text such
 * as "Vip 3", the level as text, and experience progress. Both icon paths return empty strings.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.Home
{
    /// <summary>
    ///     城主模型控件
    /// </summary>
    public class LordUiModelView : ModelViewBase
    {
        private static PlayerData PlayerDataInstance
        {
            get { return NoObjSingleton<PlayerData>.Instance; }
        }

        public string VipString
        {
            get
            {
                return "Vip " + PlayerDataInstance.VipLevel;
            }
        }

        public string LevelString
        {
            get { return PlayerDataInstance.CurrentLevel.ToString(); }
        }

        public string IconPath
        {
            get
            {
                return string.Empty;
            }
        }

        public string RankIconPath
        {
            get
            {
                return string.Empty;
            }
        }

        public float ExpRate
        {
            get
            {
                // Uses the level row after the current level, clamped to between 1 and the row
                // count, so a player at or past the last row divides by the last row's PlayerExp.
                // E.g. level 4 with 300 exp and row 5 needing 1200 gives 0.25.
                int level = PlayerDataInstance.CurrentLevel + 1;
                if (level <= 1)
                {
                    level = 1;
                }
                else if (level >= Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetAllItem().Count)
                {
                    level = Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetAllItem().Count;
                }
                var data = Singleton<GdsManager>.Instance.GetGds<GdsPlayerLevelData>().GetItemById(level);
                float expRate = (float) PlayerDataInstance.CurrentExp/data.PlayerExp;
                return expRate;
            }
        }
    }
}
