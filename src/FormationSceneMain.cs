/*
 * Builds a grid of hexagon cells and lets the player place hero pieces on them by dragging, either
 * fresh from a UI list through OnHeroCellDragBegin and OnHeroCellDragEnd or picked up from an
 * occupied cell in Update. RectDic maps cell id to cell, whose Herodata says who sits there, and
 * ObjDic maps hero id to its spawned piece; placements update both and post RectIdChange.
 * PvpFormationView events reload the board from saved settings or server data, and GetListData
 * turns ObjDic back into RectInfo records.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.View.Formation;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using UFramework;
using UnityEngine;

public class FormationSceneMain : Singleton<FormationSceneMain>
{

    [SerializeField]
    protected int LineNum = 7;
    [SerializeField]
    protected int RowNum = 6;
    [SerializeField]
    protected FormationDragRect Item;
    [SerializeField]
    protected FormationHexagonRect Rect;
    [SerializeField]
    protected Transform StartPoint;

    /// <summary>
    /// Static; the arguments are the hero id leaving a cell and the hero id placed, with 0 for
    /// none.
    /// </summary>
    public static Action<int, int> RectIdChange;
    /// <summary>
    /// Cell the dragged piece would land on. It is null when the hovered cell refuses the piece or
    /// no cell is hit, and a release then drops the piece off the board.
    /// </summary>
    private string CurrentRectId;
    private bool _dragable;
    private readonly Dictionary<string, FormationHexagonRect> RectDic = new Dictionary<string, FormationHexagonRect>();

    private readonly Dictionary<int, FormationDragRect> ObjDic = new Dictionary<int, FormationDragRect>();
    /// <summary>
    /// Set only when a piece is lifted from a cell in Update. Such drags end on mouse release in
    /// Update, while UI drags end through the OnHeroCellDragEnd event.
    /// </summary>
    private bool _isdraghexrect = false;
    /// <summary>
    /// Hero being dragged; OnHeroCellDragEnd does nothing past the hover reset when it is null.
    /// </summary>
    private ProtoBufMsg.ProtoHero _ph;
    private FormationDragRect _currentDragItem;
    private bool _isShow;
    private FormationHexagonRect _currentDragInItem;

    protected void OnEnable()
    {
        FormationRect.OnHeroCellDragBegin += OnHeroCellDragBegin;
        FormationRect.OnHeroCellDragEnd += OnHeroCellDragEnd;
        PvpFormationView.ShowHeroOrNot += ShowHeroOrNot;
        PvpFormationView.OnFormationQuit += OnFormationQuit;
        PvpFormationView.ChangeFormation += ChangeFormation;
        PvpFormationView.FillSettingData += FillSettingData;
        PvpFormationView.FillServerData += ChangeFormation;

    }

    protected void OnDisable()
    {
        FormationRect.OnHeroCellDragBegin -= OnHeroCellDragBegin;
        FormationRect.OnHeroCellDragEnd -= OnHeroCellDragEnd;
        PvpFormationView.ShowHeroOrNot -= ShowHeroOrNot;
        PvpFormationView.OnFormationQuit -= OnFormationQuit;
        PvpFormationView.ChangeFormation -= ChangeFormation;
        PvpFormationView.FillSettingData -= FillSettingData;
        PvpFormationView.FillServerData -= ChangeFormation;
    }

    /// <summary>
    /// Rebuilds the board from saved settings. Every cell is emptied and every piece cleared, then
    /// HeroId, PositionX and PositionY are read as parallel lists by index.
    /// </summary>
    private void FillSettingData(EnemySet es)
    {
        if (es == null)
        {
            return;
        }
        foreach (var VARIABLE in RectDic) {
            VARIABLE.Value.Herodata=null;
        }
        foreach (var VARIABLE in ObjDic)
        {
            VARIABLE.Value.Clear();
        }
        ObjDic.Clear();
        var i = 0;
        foreach (var VARIABLE in es.HeroId)
        {
            var ph= NoObjSingleton<PlayerData>.Instance.GetHeroDataByTypeId(VARIABLE);
            // Builds the same x/y key that Start gives each cell. i advances even for skipped
            // heroes so later positions stay aligned; for example, the third hero always uses
            // PositionX[2] and PositionY[2].
            var stid = es.PositionX[i] + "/" + es.PositionY[i];
            if (ph!=null&&RectDic.ContainsKey(stid))
            {
                var hero = Instantiate<FormationDragRect>(Item);
                hero.SetData(ph, _isShow);
                hero.transform.SetParent(transform);
                hero.transform.position = RectDic[stid].transform.position;
                RectDic[stid].Herodata = ph;
                // A hero id listed twice throws here, since Add rejects a duplicate key.
                ObjDic.Add(ph.Id, hero);
                Utility.SafePostEvent(RectIdChange, 0, ph.Id);
            }
            i++;
        }
    }

    /// <summary>
    /// Same reset as FillSettingData, but heroes are found by instance id and BlockId is already a
    /// cell key; both ChangeFormation and FillServerData land here.
    /// </summary>
    private void ChangeFormation(ProtoBufMsg.RectInfoList value)
    {
        foreach (var VARIABLE in RectDic)
        {
            VARIABLE.Value.Herodata = null;
        }
        foreach (var VARIABLE in ObjDic)
        {
            VARIABLE.Value.Clear();
        }
        ObjDic.Clear();
        
        foreach (var VARIABLE in value.RectInfos)
        {
            var ph = NoObjSingleton<PlayerData>.Instance.GetHeroDataById(VARIABLE.HeroId);
            if (ph != null && RectDic.ContainsKey(VARIABLE.BlockId))
            {
                var hero = Instantiate<FormationDragRect>(Item);
                hero.SetData(ph, _isShow);
                hero.transform.SetParent(transform);
                hero.transform.position = RectDic[VARIABLE.BlockId].transform.position;
                RectDic[VARIABLE.BlockId].Herodata = ph;
                ObjDic.Add(VARIABLE.HeroId, hero);
                // Heroes with unknown data are skipped, as in FillSettingData.
                Utility.SafePostEvent(RectIdChange,0,ph.Id);
            }
        }
    }

    /// <summary>
    /// Replaces the base Awake with an empty body; base.Awake is not called.
    /// </summary>
    protected override void Awake()
    {
    }


    private void Start()
    {
        for (int i = LineNum - 1; i >= 0; i--)
        {
            for (int j = RowNum - 1; j >= 0; j--)
            {

                var rect = Utility.AddChildAsLastSibling(Rect, transform);
                rect.SetPlane(j == 0);
                rect.Id = j + "/" + i;
                if (i % 2 == 0)
                {
                    rect.transform.position = StartPoint.position + new Vector3(27.9f * j - 14f, UnityEngine.Random.Range(0.01f, 0.1f), 24.1f * i);
                }
                else
                {
                    rect.transform.position = StartPoint.position + new Vector3(27.9f * j, UnityEngine.Random.Range(0.01f, 0.1f), 24.1f * i);
                }
                RectDic.Add(rect.Id, rect);
            }

        }
        // The formation view opens only after every cell is in RectDic, which its fill handlers
        // look up.
        CODWindowManager.Instance.Open(UiViewEnum.PvpFormationView);
    }

    /// <summary>
    /// Logs the local x and z of each child of the cell; an unknown id logs nothing.
    /// </summary>
    public void ShowIdXy(string rectid)
    {
        if (RectDic.ContainsKey(rectid))
        {
            string str = string.Empty;
            foreach (Transform child in RectDic[rectid].transform)
            {
                str = str + child.localPosition.x + ";" + child.localPosition.z + ";";
            }
            Debug.Log("坐标:" + str);
        }

    }

    /// <summary>
    /// While dragging, the piece follows the mouse ray hit and the hovered cell is tested;
    /// otherwise a click on an occupied cell picks its piece up.
    /// </summary>
    protected void Update()
    {
        //单拖拽英雄
        if (_dragable)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Colliders sit on a cell's children, so the hit's parent is checked for the cell
                // component.
                if (hit.transform.parent != null && hit.transform.parent.GetComponent<FormationHexagonRect>() != null)
                {
                    if(_currentDragInItem != null && _currentDragInItem.Id != hit.transform.parent.GetComponent<FormationHexagonRect>().Id)
                    {
                        _currentDragInItem.ResetColor();
                    }
                    _currentDragInItem = hit.transform.parent.GetComponent<FormationHexagonRect>();
                    if (_currentDragItem != null)
                    {
                        // Arms type 4 may only land on plane cells and every other type only on
                        // non-plane cells. SetAble marks the cell, and CurrentRectId is set only
                        // where the piece is allowed.
                        int type = _currentDragItem.GetArmsData().Type;
                        switch (type)
                        {
                            case 4:
                                {
                                    if (_currentDragInItem.GetIsPlane())
                                    {
                                        _currentDragInItem.SetAble(true);
                                        CurrentRectId = _currentDragInItem.Id;
                                    }
                                    else
                                    {
                                        _currentDragInItem.SetAble(false);
                                        CurrentRectId = null;
                                    }

                                    break;
                                }
                            default:
                                {
                                    if (hit.transform.parent.GetComponent<FormationHexagonRect>().GetIsPlane())
                                    {
                                        _currentDragInItem.SetAble(false);
                                        CurrentRectId = null;
                                    }
                                    else
                                    {
                                        _currentDragInItem.SetAble(true);
                                        CurrentRectId = _currentDragInItem.Id;
                                    }
                                    break;
                                }
                        }
                    }
                    _currentDragItem.transform.position = hit.point;
                }
                else
                {
                    // Off the grid the hover highlight and target are cleared, so a release here
                    // drops the piece off the board.
                    if (_currentDragInItem != null)
                    {
                        _currentDragInItem.ResetColor();
                        _currentDragInItem = null;
                    }
                    if (_currentDragItem)
                    {
                        _currentDragItem.transform.position = hit.point;
                    }
                    CurrentRectId = null;
                }
            }

            if (_isdraghexrect && Input.GetMouseButtonUp(0))
            {
                OnHeroCellDragEnd();
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform.parent != null &&
                        hit.transform.parent.GetComponent<FormationHexagonRect>() != null && hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata!=null)
                    {
                        {
                            // Picking up empties the cell and takes the piece out of ObjDic, so
                            // until it is dropped the hero is on no cell. The piece must be
                            // registered under the hero's id.
                            _ph = hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata;
                            hit.transform.parent.GetComponent<FormationHexagonRect>().Herodata = null;
                            _currentDragItem = ObjDic[_ph.Id];
                            ObjDic.Remove(_ph.Id);
                            _dragable = true;
                            _isdraghexrect = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The flag is stored so pieces spawned later also get it through SetData.
    /// </summary>
    private void ShowHeroOrNot(bool value)
    {
        _isShow = value;
        foreach (var VARIABLE in ObjDic)
        {
            VARIABLE.Value.SetIsShow(_isShow);
        }
    }

    /// <summary>
    /// Clears the pieces but leaves ObjDic and every cell's Herodata as they were.
    /// </summary>
    private void OnFormationQuit()
    {
        //变更未保存
        foreach (var VARIABLE in ObjDic)
        {
            VARIABLE.Value.Clear();
        }
    }


    private void OnHeroCellDragBegin(ProtoBufMsg.ProtoHero ph)
    {
        _ph = ph;
        // A null hero starts no drag.
        if (_ph == null)
        {
            return;
        }
        _currentDragItem = Instantiate(Item);
        _currentDragItem.SetData(_ph, _isShow);
        _currentDragItem.transform.SetParent(transform);
        _dragable = true;
    }

    /// <summary>
    /// Example: dropping hero 5 on a cell holding hero 3 posts (3, 5), clears and removes piece 3,
    /// registers piece 5, sets the cell's Herodata and snaps piece 5 to the cell centre. Dropping
    /// hero 5 off the grid clears its piece and posts (5, 0).
    /// </summary>
    private void OnHeroCellDragEnd()
    {
        // The hover highlight is reset before the null check, so even an empty drag end clears it.
        if (_currentDragInItem != null) {
            _currentDragInItem.ResetColor();
            _currentDragInItem = null;
        }
        if (_ph == null)
        {
            return;
        }
            _dragable = false;

            if (string.IsNullOrEmpty(CurrentRectId))
            {
                _currentDragItem.Clear();
                Utility.SafePostEvent(RectIdChange,_ph.Id,0);
            }
            else
            {
                // 0 marks an empty cell, which has no ObjDic entry to remove.
                var id = RectDic[CurrentRectId].Herodata==null?0:RectDic[CurrentRectId].Herodata.Id;
                Utility.SafePostEvent(RectIdChange, id, _ph.Id);
                if (ObjDic.ContainsKey(id))
                {
                    ObjDic[id].Clear();
                    ObjDic.Remove(id);
                }
                if (ObjDic.ContainsKey(_ph.Id))
                {
                    ObjDic[_ph.Id]=_currentDragItem;
                }
                else
                {
                    ObjDic.Add(_ph.Id,_currentDragItem);
                }
                RectDic[CurrentRectId].Herodata = _ph;
                _currentDragItem.transform.position = RectDic[CurrentRectId].transform.position;
            }
            _ph = null;

    }

    /// <summary>
    /// Turns each placed piece into a RectInfo. World position is cast to int, truncating toward
    /// zero so 13.9 becomes 13, and PosD is always 1. BlockId is the first cell whose Herodata has
    /// the same KeyId, left at its default when none matches.
    /// </summary>
    public List<ProtoBufMsg.RectInfo> GetListData()
    {
        var rectInfos = new List<ProtoBufMsg.RectInfo>();
        foreach (var VARIABLE in ObjDic)
        {
            var info = new ProtoBufMsg.RectInfo()
            {
                HeroId = VARIABLE.Value.GetData().Id,
                ArmsId = VARIABLE.Value.GetData().ArmsId,
                PosX = (int)VARIABLE.Value.transform.position.x,
                PosY = (int)VARIABLE.Value.transform.position.y,
                PosZ = (int)VARIABLE.Value.transform.position.z,
                PosD = 1
            };
            foreach (var valueVARIABLE in RectDic)
            {
                if (valueVARIABLE.Value.Herodata != null && VARIABLE.Value.GetData().KeyId == valueVARIABLE.Value.Herodata.KeyId)
                {
                    info.BlockId = valueVARIABLE.Key;
                    break;
                }
            }
            rectInfos.Add(info);
        }
        return rectInfos;
    }
}
