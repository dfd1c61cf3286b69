/*
 * Wraps one row of the condition table and turns it into localized objective text. SetData loads
 * the row by id and must run before any property or Description call, since they all read the
 * stored row. The static GetDescription and the instance Description apply the same per-type
 * formatting: the first does a fresh lookup and the second uses the stored row, so a formatting
 * change belongs in both.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using UFramework;


namespace Assets.CustomAssets.Scripts.Model.Player
{
    public class TargetInfo
    {
        private ConditionType _conditionType;

        public int TargetInfoId
        {
            get { return ConditionType.Id; }
        }

        public TargetInfoType TargetInfoType
        {
            get { return (TargetInfoType) ConditionType.Type; }
        }

        /// <summary>
        /// Completion flag set by callers; nothing here derives it from the condition row.
        /// </summary>
        public bool IsFinish { get; set; }

        public ConditionType ConditionType
        {
            get { return _conditionType; }
        }

        public int Param1
        {
            get { return ConditionType.Param1; }
        }

        public int Param2
        {
            get { return ConditionType.Param2; }
        }

        public void SetData(int id)
        {
            _conditionType = Singleton<GdsManager>.Instance.GetGds<GdsConditionType>().GetItemById(id);
        }

        public static string GetDescription(int id)
        {
            ConditionType conditionType = Singleton<GdsManager>.Instance.GetGds<GdsConditionType>().GetItemById(id);
            // Descript serves as the localization key; a type without a case below returns it
            // unchanged and unlocalized.
            string Description = conditionType.Descript;
            // CompleteMission and AlliesSurvival take no arguments, and MissionTime passes Param1
            // as text. KillUnit passes the localized name of the monster whose id is Param1, plus
            // Param2 as text.
            switch ((TargetInfoType)conditionType.Type)
            {
                case TargetInfoType.CompleteMission:
                    Description = LangUtil.GetString(Description);
                    break;
                case TargetInfoType.AlliesSurvival:
                    Description = LangUtil.GetString(Description);
                    break;
                case TargetInfoType.MissionTime:
                    Description = LangUtil.GetString(Description, ""+ conditionType.Param1);
                    break;
                case TargetInfoType.ProtectUnit:
                    Monster mInfo = Singleton<GdsManager>.Instance.GetGds<GdsMonster>().GetItemById(conditionType.Param1);
                    // Param2 goes through integer division by 1000 before formatting, so 45000 and
                    // 45999 both print as 45.
                    Description = LangUtil.GetString(Description, LangUtil.GetString(mInfo.Name), ""+ conditionType.Param2/1000);
                    break;
                case TargetInfoType.KillUnit:
                    Monster Info = Singleton<GdsManager>.Instance.GetGds<GdsMonster>().GetItemById(conditionType.Param1);
                    Description = LangUtil.GetString(Description, LangUtil.GetString(Info.Name), ""+ conditionType.Param2);
                    break;
            }
            return Description;
        }

        /// <summary>
        /// Uses the same mapping as GetDescription but reads the row stored by SetData; without
        /// SetData it throws a NullReferenceException.
        /// </summary>
        public string Description()
        {
            string Description = ConditionType.Descript;
            switch (this.TargetInfoType)
            {
                case TargetInfoType.CompleteMission:
                    Description = LangUtil.GetString(Description);
                    break;
                case TargetInfoType.AlliesSurvival:
                    Description = LangUtil.GetString(Description);
                    break;
                case TargetInfoType.MissionTime:
                    Description = LangUtil.GetString(Description, ""+ _conditionType.Param1);
                    break;
                case TargetInfoType.ProtectUnit:
                    Monster mInfo = Singleton<GdsManager>.Instance.GetGds<GdsMonster>().GetItemById(_conditionType.Param1);
                    // Param2 again goes through integer division by 1000 before formatting.
                    Description = LangUtil.GetString(Description, LangUtil.GetString(mInfo.Name), ""+ _conditionType.Param2/1000);
                    break;
                case TargetInfoType.KillUnit:
                    Monster Info = Singleton<GdsManager>.Instance.GetGds<GdsMonster>().GetItemById(_conditionType.Param1);
                    Description = LangUtil.GetString(Description, LangUtil.GetString(Info.Name),""+ _conditionType.Param2);
                    break;
            }
            return Description;
        }
    }
}
