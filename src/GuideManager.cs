/*
 * Drives the tutorial each frame over guide records from GdsGuide, which are grouped by group id
 * and ordered within a group. When PlayerData raises GuideUpdate, it starts from the group after
 * the player's saved guide id. Update then waits until the candidate step may start or be skipped,
 * shows it through GuideView, and checks each frame for completion or interruption. Other scripts
 * feed it clicks, button rects and toggles, which the condition strings read. Each finished group
 * is reported to the server before the next one is loaded.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Pve;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TileCoordinate = Assets.CustomAssets.Scripts.Model.World.TileCoordinate;


/// <summary>
/// 新手引导
/// </summary>
public class GuideManager : Singleton<GuideManager>
{
    [SerializeField]
    protected GuideView Guideview;
    private int count;

    /// <summary>
    /// True while a step is shown and checked each frame; false while waiting for
    /// _currentCheckGuide to become allowed or skippable.
    /// </summary>
    private bool _isguideing;
    /// <summary>
    /// Gates Update until GuideUpdate starts the tutorial; GuideEnd clears it.
    /// </summary>
    private bool _isstart;

    /// <summary>
    /// First step of the group waiting to begin, set by NextGuideGroup.
    /// </summary>
    UFramework.Guide _currentCheckGuide;
    /// <summary>
    /// Screen rects registered by button name so GuideView can frame the button named by a step's
    /// ClickBtnName.
    /// </summary>
    private readonly Dictionary<string, RectTransform> _btndic = new Dictionary<string, RectTransform>();
    /// <summary>
    /// Names clicked since the last step or group change; it is cleared on each change so an
    /// earlier click cannot complete a new step.
    /// </summary>
    private readonly HashSet<string> _clickbtnname = new HashSet<string>();
    /// <summary>
    /// Names of currently active toggles, from enabled GuideToggle objects or fired TriggleSwitch
    /// events, read by the ToggleEvent condition.
    /// </summary>
    private readonly HashSet<string> _togglename = new HashSet<string>();

    /// <summary>
    /// 引导调试按钮  填对应的组Id
    /// </summary>
    public int TestGroupId = 2;

    /// <summary>
    /// 通过UI开的点击引导,的UI对象
    /// </summary>
    private GuideAgent _agent;

    private int _currentPveId;


    public void SetClick(string btnname)
    {
        // A name stays recorded until the next clear, so repeat clicks add nothing.
        if (!_clickbtnname.Contains(btnname))
        {
            _clickbtnname.Add(btnname);
        }
    }

    public void SetBtnRect(string btnname, RectTransform rec)
    {
        // A later registration under the same name replaces the earlier rect.
        if (_btndic.ContainsKey(btnname))
        {
            _btndic[btnname] = rec;
        }
        else
        {
            _btndic.Add(btnname, rec);
        }
    }

    public void SetToggle(string togglename)
    {
        if (!_togglename.Contains(togglename))
        {
            _togglename.Add(togglename);
        }
    }

    public void DisToggle(string togglename)
    {
        if (_togglename.Contains(togglename))
        {
            _togglename.Remove(togglename);
        }
    }

    public RectTransform GetRectTransformByName(string btnname)
    {
        // Returns null for an unregistered name; GuideView then retries each frame until the
        // button registers.
        if (_btndic.ContainsKey(btnname))
        {
            return _btndic[btnname];
        }
        else
        {
            return null;
        }
    }

    public Vector3 GetTransformByName(string worldmodelname)
    {
        // Unknown names give Vector3.zero, which GuideView treats as an unresolved target and
        // looks up again.
        switch (worldmodelname)
        {
            case "Home_Main":
                return WorldMapHelper.GetPositionByCoord(PlayerData.Instance.Coord);
            case "UserFun1":
                // With the player at X=10, Z=5, UserFun1 is tile (11,5) and UserFun2 is tile
                // (9,5).
                return WorldMapHelper.GetPositionByCoord(new TileCoordinate(PlayerData.Instance.Coord.X + 1, PlayerData.Instance.Coord.Z));
            case "UserFun2":
                return WorldMapHelper.GetPositionByCoord(new TileCoordinate(PlayerData.Instance.Coord.X -  1, PlayerData.Instance.Coord.Z));
            case "Monster":
                TileCoordinate coord;
                BuildingFocus.Instance.WorldMapView.ModelView.ViewportArea.GetNearestMonster(1,out coord);
                return WorldMapHelper.GetPositionByCoord(coord);
            default:
                return Vector3.zero;
        }
    }

    public void SetAgent(GuideAgent value)
    {
        _agent = value;
    }

    public void SetPveId(int id)
    {
        _currentPveId = id;
    }


    /// <summary>
    /// Subscribes only while enabled; GuideEnd disables the component, which also runs OnDisable
    /// and unsubscribes.
    /// </summary>
    protected void OnEnable()
    {
        PlayerData.GuideUpdate += GuideUpdate;
        WorldMapView.ClickType += ClickType;
    }

    protected void OnDisable()
    {
        PlayerData.GuideUpdate -= GuideUpdate;
        WorldMapView.ClickType -= ClickType;
    }

    private void ClickType(string val)
    {
        Debug.Log("你点击了" +val+"区域");
        // Clicks on world map areas are recorded under the area name, so a step's ClickBtnName can
        // name a map area.
        SetClick(val);
    }

    private void GuideUpdate()
    {
        Guideview.gameObject.SetActive(true);
        // NextGuideGroup adds one, so this starts at the group after the saved GuideId and also
        // re-sends that saved id to the server.
        NextGuideGroup(PlayerData.Instance.GuideId);
        _isstart = true;
    }


    void Start()
    {
        
    }

    void Update()
    {
        // Nothing is checked until GuideUpdate has started the tutorial.
        if(_isstart)
        {
            TimeEvent();
        }
    }


    /// <summary>
    /// While a step is active, completion is tested before interruption, so a step whose click was
    /// made completes even if its conditions have just failed. An interrupted step is only hidden
    /// and reappears once its conditions hold again. While waiting, skip is tested before start, so
    /// a group whose skip test passes is never shown.
    /// </summary>
    private void TimeEvent()
    {
        if (_isguideing)
        {
            //如果当前指引进行中检测完成
            if (CheckComplete())
            {
                OnCurrentCom();
            }
            else
            {
                //如果当前指引进行中检测中断
                if (CheckBreak())
                {
                    Guideview.SetShow(false);
                }
                else
                {
                    if(Guideview.GetData() != null)
                    {
                        Guideview.SetShow(true);
                    }                    
                }
            }
        }
        else
        {

            #region 当前指引不在进行中了

            //检测跳过
            if(CheckSkip(_currentCheckGuide))
            {
                //跳转到后续指引
                NextGuideGroup(_currentCheckGuide.GroupId);
                return;
            }
            else
            {
                // Until CheckAble passes, this branch runs again every frame, so the candidate
                // waits without being shown.
                if(CheckAble(_currentCheckGuide))
                {
                    ShowGuide(_currentCheckGuide);
                }
            }

            #endregion
        }
    }


    void ShowGuide(UFramework.Guide gui)
    {
        // Marks the step active before handing it to the view, so the next frame starts checking
        // it for completion.
        _isguideing = true;
        Guideview.SetData(gui);
    }


    private void NextGuide()
    {
        // Cleared first so the click that completed this step cannot also complete the next one.
        _clickbtnname.Clear();
        var targetg = Guideview.GetData();
        // Looks up the step after this one inside the same group.
        var nextGuide = Singleton<GdsManager>.Instance.GetGds<GdsGuide>().GetNextGuideByGroupIdAndId(targetg.GroupId, targetg.Id);
        if (nextGuide == null)
        {
            Guideview.SetShow(false);
            // When the group has no more steps, the finished group's id goes to NextGuideGroup;
            // finishing the last step of group 3 reports 3 and loads group 4.
            int groupId = 0;
            if(Guideview.GetData() == null)
            {
                groupId = TestGroupId;
            }
            else
            {
                groupId = Guideview.GetData().GroupId;
            }
            NextGuideGroup(groupId);
        }
        else
        {
            ShowGuide(nextGuide);
        }        
    }

    public void NextGuideGroup(int currentgroupid)
    {
        _clickbtnname.Clear();
        _isguideing = false;


        // Reports the completed or skipped group id to the server before advancing.
        NotifyGuideInfo guideInfo = new NotifyGuideInfo();
        guideInfo.GuideId = currentgroupid;
        NoObjSingleton<PomeloClient>.Instance.Notify(
            CmdWrapper.Types.CmdType.NotifyGuideInfo, guideInfo);

        // The next candidate is always the given id plus one, so a gap in group ids ends the
        // tutorial.
        currentgroupid++;
        Debug.Log("开始引导 id:" + currentgroupid);
        _currentCheckGuide = Singleton<GdsManager>.Instance.GetGds<GdsGuide>().GetGroupFirstByGroupId(currentgroupid);
        // The candidate is not shown here; TimeEvent shows it once its start conditions hold.
        if (_currentCheckGuide == null)
        {
            GuideEnd();
            return;
        }       
    }

    private void GuideEnd()
    {
        Guideview.gameObject.SetActive(false);
        _isstart = false;
        _isguideing = false;
        enabled = false;
    }

    /// <summary>
    /// 检测跳过
    /// </summary>
    /// <param name="gui"></param>
    public bool CheckSkip(UFramework.Guide gui)
    {
        // Skip conditions use OR logic, and an empty SkipFunc or SkipFuncParam means the step is
        // never skipped.
        return CheckStrOr(gui.SkipFunc, gui.SkipFuncParam);
    }

    /// <summary>
    /// 开启限制
    /// </summary>
    /// <returns></returns>
    private bool CheckAble(UFramework.Guide gui)
    {
        // Start conditions use AND logic, and an empty Func or FuncParam means the step is always
        // allowed.
        return CheckStrAnd(gui.Func,gui.FuncParam);
    }

    /// <summary>
    /// Keys and values are parallel ';'-separated lists matched by position. For example, Func
    /// "BuildingLevel;MailCount" with FuncParam "1_5;2" passes only if building type 1 has a
    /// highest level of at least 5 and there are at least 2 mails. ToggleEvent needs the named
    /// toggle to be active, Pve needs the current PVE id to equal the value, and unknown keys are
    /// ignored.
    /// </summary>
    private bool CheckStrAnd(string par,string val)
    {
        if(string.IsNullOrEmpty(par)||string.IsNullOrEmpty(val))
        {
            return true;
        }
        string[] tmpkeys = par.Split(';');
        string[] tmpvals = val.Split(';');

        for (int i = 0; i < tmpkeys.Length; i++)
        {
            switch (tmpkeys[i])
            {
                case "BuildingLevel":
                    // The value is split at '_' into a building type id and a required level.
                    var typeAndLevel = tmpvals[i].Split('_');
                    var buildingLevel = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(int.Parse(typeAndLevel[0]));
                    if (buildingLevel < int.Parse(typeAndLevel[1]))
                    {
                        return false;
                    }
                    break;
                case "ToggleEvent":
                    if(!_togglename.Contains(tmpvals[i]))
                    {
                        return false;
                    }
                    break;
                case "Pve":
                    int pveid;
                    // A value that fails to parse becomes 0, so it then matches only when the
                    // current PVE id is 0.
                    int.TryParse(tmpvals[i], out pveid);
                    if(_currentPveId != pveid)
                    {
                        return false;
                    }
                    break;
                case "MailCount":
                    int count = NoObjSingleton<MailManager>.Instance.GetAllMailNum();
                    int countpar;
                    // An unparsable count becomes 0, which any non-negative mail count satisfies.
                    int.TryParse(tmpvals[i], out countpar);
                    if (count < countpar)
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }
        }

        return true;
    }

    /// <summary>
    /// Mirrors CheckStrAnd with each test inverted and returns true at the first condition met. For
    /// example, "ToggleEvent;Pve" with "shop;3" skips when toggle shop is active or the current PVE
    /// id is 3.
    /// </summary>
    private bool CheckStrOr(string par, string val)
    {
        if (string.IsNullOrEmpty(par) || string.IsNullOrEmpty(val))
        {
            return false;
        }
        string[] tmpkeys = par.Split(';');
        string[] tmpvals = val.Split(';');

        for (int i = 0; i < tmpkeys.Length; i++)
        {
            switch (tmpkeys[i])
            {
                case "BuildingLevel":
                    var typeAndLevel = tmpvals[i].Split('_');
                    var buildingLevel = NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(int.Parse(typeAndLevel[0]));
                    if (buildingLevel >= int.Parse(typeAndLevel[1]))
                    {
                        return true;
                    }
                    break;
                case "ToggleEvent":
                    if (_togglename.Contains(tmpvals[i]))
                    {
                        return true;
                    }
                    break;
                case "Pve":
                    int pveid;
                    int.TryParse(tmpvals[i], out pveid);
                    if (_currentPveId == pveid)
                    {
                        return true;
                    }
                    break;
                case "MailCount":
                    int count = NoObjSingleton<MailManager>.Instance.GetAllMailNum();
                    int countpar;
                    int.TryParse(tmpvals[i], out countpar);
                    if (count >= countpar)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
        }

        return false;
    }

    /// <summary>
    /// 检测中断
    /// </summary>
    /// <returns></returns>
    private bool CheckBreak()
    {
        // Tests the displayed step, or the waiting candidate when nothing is displayed, against
        // its start conditions, so disabling a required toggle interrupts the step.
        var tar = Guideview.GetData();
        return !CheckAble(tar ?? _currentCheckGuide);
    }



    /// <summary>
    /// 检测按钮是否被点击
    /// </summary>
    /// <param name="btnname"></param>
    /// <returns></returns>
    bool CheckClick(string btnname)
    {
        return _clickbtnname.Contains(btnname);
    }

    /// <summary>
    /// 当前指引是否完成
    /// </summary>
    /// <returns></returns>
    private bool CheckComplete()
    {
        var tar = Guideview.GetData();
        if(tar == null)
        {
            return false;
        }

        // Types 0 and 4 complete on the overlay's own Guide_Click, and types 1 and 2 on a click
        // under the step's ClickBtnName. Other types, such as 3, never complete through this
        // check.
        switch (tar.ClickType)
        {
            case 0:
            case 4:
                if(CheckClick("Guide_Click"))
                {
                    return true;
                }
                break;
            case 1:
            case 2:
                if(CheckClick(tar.ClickBtnName))
                {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }


    public void DoEndFunc()
    {
        // Reads the step GuideView still holds, which is why OnCurrentCom calls this before
        // NextGuide replaces it.
        var tar = Guideview.GetData();
        if (tar == null)
        {
            return;
        }
        switch (tar.OverFunc)
        {
            case "ResetCamera":
                if(BuildingFocus.Instance!=null)
                {
                    // Closes every window and reopens Home before resetting the camera; the whole
                    // action is skipped when there is no BuildingFocus instance.
                    CODWindowManager.Instance.CloseAll();
                    CODWindowManager.Instance.Open(UiViewEnum.Home);
                    BuildingFocus.Instance.ResetCamera();
                }
                break;
            case "Attack":
            case "MoveToTarget":
                // Both names are forwarded unchanged to the registered agent, and nothing happens
                // without one.
                if (_agent == null)
                {
                    return;
                }
                _agent.DoFunc(tar.OverFunc);
                break;
            case "OpenSkill":
                // Like the branch above, nothing runs when no agent is registered.
                if (_agent == null)
                {
                    return;
                }
                _agent.OpenSkill();
                break;
            case "BackHome":
                CODWindowManager.Instance.CloseWindow(UiViewEnum.BattleMailList);
                break;
            case "HideMask":
                Guideview.HideMask();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 当前指引的世界坐标
    /// </summary>
    public Vector3 Get3DTarget(string funcparam)
    {
        // Needs an agent set through SetAgent; the agent's skill UI is closed before its target
        // position is read.
        _agent.CloseSkill();
        return _agent.Get3DTarget(funcparam);
    }


    /// <summary>
    /// 当前指引完成
    /// </summary>
    public void OnCurrentCom()
    {
        // End actions read the current step from GuideView, so they must run before NextGuide
        // replaces it.
        DoEndFunc();
        NextGuide();
    }
}
