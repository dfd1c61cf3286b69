/*
 * Keeps the world-map scene in step with its view-model across three pooled layers: ground and
 * resource tiles around the camera, building-type map points, and march armies with their lines. A
 * camera move goes through OnMoveViewport, which asks the model view to load area data centred on
 * a tile. When that data arrives, AreaDataReady calls RefreshViewport to spawn or re-initialise
 * buildings, and ViewportDataChanged despawns points marked for deletion. The event handlers are
 * attached in OnEnable and detached in OnDisable. SelectTile turns a world-space click into a menu
 * or a building focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.ObjectPool;
using Assets.CustomAssets.Scripts.Foundation.Sound;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea;
using Assets.CustomAssets.Scripts.ModelView.Ui.World;
using Assets.CustomAssets.Scripts.ModelView.World;
using Assets.CustomAssets.Scripts.View.Ui.BuildArea;
using Assets.CustomAssets.Scripts.View.UiManager;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Assets.CustomAssets.Scripts.View.World
{
    /// <summary>
    /// ModelView comes from the base class and supplies ViewportArea.PointsData and AllMarchInfo,
    /// which the refresh, cleanup and selection methods below read.
    /// </summary>
    public class WorldMapView : ViewBase<WorldMapModelView>
    {
        /// <summary>
        /// Passed with the world camera to WorldMapHelper.GetLeftBottomAndRightToPair, whose
        /// bottom-left and top-right tiles both tile-update methods treat as inclusive bounds.
        /// </summary>
        [SerializeField] protected int ViewPortDelta;

        /// <summary>
        /// Looked up by tile model name. If several entries share a name, the last one wins,
        /// because the lookup loops keep overwriting the chosen prefab.
        /// </summary>
        [SerializeField]
        protected List<TilePrefabInfo> TilePrefabList;

        /// <summary>
        /// Parent of ground tiles, which are placed by localPosition, so their positions are
        /// relative to this transform.
        /// </summary>
        [SerializeField] protected Transform GroundTileLayer;

        [SerializeField] protected Transform ResLayer;

        /// <summary>
        /// GotoX, GotoY and Go form a manual jump: when Go is set, Update moves the map to (GotoX,
        /// GotoY) once and clears Go.
        /// </summary>
        [SerializeField] protected int GotoX;

        [SerializeField] protected int GotoY;

        [SerializeField] protected bool Go;

        /// <summary>
        /// Assigned OnMoveTo in OnEnable so that other code can move the map by invoking this
        /// delegate.
        /// </summary>
        public static Action<TileCoordinate> GotoTile;
        /// <summary>
        /// Raised through SafePostEvent with "Monster" or a point type name when a tile is
        /// selected.
        /// </summary>
        public static Action<string> ClickType;
        /// <summary>
        /// Set in Awake from the child named "WorldCamera"; used for viewport tile bounds and
        /// world-to-canvas conversion.
        /// </summary>
        public static Camera WorldCamera;

        private Transform _buildingLayerRoot;
        private CameraBehavior _cameraBehavior;
        /// <summary>
        /// Position where SelectedTileFx is parked to take it out of view when the player's own
        /// building is clicked.
        /// </summary>
        private Vector3 VfxDefaultPos = new Vector3(0, 500f, 0);
        private SpawnPool _objectPool;

        /// <summary>
        /// Maps each coordinate to a resource tile from _groundTilePool. An entry is dropped as
        /// soon as a building occupies its coordinate.
        /// </summary>
        private Dictionary<TileCoordinate, Transform> _viewPortResTileCache =
            new Dictionary<TileCoordinate, Transform>(); //不包含建筑，会移动

        private Dictionary<TileCoordinate, Transform> _viewPortGroundTileCache =
            new Dictionary<TileCoordinate, Transform>(); //地表,会移动

        /// <summary>
        /// One Pool serves both ground and resource tiles. It is separate from _objectPool, the
        /// SpawnPool used for buildings and marches.
        /// </summary>
        private Pool _groundTilePool;

        /// <summary>
        /// Holds one spawned object per building coordinate. RefreshViewport re-initialises an
        /// existing entry instead of spawning again, and OnViewportDataChanged despawns and removes
        /// entries.
        /// </summary>
        private Dictionary<TileCoordinate, GameObject> _generatedBuildingCache; //已有实例化过的建筑缓存，固定的
        /// <summary>
        /// Keyed by march UUID, which lets OnShowMarch update an army already on screen instead of
        /// spawning a duplicate.
        /// </summary>
        private Dictionary<long, MarchArmy> _generatedMarchCache;

        public GameObject HeadquaterPrefab;
        public GameObject NpcTilePrefab;
        public GameObject ResourceTilePrefab;
        public GameObject UserFunBuildPrefab;
        public GameObject MonsterTilePrefab;
        public GameObject MarchLinePrefab;
        public GameObject MarchArmyPrefab;

        public Transform SelectedTileFx;
        public Transform SelectedCityFx;

        /// <summary>
        /// Found under the canvas on the first OnEnable; its button calls MoveToPos.
        /// </summary>
        private HomeFollow _hf;

        /// <summary>
        /// Reused across OnViewportDataChanged calls. Keys are collected first because removing
        /// from PointsData while enumerating it would throw.
        /// </summary>
        private readonly List<TileCoordinate> _toRemoveList = new List<TileCoordinate>();

        /// <summary>
        /// A general data change redraws only the marches; buildings and tiles are refreshed
        /// through the events hooked in OnEnable.
        /// </summary>
        protected override void Refresh(object dataChangedInfos = null)
        {
            OnShowMarch();
        }

        /// <summary>
        /// Needs direct children named "WorldCamera" and "BuildingLayer". If FindChild returns
        /// null, the GetComponent call on the next step throws.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            _generatedBuildingCache = new Dictionary<TileCoordinate, GameObject>();
            _generatedMarchCache = new Dictionary<long, MarchArmy>();
            WorldCamera = transform.FindChild("WorldCamera").GetComponent<Camera>();
            _cameraBehavior = WorldCamera.GetComponent<CameraBehavior>();
            _buildingLayerRoot = transform.FindChild("BuildingLayer");
            _objectPool = GetComponent<SpawnPool>();
            _groundTilePool = GetComponent<Pool>();
        }

        /// <summary>
        /// Unity runs Start after OnEnable, so _hf has already been looked up when the player's
        /// coordinate is handed to it here.
        /// </summary>
        public void Start()
        {
            var pTc = NoObjSingleton<PlayerData>.Instance.Coord;
            var vec = WorldMapHelper.GetPositionByCoord(pTc);
            MoveToPos(vec, pTc);

            if (_hf != null)
            {
                _hf.TargetPos = vec;
                _hf.TargetTile = pTc;
            }
        }

        /// <summary>
        /// Uses TeleportOn for the camera, then requests area data with needFocus false so the
        /// camera is not steered a second time.
        /// </summary>
        void MoveToPos(Vector3 vec, TileCoordinate coord)
        {
            _cameraBehavior.TeleportOn( vec);
            OnMoveViewport(coord, false);
        }

        public void OnEnable()
        {
            // Points the shared SpawnPoolReference at this view's pool, so other code spawning
            // through it uses this scene's pool.
            SpawnPoolReference.Current = _objectPool;
            ModelView.AreaDataReady += RefreshViewport;
            ModelView.MarchDataMayExpired += OnCleanupMarchCache;
            ViewportArea.ViewportDataChanged += OnViewportDataChanged;
            BuildAreaView.BuildAreaViewCloseAction += OnBuildAreaViewClose;
            GotoTile = OnMoveTo;

            var homepage = CODWindowManager.Instance.GetCurrentScreen();
            // If another screen is current, it is reactivated. If no screen is current, or the
            // current one is Home, Home is opened.
            if (homepage != null && homepage.name != UiViewEnum.Home.ToString())
            {
                homepage.SetActive(true);
            }
            else
            {
                CODWindowManager.Instance.Open(UiViewEnum.Home, null, WindowLayer.Screen, WindowAni.DefaultOpen);
            }

            if (_hf == null)
            {
                _hf = CanvasInfo.Instance.transform.Find("HomeFollow").GetComponent<HomeFollow>();
                if (_hf != null) _hf.BtnAction = MoveToPos;
            }
            if (_hf != null)
            {
                _hf.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Detaches the same four handlers added in OnEnable, so no events reach this view while it
        /// is disabled.
        /// </summary>
        public void OnDisable()
        {
            ModelView.AreaDataReady -= RefreshViewport;
            ModelView.MarchDataMayExpired -= OnCleanupMarchCache;
            ViewportArea.ViewportDataChanged -= OnViewportDataChanged;
            BuildAreaView.BuildAreaViewCloseAction -= OnBuildAreaViewClose;
            if (_hf != null)
            {
                _hf.gameObject.SetActive(false);
            }
        }

        protected void Update()
        {
            if (Go)
            {
                OnMoveTo(new TileCoordinate(GotoX, GotoY));
                Go = false;
            }
        }

        private void OnBuildAreaViewClose()
        {
            SelectedCityFx.gameObject.SetActive(false);
        }

        /// <summary>
        /// Nothing happens until the player's building has been spawned into
        /// _generatedBuildingCache. A zero local position puts the marker on the building's origin.
        /// </summary>
        public void SetPlayerCoordSelected()
        {
            var pTc = NoObjSingleton<PlayerData>.Instance.Coord;
            if (_generatedBuildingCache.ContainsKey(pTc))
            {
                SelectedCityFx.SetParent(_generatedBuildingCache[pTc].transform, false);
                SelectedCityFx.localPosition = Vector3.zero;
                SelectedCityFx.gameObject.SetActive(true);
            }
        }

        #region 部落移动
        public void OnTryMigrate()
        {
        }
        #endregion
        /// <summary>
        /// Acts only on a cached UUID. The army and its line are despawned one by one because
        /// OnShowMarch spawns them as two separate objects.
        /// </summary>
        private void CleanupMarch(MarchArmy ma)
        {
            if (_generatedMarchCache.ContainsKey(ma.ModelView.MarchInfo.UUID))
            {
                _generatedMarchCache.Remove(ma.ModelView.MarchInfo.UUID);
                ma.Cleanup();
                _objectPool.Despawn(ma.transform);
                _objectPool.Despawn(ma.MarchLine);
            }
        }

        /// <summary>
        /// Marches whose Interest flag is false are skipped here but not removed; they leave
        /// through OnCleanupMarchCache.
        /// </summary>
        public void OnShowMarch()
        {
            var allMarch = ModelView.AllMarchInfo;

            foreach (var kv in allMarch)
            {
                var march = kv.Value;
                if (!march.Interest) continue;

                if (_generatedMarchCache.ContainsKey(march.UUID))
                {
                    MarchArmy ma = _generatedMarchCache[march.UUID];
                    ma.ShowExpedition(march);
                }
                else
                {
                    // The line starts at march.From and is rotated 90 degrees about the X axis;
                    // MarchArmy keeps it through its MarchLine field.
                    var lineTransform = _objectPool.Spawn(MarchLinePrefab.transform,
                        march.From, Quaternion.AngleAxis(90f, Vector3.right));

                    Transform armyTransform = _objectPool.Spawn(MarchArmyPrefab.transform);

                    var marchArmy = armyTransform.GetComponent<MarchArmy>();
                    marchArmy.MarchLine = lineTransform;
                    marchArmy.ShowExpedition(march);
                    _generatedMarchCache[march.UUID] = marchArmy;
                }
            }
        }

        public void SelectTile(Vector3 worldPos)
        {
            var currentScreen = CODWindowManager.Instance.GetCurrentScreen();
            // A coordinate with no point in the viewport data gets a default point, so empty
            // ground still follows the menu path.
            var coord = WorldMapHelper.GetCoordByPosition(worldPos);
            WorldPoint wp;
            var ret = ModelView.ViewportArea.PointsData.TryGetValue(coord, out wp);
            if (!ret)
            {
                wp = WorldMapHelper.CreateDefaultWp(coord);
            }
            

            // Every click except one on the player's own building-type point opens a menu. That
            // remaining case goes to the focus branch.
            if (!WorldMapHelper.IsPlayer(wp) || !wp.IsBuildType())
            {
                var go = CODWindowManager.Instance.GetWindowByName(UiViewEnum.BuildAreaInfo.ToString());
                // While the BuildAreaInfo window is open and visible, clicks on non-building
                // points are ignored.
                if (go != null && go.activeSelf && !wp.IsBuildType()) return;

                // The marker snaps to the point's base coordinate, not to the clicked coordinate.
                var v3 = WorldMapHelper.GetPositionByCoord(wp.BasePoint.Coord);
                SelectedTileFx.position = v3;

                BuildingMenuModelView.BuildingMenuParam buildingMenuParam = new BuildingMenuModelView.BuildingMenuParam();
                float delayTime = 0f;
                var canvasPoint = v3.GetCanvasPositionFromWorldPosition(WorldCamera);

                //弹菜单的时候，如果位置不合适就挪屏幕，等挪完之后再弹
                if (canvasPoint.x < -Screen.width/4f || canvasPoint.x > Screen.width/4f ||
                    canvasPoint.y < -Screen.height/3f || canvasPoint.y > Screen.height/4f)
                {
                    canvasPoint = Vector3.zero;
                    OnMoveViewport(wp.BasePoint.Coord, needFocus: true);
                    delayTime = 0.5f;
                }
                else
                {
                    OnMoveViewport(wp.BasePoint.Coord,  needFocus: false);
                }
                // The previous menu is closed before CurrentMenuType is overwritten; otherwise it
                // could no longer be found by its type.
                CODWindowManager.Instance.CloseWindow(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType);
                buildingMenuParam.menuPos = canvasPoint;
                buildingMenuParam.mp = wp.BasePoint;
                buildingMenuParam.delayTime = delayTime;

                if (wp.Type == WorldPointType.Monster)
                {
                    NoObjSingleton<WorldMapData>.Instance.CurrentMenuType = UiViewEnum.MonsterMenu;
                    ClickType.SafePostEvent<string>("Monster"); //事件
                }
                else if (wp.Type == WorldPointType.Resource)
                {
                    NoObjSingleton<WorldMapData>.Instance.CurrentMenuType = UiViewEnum.ResourceMenu;
                }
                else if (wp.Type == WorldPointType.Npc)
                {
                    //路径、采集资源等
                    int tileType = Singleton<WorldMapOrgData>.Instance.GetTileTypeId(wp.Coord.X, wp.Coord.Z);
                    if (tileType > 0 && tileType <= 100)
                    {
                        NoObjSingleton<WorldMapData>.Instance.CurrentMenuType = UiViewEnum.ResourceMenu;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Every type not handled above, building types included, gets the building
                    // menu.
                    NoObjSingleton<WorldMapData>.Instance.CurrentMenuType = UiViewEnum.BuildingMenu;
                }
                CODWindowManager.Instance.Open(NoObjSingleton<WorldMapData>.Instance.CurrentMenuType,
                       buildingMenuParam, WindowLayer.SinglePVEUI, WindowAni.DefaultOpen);
                // The base point is recorded, so the selection matches the marker position set
                // above.
                NoObjSingleton<WorldMapData>.Instance.SelectedCoord = wp.BasePoint.Coord; //强制选中基点
            }
            else
            {
                SelectedTileFx.position = VfxDefaultPos;

                // In the BuildAreaInfo screen, the point type is passed to that screen's model
                // view. Otherwise the building is focused. The same sound plays on every path.
                if (currentScreen != null)
                {
                    if (currentScreen.name == UiViewEnum.BuildAreaInfo.ToString())
                    {
                        currentScreen.GetComponent<BuildAreaModelView>().SetData((int)wp.Type);
                        ClickType.SafePostEvent<string>(wp.Type.ToString()); //事件
                       
                        SoundManager.PlayAudioEffect("Ui_Default_NormalSound");
                    }
                    else
                    {
                        BuildingFocus.Instance.SetPlayerBuildingFocus(wp.Type, true);
                        SoundManager.PlayAudioEffect("Ui_Default_NormalSound");
                    }
                }
                else
                {
                    BuildingFocus.Instance.SetPlayerBuildingFocus(wp.Type, true);
                    SoundManager.PlayAudioEffect("Ui_Default_NormalSound");
                }
                // Toggling the marker off before reparenting and back on restarts it on the new
                // building.
                if (_generatedBuildingCache.ContainsKey(wp.Coord))
                {
                    SelectedCityFx.gameObject.SetActive(false);
                    SelectedCityFx.SetParent(_generatedBuildingCache[wp.Coord].transform, false);
                    SelectedCityFx.gameObject.SetActive(true);
                }
                // Unlike the menu path, this branch records the clicked coordinate, not the base
                // point.
                NoObjSingleton<WorldMapData>.Instance.SelectedCoord = coord; //强制选中，防止头像不响应

            }
        }

        /// <summary>
        /// Closes all popups first so that no menu stays anchored to the old camera position.
        /// </summary>
        private void OnMoveTo(TileCoordinate mapPos)
        {
            CODWindowManager.Instance.CloseAllPopup();
            OnMoveViewport(mapPos, needFocus: true);
        }

        public void OnMoveViewport(TileCoordinate mapPos, bool needFocus)
        {
            // Only a data request is made here. Buildings appear later, when AreaDataReady fires
            // RefreshViewport.
            ModelView.UpdateAreaDataWithCenter(mapPos);

            if (needFocus)
            {
                var worldPos = WorldMapHelper.GetPositionByCoord(mapPos);
                _cameraBehavior.FocusOn(worldPos);
            }
        }

        /// <summary>
        /// Runs over all viewport points on every data arrival. A new point is spawned once; later
        /// passes re-initialise it only when it is dirty.
        /// </summary>
        private void RefreshViewport()
        {
            var wps = ModelView.ViewportArea.PointsData;
            foreach (var kv in wps)
            {
                var wp = kv.Value;

                // Clears any resource tile under a building. The ground layer is left in place.
                if (wp.IsBuildType()) // 当类型是建筑类型时。移除相同坐标的基础地表外观。
                {
                    RemoveCoflictingTile(kv.Key);
                }

                if (_generatedBuildingCache.ContainsKey(wp.Coord))
                {
                    // Clearing IsDirty after Init keeps the next refresh from re-initialising an
                    // unchanged building.
                    if (wp.IsDirty)
                    {
                        _generatedBuildingCache[wp.Coord].GetComponent<BuildingView>().Init(wp);
                        wp.IsDirty = false;
                    }

                    continue;
                }

                GameObject go;
                switch (wp.Type)
                {
                    case WorldPointType.User:
                        go = _objectPool.Spawn(HeadquaterPrefab.transform, _buildingLayerRoot).gameObject;
                        BuildingView uv = go.GetComponent<BuildingView>();
                        uv.Init(wp);
                        break;
                    case WorldPointType.Resource:
                        go = _objectPool.Spawn(ResourceTilePrefab.transform, _buildingLayerRoot).gameObject;
                        BuildingView rv = go.GetComponent<BuildingView>();
                        rv.Init(wp);
                        break;
                    // All six UserFun types share a single prefab.
                    case WorldPointType.UserFun1:
                    case WorldPointType.UserFun2:
                    case WorldPointType.UserFun3:
                    case WorldPointType.UserFun4:
                    case WorldPointType.UserFun5:
                    case WorldPointType.UserFun6:
                        go = _objectPool.Spawn(UserFunBuildPrefab.transform, _buildingLayerRoot).gameObject;
                        BuildingView bv = go.GetComponent<BuildingView>();
                        bv.Init(wp);
                        break;
                    case WorldPointType.Monster:
                        go = _objectPool.Spawn(MonsterTilePrefab.transform, _buildingLayerRoot).gameObject;
                        BuildingView mv = go.GetComponent<BuildingView>();
                        mv.Init(wp);
                        break;
                    // Types without a prefab are skipped and not cached, so they are checked again
                    // on every refresh.
                    default: continue;
                }

                // Add would throw on a duplicate key; the ContainsKey check earlier in this pass
                // rules that out.
                _generatedBuildingCache.Add(wp.Coord, go);
            }
        }

        /// <summary>
        /// A point marked for deletion loses its timer registration and its PointsData entry even
        /// when no building was spawned for it.
        /// </summary>
        public void OnViewportDataChanged()
        {
            _toRemoveList.Clear();

            var wps = ModelView.ViewportArea.PointsData;
            foreach (var kv in wps)
            {
                if (kv.Value.MarkDel)
                {
                    _toRemoveList.Add(kv.Key);
                }
            }

            foreach (var key in _toRemoveList)
            {
                if (_generatedBuildingCache.ContainsKey(key))
                {
                    _objectPool.Despawn(_generatedBuildingCache[key].transform);
                    _generatedBuildingCache.Remove(key);
                }
                Singleton<GlobalTimer>.Instance.UnRegister(wps[key].GlobalTimerGuid);
                wps.Remove(key);
            }
        }

        private void OnCleanupMarchCache()
        {
            // Only marches that are both uninteresting and have TimeForExpire at or below zero are
            // removed. Interest false with 0 is removed; Interest false with 3.5 is kept. ToList
            // fixes the key set before AllMarchInfo is changed.
            List<long> toRemove = ModelView.AllMarchInfo.Where(pair => !pair.Value.Interest && pair.Value.TimeForExpire <= 0.0f)
                            .Select(pair => pair.Key).ToList();  

            foreach (var uuid in toRemove)
            {
                if (_generatedMarchCache.ContainsKey(uuid))
                {
                    CleanupMarch(_generatedMarchCache[uuid]);
                    _generatedMarchCache.Remove(uuid);
                }
                ModelView.AllMarchInfo.Remove(uuid);
            }
        }

        /// <summary>
        /// Ground tiles are updated first, then resource tiles; both use the same camera bounds.
        /// </summary>
        public void UpdateViewportTiles()
        {
            UpdateViewportGroundTiles();
            UpdateViewportResTiles();
        }

        // 移除重叠地表：
        private void RemoveCoflictingTile(TileCoordinate tileCoord)
        {
            if (_viewPortResTileCache.ContainsKey(tileCoord))
            {
                _groundTilePool.Despawn(_viewPortResTileCache[tileCoord]);
                _viewPortResTileCache.Remove(tileCoord);
            }
        }

        /// <summary>
        /// Bounds are inclusive: (10,20) to (12,22) covers 3×3 = 9 coordinates. Coordinates outside
        /// them, or now covered by a building, are despawned. Empty in-bounds coordinates get a
        /// tile when WorldMapOrgData names a model for them.
        /// </summary>
        private void UpdateViewportResTiles()
        {
            var p = WorldMapHelper.GetLeftBottomAndRightToPair(WorldCamera, ViewPortDelta);

            //拣出要删除的
            List<TileCoordinate> toDel = new List<TileCoordinate>();
            // Keys go to toDel first, because a dictionary cannot be changed while its keys are
            // enumerated.
            foreach (var coord in _viewPortResTileCache.Keys)
            {
                if (coord.X >= p.Key.X && coord.Z >= p.Key.Z && coord.X <= p.Value.X && coord.Z <= p.Value.Z)
                {
                    WorldPoint wp;
                    var ret = ModelView.ViewportArea.PointsData.TryGetValue(coord, out wp);
                    if (ret && wp.IsBuildType())
                    {
                        toDel.Add(coord); // 当该格里有建筑物时将删除该格地表
                    }
                    continue;
                }
                toDel.Add(coord);
            }
        
            foreach (var k in toDel)
            {
                _groundTilePool.Despawn(_viewPortResTileCache[k]);
                _viewPortResTileCache.Remove(k);
            }

            //生成视口区域内的
            for (int x = p.Key.X; x <= p.Value.X; ++x)
            {
                for (int z = p.Key.Z; z <= p.Value.Z; ++z)
                {
                    TileCoordinate curCoord = new TileCoordinate(x, z);
                    //如果在视口内生成的坐标与建筑层中的坐标类别是建筑的话。在视口生成的地表将被清理
                    WorldPoint wp;
                    var ret = ModelView.ViewportArea.PointsData.TryGetValue(curCoord, out wp);
                    // A building coordinate is skipped, so no resource tile is spawned under it.
                    if (ret && wp.IsBuildType()) //当类型是建筑类型时。移除相同坐标的基础地表外观
                    {
                      
                        continue;
                    }

                    if (!_viewPortResTileCache.ContainsKey(curCoord))
                    {
                        var tileModelName = Singleton<WorldMapOrgData>.Instance.GetTileModelName(curCoord.X, curCoord.Z);
                        // Coordinates with no model name get no resource tile and stay out of the
                        // cache, so they are looked up again on the next update.
                        if (String.IsNullOrEmpty(tileModelName))
                            continue;
                        Transform tileTransform = null;

                        foreach (TilePrefabInfo tilePrefabInfo in TilePrefabList.Where(tilePrefabInfo => tilePrefabInfo.Name == tileModelName))
                        {
                            tileTransform = tilePrefabInfo.Prefab;
                        }

                        // Parent is set before localPosition, so the helper's position is applied
                        // relative to ResLayer.
                        Transform tile = _groundTilePool.Spawn(tileTransform);
                        tile.parent = ResLayer;
                        tile.localPosition = WorldMapHelper.GetPositionByCoord(curCoord);
                        _viewPortResTileCache.Add(curCoord, tile);
                    }
                }
            }
        }

        /// <summary>
        /// Same inclusive rectangle as the resource pass, but building coordinates are not skipped,
        /// so ground stays under every building.
        /// </summary>
        private void UpdateViewportGroundTiles()
        {
            var p = WorldMapHelper.GetLeftBottomAndRightToPair(WorldCamera, ViewPortDelta);
            //拣出要删除的
            List<TileCoordinate> toDel = new List<TileCoordinate>();
            foreach (var coord in _viewPortGroundTileCache.Keys)
            {
                if (coord.X >= p.Key.X && coord.Z >= p.Key.Z && coord.X <= p.Value.X && coord.Z <= p.Value.Z)
                    continue;
                toDel.Add(coord);
            }
            foreach (var k in toDel)
            {
                _groundTilePool.Despawn(_viewPortGroundTileCache[k]);
                _viewPortGroundTileCache.Remove(k);
            }

            //生成视口区域内的
            for (int x = p.Key.X; x <= p.Value.X; ++x)
            {
                for (int z = p.Key.Z; z <= p.Value.Z; ++z)
                {
                    TileCoordinate curCoord = new TileCoordinate(x, z);
                    if (!_viewPortGroundTileCache.ContainsKey(curCoord))
                    {
                        // One ground name serves every coordinate; only the position differs. An
                        // empty name leaves the coordinate without ground.
                        var groundName = Singleton<WorldMapOrgData>.Instance.GetGroundResName();
                        if (String.IsNullOrEmpty(groundName))
                            continue;
                        Transform tileTransform = null;
                        foreach (TilePrefabInfo tilePrefabInfo in TilePrefabList.Where(tilePrefabInfo => tilePrefabInfo.Name == groundName))
                        {
                            tileTransform = tilePrefabInfo.Prefab;
                        }
                        
                        // Parent is set before localPosition, so the helper's position is applied
                        // relative to GroundTileLayer.
                        Transform tile = _groundTilePool.Spawn(tileTransform);
                        tile.parent = GroundTileLayer;
                        tile.localPosition = WorldMapHelper.GetPositionByCoord(curCoord);
                        _viewPortGroundTileCache.Add(curCoord, tile);
                    }
                }
            }
        }
        }
}
