using System;

// The game's enums that their callers use but that were defined nowhere; each sits in the
// namespace its callers see, with the values they use.
namespace Assets.CustomAssets.Scripts.Model
{
    /// <summary>
    /// Item table "Behavior" column, compared by name.
    /// </summary>
    public enum ItemBehavior
    {
        ResourceItem, SpeedItem, HeroItem
    }

    /// <summary>
    /// Speed-up kind; an item table speed item holds it in Param1.
    /// </summary>
    public enum SpeedType
    {
        Building = 1, Science = 2, TrainSoldier = 3, WoundedSoldier = 4, Battle = 5, Normal = 6
    }

    /// <summary>
    /// What the formation window is opened for.
    /// </summary>
    public enum FormationType
    {
        Attack, Setting, Collect, Garrison
    }

    /// <summary>
    /// EventData table ids: building functions (BuildingData.BuildingFunction, the numbers of the
    /// protocol's BuildingFunction: *_OUT_PUT, *_SAFE_DEPOT) and function buttons (BuildingList.Button;
    /// the button ids match FunctionButtonType).
    /// </summary>
    public enum EventDataType
    {
        None = 0,
        BuildIncomeCan = 10001, BuildIncomeSteel = 10002, BuildIncomeOil = 10003, BuildIncomeTombarthite = 10004,
        BuildResProtectCan = 10021, BuildResProtectSteel = 10022, BuildResProtectOil = 10023, BuildResProtectTombarthite = 10024,
        ButtonCollect = 20001, ButtonTrainSoldier = 20011, ButtonMission = 20012, ButtonSummon = 20013,
        ButtonSoldierList = 20014, ButtonResourceFieldList = 20015, ButtonHospital = 20016
    }

    /// <summary>
    /// Kind of a world map point; the numbers of the protocol's WorldPoint.Types.WorldPointType.
    /// </summary>
    public enum WorldPointType
    {
        None, User, UserFun1, UserFun2, UserFun3, UserFun4, UserFun5, UserFun6, Resource, Npc, Monster
    }

    public enum MiniMapIconType
    {
        MyTroop, Enemy, ArrivedInArea, DestroyTarget, RescueTarget
    }
}

namespace Assets.CustomAssets.Scripts.Model.Player
{
    /// <summary>
    /// Item table "Label" column (bag tabs).
    /// </summary>
    public enum ItemType
    {
        ItemProp = 1, Equipment = 2, Preciousstuff = 3, Task = 4
    }

    /// <summary>
    /// Item table "Function" column.
    /// </summary>
    public enum ItemFunction
    {
        None = 0, Dispensable = 1
    }

    /// <summary>
    /// ConditionType table "Type" column.
    /// </summary>
    public enum TargetInfoType
    {
        CompleteMission = 1, AlliesSurvival = 2, MissionTime = 3, ProtectUnit = 4, KillUnit = 5
    }
}

namespace Assets.CustomAssets.Scripts.Model.World
{
    [Flags]
    public enum ResFieldStatusFlag
    {
        None = 0, Occupying = 1, Gather = 2, Garrison = 4, Protect = 8, Own = 16, Enemy = 32
    }
}

namespace Assets.CustomAssets.Scripts.View.Ui
{
    public enum HeroCardState
    {
        None, Available, Unavailable, InList, ListCard
    }

    /// <summary>
    /// Enabled/Disabled are other spellings of Enable/Disable; Normal (nothing chosen yet) shows as disabled.
    /// </summary>
    public enum CommonButtonState
    {
        Disable = 0, Enable = 1, Normal = Disable, Enabled = Enable, Disabled = Disable
    }
}
