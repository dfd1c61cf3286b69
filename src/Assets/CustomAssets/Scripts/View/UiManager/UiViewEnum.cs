namespace Assets.CustomAssets.Scripts.View.UiManager
{
    /// <summary>
    /// The windows CODWindowManager opens by name: a value's name is the window's file name in the
    /// file path list, and the opened window's GameObject is named after it.
    /// </summary>
    public enum UiViewEnum
    {
        /// <summary>No window: the default of a field that names the window open, such as WorldMapData.CurrentMenuType.</summary>
        None,
        Home,
        BuildAreaInfo,
        BuildUpgradeView,
        BuildingMenu,
        ResourceMenu,
        MonsterMenu,
        MonsterInfo,
        ResFieldList,
        ResourceView,
        ResourceUseView,
        UseDiamondView,
        ItemSpeedUpView,
        BackPackView,
        HospitalView,
        SoldierProductionView,
        SoldierProductionPopupView,
        SoldierInfoView,
        SoldierListView,
        HeroSelectView,
        HeroDetailView,
        GaChaView,
        GaChaShowResultView,
        PveMissionView,
        PveHeroSelectView,
        PveResultView,
        TaskScreenView,
        BattleSettingView,
        PvpFormationView,
        PvpHudView,
        PvpStartTipsView,
        PvpEndResultView,
        BattleMailList,
    }
}
