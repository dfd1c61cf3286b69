/*
 * Maps game enums and numbers to display data: sprite paths for resources, arms types and heroes,
 * localized arms-type names, rarity colours, and short count and duration strings. Two methods
 * also add up building bonuses. Each turns a resource type into a building function code, then
 * walks the player's built buildings, looks each one up in the building config table and adds the
 * value paired with that code. All members are static, and the bonus sums read the PlayerData and
 * GdsManager singletons at call time.
 */
using System.Linq;
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using UnityEngine;
using UFramework;
using Com.Albetro.Cod.Protocol;


namespace Assets.CustomAssets.Scripts.Model
{
    public class CODUtil
    {
        /// <summary>
        /// Only Can, Steel and Oil have icons. Any other type, Tombarthite included, returns an
        /// empty string.
        /// </summary>
        public static string GetResIconByType(ResourceType type)
        {
            string resIcon = string.Empty;
            switch (type)
            {
                case ResourceType.Can:
                    resIcon = "Prefabs/UI/CommonSprite/罐头资源小图标";
                    break;
                case ResourceType.Steel:
                    resIcon = "Prefabs/UI/CommonSprite/icon_steel";
                    break;
                case ResourceType.Oil:
                    resIcon = "Prefabs/UI/CommonSprite/icon_oil";
                    break;
            }
            return resIcon;
        }

        public static string GetTypeIconByType(ArmsType type)
        {
            return GetTypeIconByType((int) type);
        }

        /// <summary>
        /// Takes a raw int so callers holding a numeric arms type need no cast; the enum overload
        /// above forwards here. ArmsType.None has its own icon, while values outside the enum
        /// return an empty string.
        /// </summary>
        public static string GetTypeIconByType(int type)
        {
            string typeIcon = string.Empty;
            switch ( (ArmsType) type )
            {
                case ArmsType.None:
                    typeIcon = "Prefabs/UI/CommonSprite/所有";
                    break;
                case ArmsType.Mecha:
                    typeIcon = "Prefabs/UI/CommonSprite/机甲图标";
                    break;
                case ArmsType.Plane:
                    typeIcon = "Prefabs/UI/CommonSprite/飞机图标";
                    break;
                case ArmsType.Soldier:
                    typeIcon = "Prefabs/UI/CommonSprite/士兵图标";
                    break;
                case ArmsType.Tank:
                    typeIcon = "Prefabs/UI/CommonSprite/坦克图标";
                    break;
            }

            return typeIcon;
        }

        /// <summary>
        /// Same mapping as GetTypeIconByType but to the "_1" sprite variants and with no None
        /// entry, so None and unknown values give an empty path.
        /// </summary>
        public static string GetArmyTypeIconByType(int type)
        {
            string typeIcon = string.Empty;
            switch ( (ArmsType) type )
            {
                case ArmsType.Mecha:
                    typeIcon = "Prefabs/UI/CommonSprite/机甲图标_1";
                    break;
                case ArmsType.Plane:
                    typeIcon = "Prefabs/UI/CommonSprite/飞机图标_1";
                    break;
                case ArmsType.Soldier:
                    typeIcon = "Prefabs/UI/CommonSprite/士兵图标_1";
                    break;
                case ArmsType.Tank:
                    typeIcon = "Prefabs/UI/CommonSprite/坦克图标_1";
                    break;
            }

            return typeIcon;
        }

        /// <summary>
        /// Picks a localization key for each arms type and resolves it through LangUtil. A type
        /// outside the four cases passes the empty key through unchanged.
        /// </summary>
        public static string GetArmyNameByType(int type)
        {
            string typeIcon = string.Empty;
            switch ( (ArmsType) type )
            {
                case ArmsType.Mecha:
                    typeIcon = "IDS_Name_ArmyType_Mecha";
                    break;
                case ArmsType.Plane:
                    typeIcon = "IDS_Name_ArmyType_Plane";
                    break;
                case ArmsType.Soldier:
                    typeIcon = "IDS_Name_ArmyType_Soldier";
                    break;
                case ArmsType.Tank:
                    typeIcon = "IDS_Name_ArmyType_Tank";
                    break;
            }
            return LangUtil.GetString(typeIcon);
        }


        /// <summary>
        /// Rarities 1 to 5 map to fixed colours given as 0–255 channel bytes divided by 255f,
        /// because Unity's Color takes floats from 0 to 1. For example, 147/255f is about 0.576
        /// green for rarity 2. Any other rarity, including 0, yields white.
        /// </summary>
        public static Color GetColorByRare(int rare)
        {
            switch (rare)
            {
                case 1:
                    return new Color(91/255f, 91/255f, 91/255f);
                case 2:
                    return new Color(12/255f, 147/255f, 6/255f);
                case 3:
                    return new Color(43/255f, 78/255f, 145/255f);
                case 4:
                    return new Color(133/255f, 22/255f, 249/255f);
                case 5:
                    return new Color(208/255f, 73/255f, 25/255f);
                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// 通过资源类型计算出对应的保护量
        /// </summary>
        public static int GetProtectionByResouceType(ResourceType type)
        {
            int protect = 0;

            EventDataType forType = EventDataType.None;
            switch (type)
            {
                case ResourceType.Can:
                    forType = EventDataType.BuildResProtectCan;
                    break;
                case ResourceType.Steel:
                    forType = EventDataType.BuildResProtectSteel;
                    break;
                case ResourceType.Oil:
                    forType = EventDataType.BuildResProtectOil;
                    break;
                case ResourceType.Tombarthite:
                    forType = EventDataType.BuildResProtectTombarthite;
                    break;
            }

            // Types outside the four cases keep None, skip the building loop and return 0.
            if (forType != EventDataType.None)
            {
                // Each built building contributes separately, so two buildings with the same
                // config id count twice.
                foreach (var msg in NoObjSingleton<PlayerData>.Instance.BuildData)
                {
                    var data = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                    // BuildingFunction and FunctionValue are parallel lists: a code's value sits
                    // at the same index. IndexOf finds only the first match, so a code listed
                    // twice for one building adds only its first value. For example, functions [3,
                    // 7] with values [100, 250] add 250 for code 7.
                    if (data.BuildingFunction.Contains((int)forType))
                    {
                        protect += data.FunctionValue[data.BuildingFunction.IndexOf((int) forType)];
                    }
                }
            }

            return protect;
        }

        /// <summary>
        /// 通过资源类型计算出对应的产量
        /// </summary>
        public static int GetProductionByResouceType(ResourceType type)
        {
            int production = 0;
            
            EventDataType forType = EventDataType.None;
            switch (type)
            {
                case ResourceType.Can:
                    forType = EventDataType.BuildIncomeCan;
                    break;
                case ResourceType.Steel:
                    forType = EventDataType.BuildIncomeSteel;
                    break;
                case ResourceType.Oil:
                    forType = EventDataType.BuildIncomeOil;
                    break;
                case ResourceType.Tombarthite:
                    forType = EventDataType.BuildIncomeTombarthite;
                    break;
            }
            // Mirrors GetProtectionByResouceType with the income codes. Unmatched types also
            // return 0.
            if (forType != EventDataType.None)
            {
                foreach (var msg in NoObjSingleton<PlayerData>.Instance.BuildData)
                {
                    var data = Singleton<GdsManager>.Instance.GetGds<GdsBuildingData>().GetItemById(msg.BuildingId);
                    if (data.BuildingFunction.Contains((int)forType))
                    {
                        production += data.FunctionValue[data.BuildingFunction.IndexOf((int) forType)];
                    }
                }
            }
            return production;
        }

        /// <summary>
        /// Divisors for ResourceCountToString, read once from Consts when the class is initialised.
        /// </summary>
        static int ki = Consts.Kilo;
        static int mi = Consts.Million;
        /// <summary>
        /// 资源数量缩写
        /// </summary>
        public static string ResourceCountToString(int count)
        {
            string rStr = string.Empty;
            // Integer division truncates, so the largest unit that fits at least once wins and the
            // remainder is dropped: a count of 2.9 times Million shows as "2m". Negative counts
            // never pass these checks and print in full. The "n0" format adds group separators for
            // the current culture.
            if (count / mi > 0)
            {
                rStr = (count / mi).ToString("n0")+"m";
            }
            else if (count / ki > 0)
            {
                rStr = (count / ki).ToString("n0")+"k";
            }
            else
            {
                rStr = count.ToString("n0");
            }
            return rStr;
        }

        static int hour = 3600;
        static int minute = 60;
        /// <summary>
        /// Shows only the largest whole unit. For example, 5400 seconds gives 5400/3600 = 1, or
        /// "1h"; 125 seconds gives "2m"; 45 seconds gives "45". Values under a minute carry no unit
        /// suffix, and negatives fall through to that plain branch.
        /// </summary>
        public static string SpeedTimeToString(int second)
        {
            string rStr = string.Empty;
            if (second/hour>0)
            {
                rStr = (second/hour).ToString("n0")+"h";
            }
            else if (second/minute>0)
            {
                rStr = (second/minute).ToString("n0")+"m";
            }
            else
            {
                rStr= second.ToString("n0");
            }
            return rStr;
        }
        /// <summary>
        /// 根据英雄图片名字获取图片路径
        /// </summary>
        public static string GetHeroIconByName(string heroiconname)
        {

            // The name is appended as given, with no extension added.
            return "Prefabs/UI/Hero/" + heroiconname;
        }
    }
}
