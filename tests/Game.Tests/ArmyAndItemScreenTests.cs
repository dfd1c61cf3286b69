/*
 * Drives the game's army and item screens end to end, as a player would reach them. Each test
 * first checks that the shared start fixture reached the world map. It registers prefabs built in
 * code, so the window manager opens those windows itself. It then taps buttons and sets sliders by
 * field name, waits frames until the player data changes, and checks the change. All tests read
 * and write the same PlayerData singleton, which carries state between tests, so each records its
 * starting counts and asserts on the difference. Ready must run before the tap that opens a
 * window, and Shown after it.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.ModelView.Ui.GaCha;
using Assets.CustomAssets.Scripts.ModelView.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView;
using Assets.CustomAssets.Scripts.View.Ui.Home;
using Assets.CustomAssets.Scripts.View.Ui.MessageBox;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Upgrade = Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView.BuildUpgradeModelView;

namespace Game.Tests;

// Soldiers, hospital, heroes, lucky draw, backpack and speed-ups, through the screens the game opens for them.
[Collection("Game")]
public class ArmyAndItemScreenTests(StartFixture start)
{
    /// <summary>
    /// The one player instance that every test in the collection shares: cans, soldiers, items and
    /// queues carry over from earlier tests.
    /// </summary>
    static PlayerData Player => NoObjSingleton<PlayerData>.Instance;

    // A window or part as its prefab holds it: its parts filled `levels` deep, each scroll view with its content.
    static GameObject Prefab(string name, int levels, params Type[] components)
    {
        // Screens.Prefab builds the object with its parts. With levels 1 the loop below does
        // nothing, and with levels 3 it runs twice.
        var go = Screens.Prefab(name, components);
        // Each pass fills every MonoBehaviour, inactive ones included, and that includes the parts
        // the previous pass created, so each pass reaches one level deeper.
        for (int i = 1; i < levels; i++)
            foreach (var part in go.GetComponentsInChildren<MonoBehaviour>(true)) HostProgram.Fill(part, 1);
        // Runs after all the filling, so scroll views created by the last pass also get a content
        // object.
        Screens.ScrollContents(go);
        return go;
    }

    // An element of a part list the prefab fills (slots, rows), filled two levels deep.
    static T Part<T>(Component owner) where T : Component
    {
        // A RectTransform so the element lays out as UI. It is parented without keeping its world
        // position, so it sits in the owner's local space.
        var go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.transform.SetParent(owner.transform, false);
        var part = go.AddComponent<T>();
        // Two levels, so the element's own fields and the parts inside them are set before the
        // screen reads them.
        HostProgram.Fill(part, 2);
        return part;
    }

    // The window the game opens itself, from this prefab.
    static void Ready(UiViewEnum view, GameObject prefab) => CODWindowManager.Instance.PreloadFiles[view.ToString()] = prefab;

    /// <summary>
    /// Waits until the manager reports the window open, then steps three more frames so it can
    /// finish opening and drawing before its component is read. The window must have been
    /// registered with Ready, or the manager has no prefab to open.
    /// </summary>
    static T Shown<T>(UiViewEnum view) where T : Component
    {
        StartFixture.Frames(() => CODWindowManager.Instance.CheckOpenWindow(view.ToString()));
        for (int i = 0; i < 3; i++) HostProgram.Step();
        return CODWindowManager.Instance.GetWindowByName(view.ToString()).GetComponent<T>();
    }

    /// <summary>
    /// Calls the listeners directly, as Button.onClick.Invoke does, regardless of whether the
    /// button is interactable or visible.
    /// </summary>
    static void Tap(Component view, string button) => HostProgram.Get<Button>(view, button).onClick.Invoke();

    static string Text(Component view, string field) => HostProgram.Get<Text>(view, field).text;

    /// <summary>
    /// Zero when the player holds no entry for that arms id, so a count that starts from nothing
    /// still compares correctly.
    /// </summary>
    static int Arms(int id) => Player.GetArmsDataById(id)?.Count ?? 0;

    static GameObject Production()
    {
        var production = Prefab("SoldierProductionView", 2, typeof(SoldierProductionModelView), typeof(SoldierProductionView));
        // Gives the view's training list one card, parented under the production prefab, for the
        // training queue to draw into.
        HostProgram.Set(production.GetComponent<SoldierProductionView>(), "TrainList", new[] { Part<SoldierListCard>(production.transform) });
        return production;
    }

    static void Close(params UiViewEnum[] views)
    {
        // Windows close in the order given, children before the screens that opened them.
        foreach (var view in views) CODWindowManager.Instance.CloseWindow(view);
        // One step so the closed windows are gone before the next test opens its own.
        HostProgram.Step();
    }

    [Fact]
    public void TheBarracksTrainsSoldiersShowsAndCancelsTheQueueAndDismissesSoldiers()
    {
        // Every test depends on the fixture's login and world-map load, and asserts it first so a
        // failed start shows a clear message.
        Assert.True(start.Reached, "the world map was not reached");
        Ready(UiViewEnum.SoldierProductionView, Production());
        Ready(UiViewEnum.SoldierProductionPopupView, Prefab("SoldierProductionPopupView", 2, typeof(SoldierProductionPopupModelView), typeof(SoldierProductionPopupView)));
        Ready(UiViewEnum.SoldierInfoView, Prefab("SoldierInfoView", 2, typeof(SoldierInfoModelView), typeof(SoldierInfoView)));
        // The starting values. Later checks are made relative to these because other tests change
        // both.
        int can = Player.Can, soldiers = Arms(10001);

        // The barracks' button opens the training screen of its arms type: the rifleman's card.
        var barracks = Player.BuildData.First(b => b.BuildingId == 30101);
        // Opened with the barracks' own uid from player data, so the screen describes that
        // existing building.
        var building = Screens.Open(UiViewEnum.BuildUpgradeView, Prefab("BuildUpgradeView", 2, typeof(Upgrade), typeof(BuildUpgradeView)),
            new Upgrade.BuildingUpgradeParams { BuildingUid = barracks.Bid, BuildingId = barracks.BuildingId, TypeId = 301 });
        // Opens the training screen through the window manager, which takes the prefab that Ready
        // registered above.
        Tap(building.GetComponent<BuildUpgradeView>(), "BtnFunction");
        var screen = Shown<SoldierProductionView>(UiViewEnum.SoldierProductionView);
        // Assert.Single fails if the scroll shows no card or more than one.
        var card = Assert.Single(HostProgram.Get<ScrollRect>(screen, "Scroll").content.GetComponentsInChildren<SoldierCard>());

        // Ten are trained: the queue shows ten and costs ten cans each; cancelling gives them back.
        Tap(card, "TrainBtn");
        var popup = Shown<SoldierProductionPopupView>(UiViewEnum.SoldierProductionPopupView);
        // The slider sets how many are trained, and the popup's button then sends that count.
        HostProgram.Get<Slider>(popup, "TrainBar").value = 10;
        Tap(popup, "TrainBtn");
        var queue = HostProgram.Get<SoldierTrainCard>(screen, "TranCard");
        // Ten soldiers at ten cans each: the wait ends when the player's cans fall by exactly 100.
        StartFixture.Frames(() => Player.Can == can - 100);
        Assert.Equal("10", Text(queue, "TrainNum"));
        Tap(screen, "CancleTrainBtn");
        // The hidden queue box shows the cancel has been applied. After that the full 100 cans
        // must be back.
        StartFixture.Frames(() => !HostProgram.Get<GameObject>(queue, "QueueBox").activeSelf);
        Assert.Equal(can, Player.Can);

        // Five are dismissed, after the box's confirm.
        Tap(card, "InfoBtn");
        var info = Shown<SoldierInfoView>(UiViewEnum.SoldierInfoView);
        HostProgram.Get<Slider>(info, "Bar").value = 5;
        Tap(info, "DesMissBtn");
        // The confirm box is found in the scene rather than through the window manager.
        var box = UnityEngine.Object.FindObjectOfType<MessageBoxView>();
        HostProgram.Get<Button>(box, "ConfirmButton").onClick.Invoke();
        // Waits for the owned count, wrapped in a color tag, to show five fewer. For example, 120
        // soldiers becomes text ending in ">115</color>".
        StartFixture.Frames(() => Text(info, "OwnTxt").EndsWith(">" + (soldiers - 5) + "</color>"));
        Assert.Equal(soldiers - 5, Arms(10001));

        // Closes the info screen, then the training screen, then the building screen that opened
        // them.
        Close(UiViewEnum.SoldierInfoView, UiViewEnum.SoldierProductionView, UiViewEnum.BuildUpgradeView);
    }

    [Fact]
    public void TheHospitalHealsTheSelectedWoundedInAQueueShowingTheirCount()
    {
        Assert.True(start.Reached, "the world map was not reached");
        // The start's wounded, and those of any battle another test fought: one kind of soldier a queue.
        var wounded = Player.HospitalData.Select(a => a.Count).ToList();
        int can = Player.Can;
        // The test needs wounded to heal. An empty list fails here rather than in the checks
        // further down.
        Assert.NotEmpty(wounded);
        // Home's Heal button, hidden in its prefab, shows while wounded wait and the hospital stands, and opens it.
        Ready(UiViewEnum.HospitalView, Prefab("HospitalView", 3, typeof(HospitalModelView), typeof(HospitalView)));
        var prefab = Screens.Prefab("Home", typeof(HomeUiModelView), typeof(HomeUiView));
        // Hidden in the prefab, so the check below shows that the Home view itself turned the
        // button on.
        HostProgram.Get<Button>(prefab.GetComponent<HomeUiView>(), "HealButton").gameObject.SetActive(false);
        var home = Screens.Open(UiViewEnum.Home, prefab).GetComponent<HomeUiView>();
        Assert.True(HostProgram.Get<Button>(home, "HealButton").gameObject.activeSelf);
        Tap(home, "HealButton");
        var hospital = Shown<HospitalView>(UiViewEnum.HospitalView);

        // All are selected and healed: five cans each, in queues showing their counts.
        Tap(HostProgram.Get<SoldierListRect>(hospital, "SoldierList"), "SelectAllBtn");
        // One step after selecting all, so the select list has been refreshed before its heal
        // button is tapped.
        HostProgram.Step();
        Tap(HostProgram.Get<SelectListRect>(hospital, "SelectList"), "HealBtn");
        var healing = HostProgram.Get<HealingListRect>(hospital, "HealingList");
        HealingCube[] Queues() => HostProgram.Get<ScrollRect>(healing, "Scroll").content.GetComponentsInChildren<HealingCube>();
        // One queue for each kind of wounded: the wait ends when the healing list is shown with
        // that many queues.
        StartFixture.Frames(() => healing.gameObject.activeSelf && Queues().Length == wounded.Count);
        // Both sides are sorted, so the order of the queues does not matter. Counts are formatted
        // as "n0", for example 1200 as "1,200" under a culture that groups with commas.
        Assert.Equal(wounded.Select(n => n.ToString("n0")).Order(), Queues().Select(q => Text(q, "NumTxt")).Order());
        // Five cans each, across all queues. For example, wounded counts of 3 and 7 cost 50 cans.
        Assert.Equal(can - 5 * wounded.Sum(), Player.Can);
        Assert.Empty(Player.HospitalData);

        // The speed-up screen hides the hospital a while; shown again, the healing countdown runs on.
        Ready(UiViewEnum.ItemSpeedUpView, Prefab("ItemSpeedUpView", 2, typeof(ItemSpeedUpModelView), typeof(ItemSpeedUpView)));
        Tap(healing, "AccBtn");
        // Leaving the speed-up screen through its back button should show the hospital again.
        Tap(Shown<ItemSpeedUpView>(UiViewEnum.ItemSpeedUpView), "BackBtn");
        StartFixture.Frames(() => hospital.gameObject.activeSelf);
        string left = Text(healing, "TimeTxt");
        // The countdown text must change after the hospital is shown again, which shows the
        // healing timer kept running.
        StartFixture.Frames(() => Text(healing, "TimeTxt") != left, 3);
        Close(UiViewEnum.HospitalView, UiViewEnum.Home);
    }

    [Fact]
    public void TheHerosScreenGivesTheHeroMoreSoldiersFromThePool()
    {
        Assert.True(start.Reached, "the world map was not reached");
        var hero = Player.HeroData.First(h => h.Id == 10101);
        int troops = hero.ArmsNum, pool = Arms(hero.ArmsId);

        // Opened with the hero's data as the screen's parameter.
        var screen = Screens.Open(UiViewEnum.HeroDetailView, Prefab("HeroDetailView", 2, typeof(HeroDetailModelView), typeof(HeroDetailView)), hero).GetComponent<HeroDetailView>();
        // Ten more soldiers than the hero leads now. They come from the pool of that hero's arms
        // type.
        HostProgram.Get<Slider>(screen, "SoldierBar").value = troops + 10;
        Tap(screen, "BackBtn");
        // The wait polls the player's copy of the hero, looked up again by id, for the new troop
        // count.
        StartFixture.Frames(() => Player.GetHeroDataById(10101).ArmsNum == troops + 10);
        Assert.Equal(pool - 10, Arms(hero.ArmsId));
    }

    [Fact]
    public void ATenDrawIsPaidInDiamondsAndShownAndAnotherIsRefusedWhenTheyRunShort()
    {
        Assert.True(start.Reached, "the world map was not reached");
        Ready(UiViewEnum.GaChaShowResultView, Prefab("GaChaShowResultView", 2, typeof(GaChaShowResultModelView), typeof(GaChaShowResultView)));
        // Coins and the total item count are recorded as well, to show a ten draw is paid only in
        // diamonds and yields ten items.
        int diamonds = Player.RechargeCurrency, coins = Player.GameCurrency, items = Player.ItemData.Sum(i => i.Count);
        var gacha = Screens.Open(UiViewEnum.GaChaView, Prefab("GaChaView", 2, typeof(GaChaModelView), typeof(GaChaView))).GetComponent<GaChaView>();

        Tap(HostProgram.Get<GachaContent>(gacha, "Content"), "TenBtn");
        var result = Shown<GaChaShowResultView>(UiViewEnum.GaChaShowResultView);
        // The wait polls the item total, because the result window can open before the drawn items
        // are added.
        StartFixture.Frames(() => Player.ItemData.Sum(i => i.Count) == items + 10);
        // One child in the result scroll for each of the ten draws.
        Assert.Equal(10, HostProgram.Get<ScrollRect>(result, "Scroll").content.childCount);
        // A ten draw costs 900 diamonds. The three values are compared as one tuple, so a failure
        // shows all of them.
        Assert.Equal((diamonds - 900, coins, items + 10), (Player.RechargeCurrency, Player.GameCurrency, Player.ItemData.Sum(i => i.Count)));

        // Again, until the diamonds are short of a ten draw: then the box says so and nothing is paid.
        var box = UnityEngine.Object.FindObjectOfType<MessageBoxView>();
        var boxView = HostProgram.Get<GameObject>(box, "BoxView");
        // Each pass first records the current diamonds, then taps again. The loop ends as soon as
        // the box shows. For example, 2000 diamonds goes to 1100, then 200, and the third tap
        // brings up the box.
        for (int left = Player.RechargeCurrency; !boxView.activeSelf; left = Player.RechargeCurrency)
        {
            Tap(result, "AgainBtn");
            // Waits for either outcome of the tap: the refusal box, or exactly 900 diamonds paid.
            StartFixture.Frames(() => boxView.activeSelf || Player.RechargeCurrency == left - 900);
        }
        Assert.Equal("Not enough diamonds", HostProgram.Get<Text>(box, "MessageContentText").text);
        // The refusal must come only because fewer than 900 diamonds were left.
        Assert.True(Player.RechargeCurrency < 900);
        // Dismisses the box so it does not stay in the scene for later tests.
        HostProgram.Get<Button>(box, "ConfirmButton").onClick.Invoke();
        Close(UiViewEnum.GaChaShowResultView, UiViewEnum.GaChaView);
    }

    [Fact]
    public void TheFreeDrawCostsNothingAndThePanelThenCountsDownADayToTheNext()
    {
        Assert.True(start.Reached, "the world map was not reached");
        Ready(UiViewEnum.GaChaShowResultView, Prefab("GaChaShowResultView", 2, typeof(GaChaShowResultModelView), typeof(GaChaShowResultView)));
        int diamonds = Player.RechargeCurrency, items = Player.ItemData.Sum(i => i.Count);
        // Each call opens a new gacha window from a new prefab, so the second call below reads the
        // panel state drawn fresh after the draw.
        GachaContent Panel() => HostProgram.Get<GachaContent>(Screens.Open(UiViewEnum.GaChaView, Prefab("GaChaView", 2, typeof(GaChaModelView), typeof(GaChaView))).GetComponent<GaChaView>(), "Content");

        Tap(Panel(), "SingleBtn");
        Shown<GaChaShowResultView>(UiViewEnum.GaChaShowResultView);
        StartFixture.Frames(() => Player.ItemData.Sum(i => i.Count) == items + 1);
        // The single draw here is the free one, so the diamonds must not change.
        Assert.Equal(diamonds, Player.RechargeCurrency);
        Close(UiViewEnum.GaChaShowResultView, UiViewEnum.GaChaView);

        var panel = Panel();
        // A countdown that starts at 23:59 shows the next free draw is a full day after this one.
        StartFixture.Frames(() => Text(panel, "TimeTxt").StartsWith("Free draw in <color=#fb7800>23:59:"));
        Close(UiViewEnum.GaChaView);
    }

    [Fact]
    public void TheBackpackUsesResourceItemsAndItsNewTabLeavesOutItemsGainedADayAgo()
    {
        Assert.True(start.Reached, "the world map was not reached");
        // Three levels deep, so the bar's parts and the parts inside them are filled.
        var prefab = Prefab("BackPackView", 3, typeof(BackPackModelView), typeof(BackPackView));
        var row = HostProgram.Get<ItemBar>(prefab.GetComponent<BackPackView>(), "Bar");
        // Six item slots per row.
        HostProgram.Set(row, "Items", Enumerable.Range(0, 6).Select(_ => Part<ItemRect>(row)).ToArray());
        var bag = Screens.Open(UiViewEnum.BackPackView, prefab).GetComponent<BackPackView>();
        // Empty slots have no data, hence the null-conditional before the item id is compared.
        var cans = HostProgram.Get<ScrollRect>(bag, "BagScroll").content.GetComponentsInChildren<ItemRect>().First(r => r.GetData()?.ItemId == 50002);
        int count = cans.GetData().Count, can = Player.Can;

        // All of them, a thousand cans each.
        Tap(cans, "Btn");
        HostProgram.Step();
        var detail = HostProgram.Get<ItemDetailRect>(bag, "Detail");
        // The use slider starts at the full stack, so tapping use below uses them all.
        Assert.Equal(count, HostProgram.Get<Slider>(detail, "Bar").value);
        Tap(detail, "UsdBtn");
        // The wait ends once no stack of that item is left in the player's items.
        StartFixture.Frames(() => !Player.ItemData.Any(i => i.ItemId == 50002));
        // A thousand cans per item. For example, three items give 3000 cans.
        Assert.Equal(can + 1000 * count, Player.Can);

        // A day on, none of the bag is newly gained.
        long now = Utility.GetServerTime();
        // Server time is moved two days ahead only while the tab is switched on, so its filter
        // judges every item as gained long ago.
        Utility.SetSeverTime(now + 2 * 86400000L);
        HostProgram.Get<Toggle>(bag, "NewGetTog").isOn = true;
        // Subtracting the same amount from the current server time puts the clock back while
        // keeping the time that passed during the switch.
        Utility.SetSeverTime(Utility.GetServerTime() - 2 * 86400000L);
        // The tips text shows when the new tab lists nothing.
        Assert.True(HostProgram.Get<Text>(bag, "TipsTxt").gameObject.activeSelf);
        Close(UiViewEnum.BackPackView);
    }

    [Fact]
    public void TheBackpackListsAnItemTheItemTableDoesNotHoldAfterTheOthers()
    {
        Assert.True(start.Reached, "the world map was not reached");
        // An item id that the item table does not hold, added to the player's items directly.
        var unknown = new ProtoItem { Id = 999999, ItemId = 59999, Count = 1 };
        Player.ItemData.Add(unknown);
        // The finally block removes the item and closes the bag even if an assertion fails, so
        // later tests see the player's real items.
        try
        {
            var prefab = Prefab("BackPackView", 3, typeof(BackPackModelView), typeof(BackPackView));
            var row = HostProgram.Get<ItemBar>(prefab.GetComponent<BackPackView>(), "Bar");
            HostProgram.Set(row, "Items", Enumerable.Range(0, 6).Select(_ => Part<ItemRect>(row)).ToArray());
            var bag = Screens.Open(UiViewEnum.BackPackView, prefab).GetComponent<BackPackView>();
            var content = HostProgram.Get<ScrollRect>(bag, "BagScroll").content;
            // Slots with no data are empty padding and are left out of the count.
            var shown = content.GetComponentsInChildren<ItemRect>().Select(r => r.GetData()).Where(i => i != null).ToList();
            Assert.Equal(Player.ItemData.Count, shown.Count);
            // Same checks reference identity: the very object that was added is drawn last.
            Assert.Same(unknown, shown.Last());
            // Rows of six, each 272 units tall.
            Assert.Equal(272f * ((shown.Count + 5) / 6), content.sizeDelta.y);
        }
        finally
        {
            Player.ItemData.Remove(unknown);
            Close(UiViewEnum.BackPackView);
        }
    }

    [Fact]
    public void ATrainingQueueIsSpedUpWithAnItemThenFinishedWithDiamonds()
    {
        Assert.True(start.Reached, "the world map was not reached");
        Ready(UiViewEnum.ItemSpeedUpView, Prefab("ItemSpeedUpView", 2, typeof(ItemSpeedUpModelView), typeof(ItemSpeedUpView)));
        // The starting soldiers, speed items and diamonds, for the relative checks below.
        int soldiers = Arms(10001), speedItems = Player.ItemData.Where(i => i.ItemId == 50001).Sum(i => i.Count), diamonds = Player.RechargeCurrency;
        // Forty riflemen in training, 400 s.
        NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqArmsProductionApply, new ReqArmsProductionApply { ArmsInfo = new ProtoArmsInfo { ArmsId = 10001, Count = 40 } },
            data => Player.UpdateArmsQueue(ResArmsProductionApply.Parser.ParseFrom(data).ArmsQueue));
        // The queue data may still be null, and a null count fails the comparison, so the wait
        // continues until a queue exists.
        StartFixture.Frames(() => Player.ArmsQueueData?.Count > 0);
        // Opened with one queue on the soldier arms type, so the screen shows the queue just
        // created.
        var screen = Screens.Open(UiViewEnum.SoldierProductionView, Production(), new SoldierOpenData { CurrentArmsType = ArmsType.Soldier, OpenQueueCount = 1 }).GetComponent<SoldierProductionView>();

        // The speed item is chosen first, and its countdown runs; one takes 300 s off.
        Tap(screen, "FastTrainBtn");
        var speed = Shown<ItemSpeedUpView>(UiViewEnum.ItemSpeedUpView);
        // An empty time text means the countdown has not drawn yet.
        StartFixture.Frames(() => Text(speed, "TimeTxt") != "");
        Assert.Equal(LangUtil.GetString("IDS_Item_50001"), Text(speed, "NameTxt"));
        Tap(speed, "UseBtn");
        // 400 s less 300 s leaves at most 100 s. The wait polls the queue's remaining time for
        // that.
        StartFixture.Frames(() => Player.ArmsQueueData[0].RemainCalculateTime <= 100);
        Assert.Equal(speedItems - 1, Player.ItemData.Where(i => i.ItemId == 50001).Sum(i => i.Count));

        // The rest with diamonds: one per minute.
        StartFixture.Frames(() => !CODWindowManager.Instance.CheckOpenWindow(nameof(UiViewEnum.ItemSpeedUpView)));
        Tap(screen, "FastTrainBtn");
        speed = Shown<ItemSpeedUpView>(UiViewEnum.ItemSpeedUpView);
        // The last entry in the list is taken as the diamond option.
        Tap(HostProgram.Get<ScrollRect>(speed, "Scroll").content.GetComponentsInChildren<ItemRect>().Last(), "Btn");
        Tap(speed, "UseBtn");
        StartFixture.Frames(() => Arms(10001) == soldiers + 40);
        // About 100 s, a minute and a fraction, costs two diamonds.
        Assert.Equal(diamonds - 2, Player.RechargeCurrency);
        // Finished, the queue is gone and all forty soldiers have joined the pool.
        Assert.Empty(Player.ArmsQueueData);
        Close(UiViewEnum.SoldierProductionView);
    }

    [Fact]
    public void ABuildingQueueOfOverFiveMinutesIsSpedUpWithAnItemThenFinishedFree()
    {
        Assert.True(start.Reached, "the world map was not reached");
        Ready(UiViewEnum.ItemSpeedUpView, Prefab("ItemSpeedUpView", 2, typeof(ItemSpeedUpModelView), typeof(ItemSpeedUpView)));
        // The starting speed item count, to check that exactly one is used.
        int speedItems = Player.ItemData.Where(i => i.ItemId == 50001).Sum(i => i.Count);
        // A farm upgrades to level 2: 500 s.
        var farm = Player.BuildData.First(b => b.BuildingId == 20101);
        var building = Screens.Open(UiViewEnum.BuildUpgradeView, Prefab("BuildUpgradeView", 2, typeof(Upgrade), typeof(BuildUpgradeView)),
            new Upgrade.BuildingUpgradeParams { BuildingUid = farm.Bid, BuildingId = farm.BuildingId, TypeId = 201, RegionId = 1, LimitId = 201 });
        var view = building.GetComponent<BuildUpgradeView>();
        Tap(view, "BtnNormal");
        // The upgrade has started once the screen's model reports the Upgrading state.
        StartFixture.Frames(() => building.GetComponent<Upgrade>().UpgradeType == Upgrade.BuildingUpgradeType.Upgrading);

        // Over five minutes left, its speed-up opens the items for this queue; one takes 300 s off, and the rest is free.
        Tap(view, "BtnSpeedUp");
        // Over five minutes left, the speed-up button opens the item window, and the first item is
        // used.
        Tap(Shown<ItemSpeedUpView>(UiViewEnum.ItemSpeedUpView), "UseBtn");
        var label = HostProgram.Get<Button>(view, "BtnSpeedUp").GetComponentInChildren<Text>(true);
        // 500 s less 300 s leaves about 200 s, under five minutes, so the button's label turns to
        // the free text.
        StartFixture.Frames(() => label.text == LangUtil.GetString("UI_Lucky_Button_Free"));
        Assert.Equal(speedItems - 1, Player.ItemData.Where(i => i.ItemId == 50001).Sum(i => i.Count));
        Tap(view, "BtnSpeedUp");
        // The second tap finishes it for free. The farm's building id then reads level 2.
        StartFixture.Frames(() => Player.GetBuildDataByUid(farm.Bid).BuildingId == 20102);
        Close(UiViewEnum.BuildUpgradeView);
    }
}
