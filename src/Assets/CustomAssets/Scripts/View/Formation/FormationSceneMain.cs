/*
 * Lays out a staggered hex grid of formation cells, lets the player drag hero pieces onto it, and
 * tracks which hero occupies which cell. _rectDic maps a cell Id such as "2/3" to its cell, and
 * each cell's Herodata names its occupant. _objDic maps a hero Id to the piece shown for it. Drags
 * start either from the hero list, through the OnHeroCellDragBegin event, or in Update by clicking
 * an occupied cell. Update then tracks the cell under the pointer every frame, and
 * OnHeroCellDragEnd places, swaps or removes the piece. Every change is announced through
 * RectIdChange, and GetListData turns the pieces back into RectInfo records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using Random = UnityEngine.Random;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using UFramework;

namespace Assets.CustomAssets.Scripts.View.Formation
{
    public class FormationSceneMain : Singleton<FormationSceneMain>
    {
		/// <summary>
		/// LineNum counts lines along z, which is the second part of a cell Id. RowNum counts cells
		/// along x, which is the first part. With 7 and 6 the grid has 42 cells.
		/// </summary>
		[SerializeField]protected int LineNum = 7;
		[SerializeField]protected int RowNum = 6;
        [SerializeField]
        protected FormationDragRect Item;

        [SerializeField]
        protected FormationHexagonRect Rect;

        [SerializeField]
        protected Transform StartPoint;

        /// <summary>
        /// In this file the first argument is a hero leaving the grid and the second a hero
        /// entering it, with 0 meaning none. (0, 0) is posted after a swap.
        /// </summary>
        public static Action<int, int> RectIdChange;

        /// <summary>
        /// Id of the cell under the pointer that accepts the dragged piece, or null when there is
        /// none. The drop lands here.
        /// </summary>
        private string _currentRectId;
        /// <summary>
        /// Cell the current drag was picked up from. It is null for drags that started in the hero
        /// list.
        /// </summary>
        private string _currenDragtRectId;
        /// <summary>
        /// True while a drag is in progress. Update then follows the pointer instead of waiting for
        /// a click.
        /// </summary>
        private bool _dragable = false;
        /// <summary>
        /// True when the drag began on the grid, so Update ends it on mouse release instead of
        /// waiting for the drag-end event.
        /// </summary>
        private bool _isdraghexrect;

        /// <summary>
        /// Hero being dragged. It is set to null once a drop is handled.
        /// </summary>
        private ProtoHero _ph;
        private FormationDragRect _currentDragItem;

        /// <summary>
        /// Keyed by cell Id in "column/line" form, filled once in Start.
        /// </summary>
        private readonly Dictionary<string, FormationHexagonRect> _rectDic = new Dictionary<string, FormationHexagonRect>();
        /// <summary>
        /// Keyed by hero Id. It holds only heroes placed on the grid, and a hero picked up from the
        /// grid is taken out until it is dropped.
        /// </summary>
        private readonly Dictionary<int, FormationDragRect> _objDic = new Dictionary<int, FormationDragRect>();

        private bool _isShow = false;
        /// <summary>
        /// Cell currently under the pointer during a drag. It is tinted by SetAble, so it is reset
        /// with ResetColor when the pointer leaves it.
        /// </summary>
        private FormationHexagonRect _currentDragInItem;

        public List<RectInfo> GetListData()
        {
            var list = new List<RectInfo>();
            foreach (var keyValuePair in _objDic)
            {
                var rectInfo = new RectInfo
                {
                    HeroId = keyValuePair.Value.GetData().Id,
                    ArmsId = keyValuePair.Value.GetData().ArmsId,
                    PosX = (int)keyValuePair.Value.transform.position.x,
                    PosY = (int)keyValuePair.Value.transform.position.y,
                    PosZ = (int)keyValuePair.Value.transform.position.z,
                    PosD = 1,
                    Hid = keyValuePair.Value.GetData().KeyId,
                    ArmyQuantity = keyValuePair.Value.GetData().ArmsNum
                };
                var keyValuePair1 = keyValuePair;
                // The scan finds the cell whose occupant has this piece's KeyId and stops at the
                // first match. If no cell matches, BlockId keeps its default. keyValuePair1 is a
                // copy of the loop variable for the lambda to capture.
                foreach (var k in _rectDic.Where(kaa => kaa.Value.Herodata != null && keyValuePair1.Value.GetData().KeyId == kaa.Value.Herodata.KeyId))
                {
                    rectInfo.BlockId = k.Key;
                    break;
                }
                list.Add(rectInfo);
            }

            return list;
        }

        protected override void Awake()
        {
        }

        protected void Start()
        {
            // Builds the grid before the formation view is opened, so any handler it triggers
            // finds _rectDic filled.
            for (var i = LineNum - 1; i >= 0; i--)
            {
                for (var j = RowNum - 1; j >= 0; j--)
                {
                    var rec = Utility.AddChildAsLastSibling(Rect, transform);
                    // Only cells in column 0 are marked as plane cells.
                    rec.SetPlane(j == 0);
                    // The Id is column then line. Cell "2/3" is column j = 2 on line i = 3.
                    rec.Id = j + "/" + i;

                    // Even lines are shifted 14 units to the left of odd lines, so rows interlock.
                    // For example, "2/3" sits at x = 55.8, z = 72.3, while "2/4" sits at x = 41.8,
                    // z = 96.4. Height gets a small random value between 0.01 and 0.1.
                    if (i % 2 == 0)
                    {
                        rec.transform.position = StartPoint.position + new Vector3(27.9f * j - 14f, Random.Range(0.01f, 0.1f), 24.1f * i);
                    }
                    else
                    {
                        rec.transform.position = StartPoint.position + new Vector3(27.9f * j, Random.Range(0.01f, 0.1f), 24.1f * i);
                    }

                    _rectDic.Add(rec.Id, rec);
                }
            }

            //加载专属排兵界面
            CODWindowManager.Instance.Open(UiViewEnum.PvpFormationView, null, WindowLayer.Screen, WindowAni.DefaultOpen);

        }

        protected void OnEnable()
        {
            // Each handler added here is removed in OnDisable. FillServerData and ChangeFormation
            // both run ChangeFormation.
            FormationRect.OnHeroCellDragBegin += OnHeroCellDragBegin;
            FormationRect.OnHeroCellDragEnd += OnHeroCellDragEnd;
            PvpFormationView.ShowHeroOrNot += ShowHeroOrNot;
            PvpFormationView.OnFormationQuit += OnFormationQuit;
            PvpFormationView.ChangeFormation += ChangeFormation;
            PvpFormationView.FillSettingData += FillSettingData;
            PvpFormationView.FillServerData += ChangeFormation;
            PvpFormationView.ResetHero += ResetHero;
        }


        protected override void OnDisable()
        {
            base.OnDisable();
            FormationRect.OnHeroCellDragBegin -= OnHeroCellDragBegin;
            FormationRect.OnHeroCellDragEnd -= OnHeroCellDragEnd;
            PvpFormationView.ShowHeroOrNot -= ShowHeroOrNot;
            PvpFormationView.OnFormationQuit -= OnFormationQuit;
            PvpFormationView.ChangeFormation -= ChangeFormation;
            PvpFormationView.FillSettingData -= FillSettingData;
            PvpFormationView.FillServerData -= ChangeFormation;
            PvpFormationView.ResetHero -= ResetHero;
        }

        protected void Update()
        {
            if (_dragable)     //假如拖拽英雄头像开始
            {
                // Casts from the pointer every frame while dragging. If nothing is hit, the target
                // and highlight from the last frame stay as they are.
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    // The collider hit must be a direct child of a hex cell. Any other hit clears
                    // the target, so a drop there removes the piece.
                    if (hit.transform.parent != null && hit.transform.parent.GetComponent<FormationHexagonRect>() != null)
                    {
                        if (_currentDragInItem != null && _currentDragInItem.Id != hit.transform.parent.GetComponent<FormationHexagonRect>().Id)
                        {
                            _currentDragInItem.ResetColor();
                        }
                        _currentDragInItem = hit.transform.parent.GetComponent<FormationHexagonRect>();

                        if (_currentDragItem == null)
                        {
                        }
                        else
                        {
                            // Arms type 4 is accepted only on plane cells, and every other type
                            // only on cells that are not plane cells. A rejected cell is marked
                            // not able and clears _currentRectId, so dropping there removes the
                            // piece.
                            switch (_currentDragItem.GetArmsData().Type)
                            {
                                //类型为4是飞机
                                case 4:
                                    //如果进来的是飞机
                                    if (_currentDragInItem.GetIsPlane())
                                    {
                                        _currentDragInItem.SetAble(true);
                                        _currentRectId = _currentDragInItem.Id;
                                    }
                                    else
                                    {
                                        _currentDragInItem.SetAble(false);
                                        _currentRectId = null;
                                    }
                                    break;
                                default:
                                    if (hit.transform.parent.GetComponent<FormationHexagonRect>().GetIsPlane())
                                    {
                                        _currentDragInItem.SetAble(false);
                                        _currentRectId = null;
                                    }
                                    else
                                    {
                                        _currentDragInItem.SetAble(true);
                                        _currentRectId = _currentDragInItem.Id;
                                    }
                                    break;
                            }

                        }

                        if (_currentDragItem != null)
                        {
                            _currentDragItem.transform.position = hit.point;
                        }
                    }
                    else
                    {
                        if (_currentDragInItem != null)
                        {
                            _currentDragInItem.ResetColor();
                            _currentDragInItem = null;
                        }

                        if (_currentDragItem)
                        {
                            _currentDragItem.transform.position = hit.point;
                        }
                        _currentRectId = null;
                    }
                }

                // Drags started in the hero list are ended by the FormationRect drag-end event
                // instead.
                if (_isdraghexrect && Input.GetMouseButtonUp(0))
                {
                    OnHeroCellDragEnd();
                }
            }
            else
            {
                // A click on a cell that holds a hero starts a drag from the grid. Clicks on empty
                // cells or on anything else are ignored.
                if (Input.GetMouseButtonDown(0))
                {
                    var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (!Physics.Raycast(ray, out hit))
                    {
                        return;
                    }
                    if (hit.transform.parent == null || hit.transform.parent.GetComponent<FormationHexagonRect>() == null)
                    {
                        return;
                    }
                    if (hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata == null)
                    {
                        return;
                    }

                    _ph = hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata;
                    // The origin cell is emptied at once, so during a swap the hero's old cell
                    // reads as free.
                    hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata = null;
                    _currentDragItem = _objDic[_ph.Id];
                    _currenDragtRectId = hit.transform.parent.GetComponent<FormationHexagonRect>().Id;
                    // The piece leaves _objDic while it is carried and is added back by
                    // OnHeroCellDragEnd. A later piece for the same hero would make Add in the
                    // fill methods throw.
                    _objDic.Remove(_ph.Id);
                    _dragable = true;
                    _isdraghexrect = true;
                }
            }
        }

        #region 协议相关

        private void FillSettingData(EnemySet es)
        {
            if (es == null)
            {
                return;
            }

            // Empties every cell and destroys every piece before applying the new set, so no
            // earlier placement survives.
            foreach (var keyValuePair in _rectDic)
            {
                keyValuePair.Value.Herodata = null;
            }
            foreach (var keyValuePair in _objDic)
            {
                keyValuePair.Value.Clear();
            }
            _objDic.Clear();

            // The index i walks HeroId, PositionX and PositionY in step. It is advanced on skipped
            // entries too, so the three arrays stay aligned.
            var i = 0;
            foreach (var heroid in es.HeroId)
            {
                // Heroes are looked up by type id here, while ChangeFormation looks them up by
                // hero Id.
                var herodata = PlayerData.Instance.GetHeroDataByTypeId(heroid);
                if (herodata == null || herodata.ArmsNum <= 0)
                {
                    ++i;
                    continue;
                }
                // PositionX is the column and PositionY the line. X = 2 with Y = 3 targets cell
                // "2/3".
                var _rectId = es.PositionX[i] + "/" + es.PositionY[i];
                if (herodata != null && _rectDic.ContainsKey(_rectId))
                {
                    var newDragRect = Instantiate(Item);
                    newDragRect.SetData(herodata, _isShow);
                    newDragRect.transform.SetParent(transform);
                    newDragRect.transform.position = _rectDic[_rectId].transform.position;
                    _rectDic[_rectId].Herodata = herodata;
                    _objDic.Add(herodata.Id, newDragRect);
                    Utility.SafePostEvent(RectIdChange, 0, herodata.Id);
                }
                ++i;
            }
        }


        private void ResetHero(int heroid)
        {
            // Destroys the given hero's piece if it is placed. It then empties the current target
            // cell and clears the piece being dragged.
            if (_objDic.ContainsKey(heroid))
            {
                var arm = _objDic[heroid];
                _objDic.Remove(heroid);
                arm.Clear();
            }

            _rectDic[_currentRectId].Herodata = null;
            if (_currentDragItem != null)
            {
                _currentDragItem.Clear();
            }
        }


        /// <summary>
        /// Server or saved layout. Entries with unknown blocks, unknown heroes or no troops are
        /// skipped.
        /// </summary>
        private void ChangeFormation(RectInfoList value)
        {
            foreach (var keyValuePair in _rectDic)
            {
                keyValuePair.Value.Herodata = null;
            }
            foreach (var keyValuePair in _objDic)
            {
                keyValuePair.Value.Clear();
            }
            _objDic.Clear();

            foreach (var rectInfo in value.RectInfos)
            {
                if (!_rectDic.ContainsKey(rectInfo.BlockId))
                {
                    continue;
                }
                // Entries are matched to heroes by HeroId, and _objDic is keyed by that same
                // value. A second entry for the same hero makes Add throw.
                var ph = PlayerData.Instance.GetHeroDataById(rectInfo.HeroId);
                if (ph == null || ph.ArmsNum <= 0)
                {
                    continue;
                }
                var newDragRect = Instantiate(Item);
                newDragRect.SetData(ph, _isShow);
                newDragRect.transform.SetParent(transform);
                newDragRect.transform.position = _rectDic[rectInfo.BlockId].transform.position;
                _rectDic[rectInfo.BlockId].Herodata = ph;
                _objDic.Add(rectInfo.HeroId, newDragRect);
                Utility.SafePostEvent(RectIdChange, 0, ph.Id);
            }
        }


        /// <summary>
        /// 显示点击格子的Id和坐标
        /// </summary>
        /// <param name="rectid"></param>
        public void ShowIdXy(string rectid)
        {
            if (!_rectDic.ContainsKey(rectid))
            {
                return;
            }

            // Joins the local x and z of every child of the cell. Children at (1, 0, 2) and (3, 0,
            // 4) log "1;2;3;4;".
            var info = _rectDic[rectid].transform.Cast<Transform>().Aggregate(string.Empty, (current, obj) => current + (obj.localPosition.x + @";" + obj.localPosition.z + ";"));
            Debug.Log(@"坐标:" + info);
        }

        /// <summary>
        /// 关掉英雄显示图标
        /// </summary>
        /// <param name="value"></param>
        private void ShowHeroOrNot(bool value)
        {
            // The flag is stored so that pieces created later through SetData get the same
            // setting.
            _isShow = value;
            foreach (var keyValuePair in _objDic)
            {
                keyValuePair.Value.SetIsShow(_isShow);
            }
        }

        private void OnFormationQuit()
        {
            // Only the pieces are cleared. _objDic and each cell's Herodata keep their entries.
            foreach (var keyValuePair in _objDic)
            {
                keyValuePair.Value.Clear();
            }
        }

        private void OnHeroCellDragBegin(ProtoHero ph)
        {
            _ph = ph;

            if (_ph == null)
            {
                return;
            }
            // A new piece is made for the hero. It is not placed in _objDic until a drop on a
            // valid cell.
            _currentDragItem = Instantiate(Item);
            _currentDragItem.SetData(_ph, _isShow);
            _currentDragItem.transform.SetParent(transform);

            _isdraghexrect = false;
            // With no origin cell, a drop on an occupied cell replaces that cell's hero instead of
            // swapping.
            _currenDragtRectId = null;
            _dragable = true;
        }

        private void OnHeroCellDragEnd()
        {
            //水平的一排格子，不能放到飞机上面
            if (_currentDragInItem != null)
            {
                // The drop was on a cell the dragged arms type may not use. _currentRectId is
                // already null there, so the piece is removed below after the message is shown.
                if (!_currentDragInItem.GetAble())
                {
                    var mb = new MessageBoxInfo
                    {
                        ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
                        ConfirnAction = Empty
                    };
                    if (_currentDragInItem.GetIsPlane())
                    {
                        mb.Contents = LangUtil.GetString("UI_Message_Text_Planeonly");//飞机只能部署在天空
                    }
                    else
                    {
                        mb.Contents = LangUtil.GetString("UI_Message_Text_Planegrid");//天空只能部署飞机
                    }
                    MessageBoxManager.Show(mb);
                }

                _currentDragInItem.ResetColor();
                _currentDragInItem = null;
            }


            // The drag state is left as it is when there is no dragged hero.
            if (_ph == null)
            {

                return;
            }

            _dragable = false;

            // No valid target: the piece is destroyed and the hero is reported as leaving the
            // grid.
            if (string.IsNullOrEmpty(_currentRectId))
            {
                _currentDragItem.Clear();
                Utility.SafePostEvent(RectIdChange, _ph.Id, 0);
            }
            else
            {
                // value is the occupant's hero Id, or 0 when the cell is empty.
                var value = _rectDic[_currentRectId].Herodata == null ? 0 : _rectDic[_currentRectId].Herodata.Id;
                // Target is occupied, so its hero moves to the cell this drag came from. Only
                // drags that began on the grid have such a cell in _currenDragtRectId.
                if (_currenDragtRectId != null && _objDic.ContainsKey(value))
                {
                    // Swap case. For example, dragging hero 5 from "1/2" onto "3/2", which holds
                    // hero 8, moves hero 8 and its piece to "1/2" and hero 5 to "3/2".
                    var ph = _rectDic[_currentRectId].Herodata;
                    _rectDic[_currenDragtRectId].Herodata = ph;
                    _objDic[ph.Id].transform.position =
                        _rectDic[_currenDragtRectId].transform.position;

                    _rectDic[_currentRectId].Herodata = _ph;
                    _currentDragItem.transform.position = _rectDic[_currentRectId].transform.position;

                    if (_objDic.ContainsKey(_ph.Id))
                    {
                        _objDic[_ph.Id] = _currentDragItem;
                    }
                    else
                    {
                        _objDic.Add(_ph.Id, _currentDragItem);
                    }

                    //刷新数据
                    Utility.SafePostEvent(RectIdChange, 0, 0);
                }
                else
                {
                    // Replace or place case. The occupant's piece is destroyed unless it is the
                    // dragged hero itself. Dropping hero 5 from the list onto hero 8 posts (8, 5),
                    // while dropping it on an empty cell posts (0, 5).
                    if (value != 0 && value != _ph.Id && _objDic.ContainsKey(value))
                    {
                        _objDic[value].Clear();
                        _objDic.Remove(value);
                    }

                    if (_objDic.ContainsKey(_ph.Id))
                    {
                        _objDic[_ph.Id] = _currentDragItem;
                    }
                    else
                    {
                        _objDic.Add(_ph.Id, _currentDragItem);
                    }

                    _rectDic[_currentRectId].Herodata = _ph;
                    _currentDragItem.transform.position = _rectDic[_currentRectId].transform.position;

                    Utility.SafePostEvent(RectIdChange, value, _ph.Id);
                }

            }
            // Clearing _ph ends the drop. A later drag-end with no new drag returns early at the
            // null check.
            _ph = null;
        }

        void Empty()
        {

        }
        #endregion
    }
}
