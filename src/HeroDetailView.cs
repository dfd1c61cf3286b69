/*
 * Shows one hero's details: level and rank progress, name, description and stars, combat stats,
 * skills, the assigned troop type and troop size, and a 3D model drawn into a texture.
 * ShowProtoHero fills all of this from config tables and player data. It runs from Refresh and
 * again whenever the previous or next button steps through the player's hero list; any pending
 * troop-size change is saved before the step. The troop slider is limited by leadership and by the
 * units the hero can use. Picking a troop type from the card list sends a deploy request, and the
 * server reply is written back into player data and the model view.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class HeroDetailView : Window<HeroDetailModelView>
{
    [SerializeField] protected Text HeroNameTxt;
    [SerializeField] protected Text HeroDetailTxt;
    [SerializeField] protected StarGroup Stars;

    [SerializeField] protected Toggle InfoTog;
    [SerializeField] protected Toggle PveDataTog;
    [SerializeField] protected Toggle PvpDataTog;
    [SerializeField] protected Button PreBtn;
    [SerializeField] protected Button NextBtn;
    [SerializeField] protected Button BackBtn;
    [SerializeField] protected GameObject InfoBoard;
    [SerializeField] protected GameObject PveBoard;
    [SerializeField] protected GameObject PvpBoard;

    [SerializeField] protected PercentBar ExpBar;
    [SerializeField] protected PercentBar RankBar;

    [Space(50)]
    [SerializeField]
    protected Text HealthTxt;
    [SerializeField] protected Text AttackTxt;
    [SerializeField] protected Text DefensiveTxt;
    [SerializeField] protected Text ShieldTxt;
    [SerializeField] protected Text ShieldRecoverTxt;
    [SerializeField] protected Text MoveSpeedTxt;
    [SerializeField] protected Transform SkillBox;
    [SerializeField] protected SkillRect Skill;
    
    [Space(50)]
    [SerializeField]
    protected Text AllLeaderNum;
    [SerializeField] protected Text SoldierNameTxt;
    [SerializeField] protected Text SoldierUseLeaderNumTxt;
    [SerializeField] protected Text CurrentHasSoldierNum;
    [SerializeField] protected Text CurrentSoldierNum;
    [SerializeField] protected Image SoldierImg;
    [SerializeField] protected Button SoldierBtn;
    [SerializeField] protected Slider SoldierBar;
    [SerializeField] protected Button AiSoldierBtn;
    [SerializeField] protected Button GoSoldierBtn;

    [Space(50)] 
    [SerializeField] protected Transform HeroModelSlot;
    [SerializeField] protected RawImage HeroDisplayImg;
    [SerializeField] protected Camera HeroModelCamera;

    /// <summary>
    /// Created in InitHeroDisplayCamera and freed in ReleaseHeroDisplayRenderTexture. It is null
    /// whenever no texture is held.
    /// </summary>
    private RenderTexture HeroDisplayRenderTexture;

    [Space(50)]
    [SerializeField] protected ScrollRect SoldierScroll;
    /// <summary>
    /// Template that ShowSoldierList copies once for each matching troop type; the template itself
    /// is never destroyed.
    /// </summary>
    [SerializeField] protected SelectSoldierCard SoldierCard;
    /// <summary>
    /// Leadership of the hero's current rank. Dividing it by the unit cost gives the largest troop
    /// size.
    /// </summary>
    private int Troops;

    /// <summary>
    /// Cards currently in the scroll list. HideSoldierList empties it, so cards never pile up
    /// across openings.
    /// </summary>
    private readonly List<SelectSoldierCard> _selectsoldierlist = new List<SelectSoldierCard>();

    /// <summary>
    /// Position of the shown hero in PlayerData.HeroData, used by the previous and next buttons. It
    /// equals the list count if the hero's KeyId is not in the list.
    /// </summary>
    private int _index;
    /// <summary>
    /// Slider maximum, which is Troops divided by unit cost using integer division: leadership 1000
    /// and cost 30 give 33.
    /// </summary>
    private int _maxnum;
    /// <summary>
    /// Units already assigned to the hero plus units of that type still owned. OnBarValueChange
    /// uses it to clamp the slider.
    /// </summary>
    private int _maxUseableNum;
    /// <summary>
    /// Set by any slider change and cleared by Refresh and SaveSoldier. SaveSoldier only writes
    /// when it is set.
    /// </summary>
    private bool _ischangeneedsave;

    protected override void Refresh(object dataChangedInfos = null)
    {
        // Cleared first because the data being shown comes fresh from the model view.
        _ischangeneedsave = false;
        ShowProtoHero();
    }

    protected void OnEnable()
    {
        // The event is static and shared by every card. It is subscribed only while this window is
        // enabled, so hidden windows get no selections.
        SelectSoldierCard.SelectSoldierAct += SelectSoldierAct;
    }

    protected void OnDisable()
    {
        SelectSoldierCard.SelectSoldierAct -= SelectSoldierAct;
        // The display texture is freed whenever the window goes inactive. The next ShowProtoHero
        // creates a new one.
        ReleaseHeroDisplayRenderTexture();
    }

    private void ShowProtoHero()
    {
        // Drops any open card list, since its cards belong to the hero shown before.
        HideSoldierList();
        // The exp bar's maximum comes from the row of the next level, Level + 1, so it shows
        // progress toward that level.
        var herolevel = Singleton<GdsManager>.Instance.GetGds<GdsHeroLevelData>().GetItemById(ModelView.CurrentHeroData.Level + 1);
        ExpBar.SetMax(herolevel.HeroExp);
        ExpBar.SetValue(ModelView.CurrentHeroData.Exp);
        ExpBar.SetLevel(ModelView.CurrentHeroData.Level);

        Rank rankinfo = Singleton<GdsManager>.Instance.GetGds<GdsRank>().GetItemById(ModelView.CurrentHeroData.Rank);
        Troops = rankinfo.Troops;
        AllLeaderNum.text = LangUtil.GetString("UI_Hero_CostHero") + "<color=#ff7800>" + Troops.ToString("n0") + "</color>";

        // The rank bar reads the next rank's Exploits as its maximum and always starts at zero.
        rankinfo = Singleton<GdsManager>.Instance.GetGds<GdsRank>().GetItemById(ModelView.CurrentHeroData.Rank + 1);
        RankBar.SetMax(rankinfo.Exploits);
        RankBar.SetValue(0);
        RankBar.SetLevel(ModelView.CurrentHeroData.Rank);

        var heroRow = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(ModelView.CurrentHeroData.TypeId);

        HeroNameTxt.text = LangUtil.GetString(heroRow.Name);
        HeroDetailTxt.text = LangUtil.GetString(heroRow.Descript);
        Stars.SetMax(heroRow.StarMax);
        Stars.SetStar(heroRow.StarMin);

        HeroData heroinfo = Singleton<GdsManager>.Instance.GetGds<GdsHeroData>().GetItemById(ModelView.CurrentHeroData.Id);
        HealthTxt.text = heroinfo.Health.ToString();
        AttackTxt.text = heroinfo.Attack.ToString();
        DefensiveTxt.text = heroinfo.Defense.ToString();        
        ShieldTxt.text = heroinfo.Shield.ToString();
        ShieldRecoverTxt.text = heroinfo.ShieldRecover.ToString();
        MoveSpeedTxt.text = heroinfo.Speed.ToString();

        // Clears the skills of the hero shown before. Destroy takes effect at the end of the
        // frame, so the loop over children is not disturbed.
        foreach (Transform trans in SkillBox.transform)
        {
            UnityEngine.Object.Destroy(trans.gameObject);
        }

        foreach (int skillid in heroinfo.HeroSkill)
        {
            var obj = UnityEngine.Object.Instantiate(Skill);
            obj.transform.SetParent(SkillBox);
            // SetParent keeps the world transform by default, which can change the scale;
            // resetting it makes each icon the template's size.
            obj.transform.localScale = Vector3.one;
            obj.SetSkillData(skillid);
        }




        var armdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(ModelView.CurrentHeroData.ArmsId);
        SoldierNameTxt.text = LangUtil.GetString(armdata.Name);
        SoldierUseLeaderNumTxt.text = LangUtil.GetString("UI_Hero_Cost")+"<color=#ff7800>"+armdata.Cost+"</color>";
        SoldierImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + armdata.Icon);
        var info = NoObjSingleton<PlayerData>.Instance.GetArmsDataById(armdata.Id);
        int hasnum = info == null ? 0 : info.Count;
        CurrentHasSoldierNum.text = LangUtil.GetString("UI_Hero_Trained") + "<color=#ff7800>" + hasnum + "</color>";
        // A hero can use its own assigned units plus the owned ones: 12 owned and 8 assigned give
        // 20.
        _maxUseableNum = hasnum + ModelView.CurrentHeroData.ArmsNum;
        _maxnum = Troops/armdata.Cost;
        CurrentSoldierNum.text = LangUtil.GetString("UI_Hero_TroopSize") + "<color=#ff7800>" + ModelView.CurrentHeroData.ArmsNum + "</color>/" + _maxnum;
        // When the slider is at the top it stands for full leadership, even if fewer units can be
        // used. OnBarValueChange then snaps the value back down to the usable count.
        SoldierBar.maxValue = _maxnum;
        SoldierBar.value = ModelView.CurrentHeroData.ArmsNum;

        // 显示模型
        UpdateHeroModel(heroRow.ModelName);
        // Runs on every hero shown, so a new render texture is made each time and the old one is
        // released first.
        InitHeroDisplayCamera();

        _index = 0;
        // A linear search by KeyId finds where the shown hero sits in the player's list. The
        // previous and next buttons step from there.
        foreach (ProtoHero hero in NoObjSingleton<PlayerData>.Instance.HeroData)
        {
            if (hero.KeyId == ModelView.CurrentHeroData.KeyId)
            {
                break;
            }
            _index++;
        }
    }

    private void UpdateHeroModel(string modelName)
    {
        // The load finishes later in a callback. Any model already in the slot is removed only
        // when the new one arrives.
        Coroutine loadingCoroutine = Assets.CustomAssets.Scripts.Foundation.Res.Assets.LoadAsync<GameObject>(FileUtil.GetFileFullPath(modelName), t =>
        {
            foreach (Transform trans in HeroModelSlot.transform)
            {
                GameObject.Destroy(trans.gameObject);
            }

            if (t != null)
            {
                GameObject model = t.AddChildGameObjectAsLastSibling(HeroModelSlot);
                // Moves the whole model hierarchy onto the layer named UI.
                model.transform.ChangeLayersRecursively("UI");
            }

        }, true);
    }

    private void InitHeroDisplayCamera()
    {
        ReleaseHeroDisplayRenderTexture();
        var screensize = Singleton<PVESceneCanvas>.Instance.ScreenSize();
        // The texture matches the canvas screen size and has a 24-bit depth buffer so the 3D model
        // draws with correct depth.
        HeroDisplayRenderTexture = new RenderTexture((int)screensize.x, (int)screensize.y, 24);
        HeroModelCamera.targetTexture = HeroDisplayRenderTexture;
        HeroDisplayImg.texture = HeroDisplayRenderTexture;
        // Sizes the RawImage to the texture's pixel size, so the model view fills the screen size.
        HeroDisplayImg.SetNativeSize();
        HeroModelCamera.enabled = true;
    }

    private void ReleaseHeroDisplayRenderTexture()
    {
        if (HeroDisplayRenderTexture != null)
        {
            // Release frees the texture's GPU memory. Setting the field to null stops a second
            // release on the next call.
            HeroDisplayRenderTexture.Release();
            HeroDisplayRenderTexture = null;
        }
    }

    void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        PreBtn.onClick.AddListener(OnPreClick);
        NextBtn.onClick.AddListener(OnNextClick);
        AiSoldierBtn.onClick.AddListener(OnAiClick);
        GoSoldierBtn.onClick.AddListener(OnGoSoldierClick);
        SoldierBtn.onClick.AddListener(ShowSoldierList);

        InfoTog.onValueChanged.AddListener(OnInfoChange);
        PveDataTog.onValueChanged.AddListener(OnPveChange);
        PvpDataTog.onValueChanged.AddListener(OnPvpChange);

        // With no heroes there is nothing to step to, so both step buttons are hidden.
        if (NoObjSingleton<PlayerData>.Instance.HeroData.Count == 0)
        {
            PreBtn.gameObject.SetActive(false);
            NextBtn.gameObject.SetActive(false);
        }
        else
        {
            PreBtn.gameObject.SetActive(true);
            NextBtn.gameObject.SetActive(true);
        };
        SoldierBar.onValueChanged.AddListener(OnBarValueChange);
    }

    private void OnBarValueChange(float arg0)
    {
        _ischangeneedsave = true;
        CurrentSoldierNum.text = LangUtil.GetString("UI_Hero_TroopSize") + "<color=#ff7800>"+arg0+ "</color>/" + _maxnum;
        // Clamps the slider to the usable units. Setting the value calls this handler again with
        // the clamped number, which rewrites the label. With a usable count of 20, dragging to 25
        // first writes 25 and then settles at 20.
        if (arg0 > _maxUseableNum)
        {
            SoldierBar.value = _maxUseableNum;
        }
    }

    void OnAiClick()
    {

    }

    /// <summary>
    /// 兵营按钮点击
    /// </summary>
    void OnGoSoldierClick()
    {
        var armdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(ModelView.CurrentHeroData.ArmsId);
        // If the hero's troop type has no config row, the production view is not opened.
        if (armdata == null)
        {
            return;
        }

        SoldierOpenData data = new SoldierOpenData();
        data.CurrentArmsType = (ArmsType)armdata.Type;
        // Each troop type reads a different type id and takes the player's highest-level item of
        // that id. Its QueueNumber becomes CanBuildNum. Other types leave CanBuildNum at its
        // default.
        switch (data.CurrentArmsType)
        {
            case ArmsType.Soldier:
                 data.CanBuildNum = NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(301, NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(301)).QueueNumber;
                break;
            case ArmsType.Tank:
                 data.CanBuildNum = NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(302, NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(302)).QueueNumber;
                break;
            case ArmsType.Machine:
                 data.CanBuildNum = NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(303, NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(303)).QueueNumber;
                break;
            case ArmsType.Plane:
                data.CanBuildNum = NoObjSingleton<PlayerData>.Instance.GetItemByTypeIdAndLevel(304, NoObjSingleton<PlayerData>.Instance.GetMaxLevelFromTypeId(304)).QueueNumber;
                   break;

        }
        CODWindowManager.Instance.Open(UiViewEnum.SoldierProductionView, data, WindowLayer.Screen, WindowAni.DefaultOpen);
    }

    /// <summary>
    /// 兵种按钮点击
    /// </summary>
    void ShowSoldierList()
    {
        // The button works as a toggle. A second press while the list is open just closes it.
        if (SoldierScroll.gameObject.active)
        {
            HideSoldierList();
            return;
        }

        SoldierScroll.gameObject.SetActive(true);

        var herdata = Singleton<GdsManager>.Instance.GetGds<GdsHeroList>().GetItemById(ModelView.CurrentHeroData.TypeId);
        if (NoObjSingleton<PlayerData>.Instance.ArmsData != null)
        {
            foreach (ProtoArmsInfo armsinfo in NoObjSingleton<PlayerData>.Instance.ArmsData)
            {
                var armdata = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(armsinfo.ArmsId);
                // Only owned units whose type matches the hero's troop type get a card. The card
                // for the type already assigned starts out selected.
                if (armdata.Type == herdata.ArmsType)
                {
                    SelectSoldierCard obj = SoldierCard.AddChildAsLastSibling<SelectSoldierCard>(SoldierScroll.content);
                    obj.SetArmsData(armsinfo);
                    obj.SetSelect(ModelView.CurrentHeroData.ArmsId == armdata.Id);
                    _selectsoldierlist.Add(obj);
                }
            }
        }

        // Each card takes 246 units of height, and the content is never shorter than 861.5. Three
        // cards give 738, which is raised to 861.5; four cards give 984.
        var height = _selectsoldierlist.Count * 246;
        if (height >= 861.5f)
        {
            SoldierScroll.content.sizeDelta = new Vector2(0,height);
        }
        else
        {
            SoldierScroll.content.sizeDelta = new Vector2(0,861.5f);
        }
    }

    /// <summary>
    /// 隐藏士兵列表
    /// </summary>
    void HideSoldierList()
    {
        foreach (SelectSoldierCard obj in _selectsoldierlist)
        {
            UnityEngine.Object.Destroy(obj.gameObject);
        }
        _selectsoldierlist.Clear();
        SoldierScroll.gameObject.SetActive(false);
    }

    /// <summary>
    /// 选择兵种的回调
    /// </summary>
    /// <param name="info"></param>
    void SelectSoldierAct(ProtoArmsInfo info)
    {
        // The list is closed before the request is sent, whatever the server later replies.
        HideSoldierList();
        ReqArmsDeploy req = new ReqArmsDeploy();
        req.HeroId = ModelView.CurrentHeroData.Id;
        req.ArmyId = info.ArmsId;

        var data = Singleton<GdsManager>.Instance.GetGds<GdsArmsData>().GetItemById(info.ArmsId);
        var rankdata = Singleton<GdsManager>.Instance.GetGds<GdsRank>().GetItemById(ModelView.CurrentHeroData.Rank);
        // A new troop type gets the largest size leadership allows, capped by the usable count;
        // that cap is worked out for the chosen troop type.
        int num = rankdata.Troops/data.Cost;
        // Units the hero already holds count only when the same type is picked again. With 12
        // owned, 8 held and the same type, the usable count is 20.
        int useable = info.Count + (info.ArmsId == ModelView.CurrentHeroData.ArmsId ? ModelView.CurrentHeroData.ArmsNum : 0);
        // The request takes the smaller of the two numbers. With leadership 1000 and cost 30 the
        // size is 33, but a usable count of 20 limits it to 20.
        if (num > useable)
        {
            req.Num = useable;
        }
        else
        {
            req.Num = num;
        }
        NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqArmsDeploy, req, SoldierCallBack);
    }

    /// <summary>
    /// 部署兵种的回调
    /// </summary>
    /// <param name="data"></param>
    void SoldierCallBack(byte[] data)
    {
        ResArmsDeploy res = ResArmsDeploy.Parser.ParseFrom(data);
        // Player data is updated before the model view, so anything that reads PlayerData after
        // SetData sees the new troop counts.
        NoObjSingleton<PlayerData>.Instance.UpdateArmsInfoList(res.ArmsInfo);
        NoObjSingleton<PlayerData>.Instance.UpdateHeroData(res.Heros);
        ModelView.SetData(res.Heros);
    }

    /// <summary>
    /// Toggle1事件
    /// </summary>
    /// <param name="value"></param>
    void OnInfoChange(bool value)
    {
        InfoBoard.SetActive(value);
    }

    /// <summary>
    /// Toggle2事件
    /// </summary>
    /// <param name="value"></param>
    void OnPveChange(bool value)
    {
        PveBoard.SetActive(value);
    }

    /// <summary>
    /// Toggle3事件
    /// </summary>
    /// <param name="value"></param>
    void OnPvpChange(bool value)
    {
        PvpBoard.SetActive(value);
    }

    /// <summary>
    /// 返回按钮事件
    /// </summary>
    void OnBackClick()
    {
        // A pending troop size is written before the window closes, otherwise it would be lost.
        SaveSoldier();
        Close(WindowAni.CloseAniNone);
    }

    void SaveSoldier()
    {
        if (_ischangeneedsave)
        {
            // The flag is cleared before the save call, so a second back or step press does not
            // save the same value twice.
            _ischangeneedsave = false;
            // The slider value is cast to int, which drops any fraction.
            NoObjSingleton<PlayerData>.Instance.SaveHeroSoldier(ModelView.CurrentHeroData.Id, ModelView.CurrentHeroData.ArmsId, (int)SoldierBar.value);
        }
    }

    /// <summary>
    /// 上一个按钮点击事件
    /// </summary>
    void OnPreClick()
    {
        // The save must come first: ShowProtoHero then replaces the slider value with the next
        // hero's troop size.
        SaveSoldier();
        _index--;
        // Stepping back from the first hero wraps to the last.
        if (_index < 0)
        {
            _index = NoObjSingleton<PlayerData>.Instance.HeroData.Count - 1;
        }
        ModelView.CurrentHeroData = NoObjSingleton<PlayerData>.Instance.HeroData[_index];
        ShowProtoHero();
    }

    /// <summary>
    /// 下一个按钮点击事件
    /// </summary>
    void OnNextClick()
    {
        SaveSoldier();
        _index++;
        // Stepping past the last hero wraps to the first.
        if (_index >= NoObjSingleton<PlayerData>.Instance.HeroData.Count)
        {
            _index = 0;
        }
        ModelView.CurrentHeroData = NoObjSingleton<PlayerData>.Instance.HeroData[_index];
        ShowProtoHero();
    }
}
