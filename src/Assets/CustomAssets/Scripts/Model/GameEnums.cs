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
