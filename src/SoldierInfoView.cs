/*
 * Shows one arms type's stats and lets the player dismiss part of the owned stock. Static stats
 * come from ModelView.CurrentArms and the owned count from ModelView.CurrentProtoData. Each
 * Refresh refills the texts and resets the slider to 0 over the range 0 to owned. The minus and
 * plus buttons step the slider, and a confirm box leads to the dismiss request. Its response
 * updates PlayerData and passes the arms id back to the model view.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class SoldierInfoView : Window<SoldierInfoModelView>
{
    [SerializeField]
    protected Button BackBtn;
    [SerializeField]
    protected Slider Bar;
    [SerializeField]
    protected Button JiaBtn;
    [SerializeField]
    protected Button JianBtn;
    [SerializeField]
    protected Button DesMissBtn;
    [SerializeField]
    protected Text PercentTxt;
    [SerializeField]
    protected Text OwnTxt;
    [SerializeField]
    protected ParamList GroundAttackParam;
    [SerializeField]
    protected ParamList AirAttackParam;
    [SerializeField]
    protected ParamList DefenParam;
    [SerializeField]
    protected ParamList HPParam;
    [SerializeField]
    protected ParamList MoveSpeedParam;
    [SerializeField]
    protected ParamList AttackSpeedParam;
    [SerializeField]
    protected ParamList AttackDistanceParam;
    [SerializeField]
    protected Text HitParamTxt;
    [SerializeField]
    protected Text DodgeParamTxt;
    [SerializeField]
    protected Text CritRateParamTxt;
    [SerializeField]
    protected Text AntiCritRateParamTxt;

    [SerializeField]
    protected Text NameBigTxt;
    [SerializeField]
    protected Text NameTxt;
    [SerializeField]
    protected Text DetailTxt;
    [SerializeField]
    protected Image SoldierImg;

    [SerializeField]
    protected Text CostTxt;
    [SerializeField]
    protected Text LoadTxt;


    /// <summary>
    /// Every data change rebuilds the whole view and drops any count the player had picked.
    /// </summary>
    protected override void Refresh(object dataChangedInfos = null)
    {
        FillData();
    }
    // Use this for initialization
    private void Start()
    {
        BackBtn.onClick.AddListener(OnBackClick);
        JiaBtn.onClick.AddListener(OnJiaClick);
        JianBtn.onClick.AddListener(OnJianClick);
        DesMissBtn.onClick.AddListener(OnDesmisslick);
        // Starts disabled because the slider starts at 0; OnBarValueChange enables it once a count
        // above 0 is chosen.
        DesMissBtn.interactable = false;
        Bar.onValueChanged.AddListener(OnBarValueChange);
    }

    private void OnBarValueChange(float arg0)
    {
        // Shows picked/owned; for example, 3 picked of 120 owned gives an orange 3 followed by
        // /120.
        PercentTxt.text = "<color=#fb7800>" + arg0 + "</color>/" + ModelView.CurrentProtoData.Count;
        DesMissBtn.interactable = arg0>0;
    }

    private void OnBackClick()
    {
        Close(WindowAni.CloseAniNone);
    }

    private void OnJianClick()
    {
        // Unity's Slider clamps its value to the range, so stepping below 0 or past the owned
        // count has no effect.
        Bar.value -= 1;
    }

    private void OnJiaClick()
    {
        Bar.value += 1;
    }

    /// <summary>
    /// Only opens a confirmation; nothing is sent until the player confirms and DismissSure runs.
    /// </summary>
    private void OnDesmisslick()
    {
        MessageBoxManager.Show(new MessageBoxInfo()
        {
            Contents= LangUtil.GetString("UI_Message_Text_Dismiss"),
            ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
            ConfirnAction = DismissSure

        });
    }

    private void DismissSure()
    {
        ReqArmsDimissed request = new ReqArmsDimissed();
        ProtoArmsInfo armsInfo = new ProtoArmsInfo();
        armsInfo.ArmsId = ModelView.CurrentArms.Id;
        // The float slider value is truncated to an int for the count sent.
        armsInfo.Count = (int)Bar.value;
        request.ArmsInfo = armsInfo;
        NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqArmsDimissed, request, DesmissCallBack);
    }

    private void DesmissCallBack(byte[] data)
    {
        ResArmsDimissed rad = ResArmsDimissed.Parser.ParseFrom(data);
        if (rad != null)
        {
            // Applies the server's returned arms info to the player's data before the model view
            // is pointed at that arms id again.
            NoObjSingleton<PlayerData>.Instance.UpdateOneArmsInfo(rad.ArmsInfo,true);
            ModelView.SetarmsId(rad.ArmsInfo.ArmsId);
        }
    }

    private void FillData()
    {
        FillGdsData();
        // The range runs from 0 to the owned count, so with nothing owned the slider is held at 0.
        Bar.maxValue = ModelView.CurrentProtoData.Count;
        Bar.minValue = 0;
        Bar.value = 0;
        // Set directly because assigning 0 fires onValueChanged only when the value actually
        // changes, so the text could otherwise keep stale numbers.
        PercentTxt.text = "<color=#fb7800>" + 0 + "</color>/" + ModelView.CurrentProtoData.Count;
        OwnTxt.text = LangUtil.GetString("UI_Army_Text_Owned") + "<color=#fb7800>" + ModelView.CurrentProtoData.Count.ToString("n0")+"</color>";
    }
    private void FillGdsData()
    {
        // The same localised name fills both the large and the small title.
        NameTxt.text= NameBigTxt.text = LangUtil.GetString(ModelView.CurrentArms.Name);
        DetailTxt.text = LangUtil.GetString(ModelView.CurrentArms.Description);
        CostTxt.text = LangUtil.GetString("UI_Hero_Cost") + ModelView.CurrentArms.Cost;
        LoadTxt.text = LangUtil.GetString("UI_Army_Text_Load") + ModelView.CurrentArms.Bear;
        // Hit, dodge and both crit values print the raw table number followed by a % sign, without
        // any scaling.
        HitParamTxt.text = LangUtil.GetString("UI_Army_Text_Hit") +"<color=#fb7800>"+ ModelView.CurrentArms.Hit+"%</color>";
        DodgeParamTxt.text = LangUtil.GetString("UI_Army_Text_Dodge") +"<color=#fb7800>"+ ModelView.CurrentArms.Dodge + "%</color>";
        CritRateParamTxt.text = LangUtil.GetString("UI_Army_Text_Critical") +"<color=#fb7800>"+ ModelView.CurrentArms.CritRate + "%</color>";
        AntiCritRateParamTxt.text = LangUtil.GetString("UI_Army_Text_AntiCritical") +"<color=#fb7800>"+ ModelView.CurrentArms.AntiCritRate + "%</color>";

        // Each ParamList gets a stat, its paired Max field and a localised label.
        GroundAttackParam.SetValue(ModelView.CurrentArms.GroundAttack, ModelView.CurrentArms.GroundAttackMax, LangUtil.GetString("UI_Army_Text_GroundDamage"));
        AirAttackParam.SetValue(ModelView.CurrentArms.AirAttack, ModelView.CurrentArms.AirAttackMax, LangUtil.GetString("UI_Army_Text_AirDamage"));
        DefenParam.SetValue(ModelView.CurrentArms.Defen, ModelView.CurrentArms.DefenMax, LangUtil.GetString("UI_Army_Text_Defense"));
        HPParam.SetValue(ModelView.CurrentArms.HP, ModelView.CurrentArms.HPMax, LangUtil.GetString("UI_Army_Text_HP"));
        MoveSpeedParam.SetValue(ModelView.CurrentArms.MoveSpeed, ModelView.CurrentArms.MoveSpeedMax, LangUtil.GetString("UI_Army_Text_Speed"));
        AttackSpeedParam.SetValue(ModelView.CurrentArms.AttackSpeed, ModelView.CurrentArms.AttackSpeedMax, LangUtil.GetString("UI_Army_Text_FireRate"));
        AttackDistanceParam.SetValue(ModelView.CurrentArms.AttackDistance, ModelView.CurrentArms.AttackDistanceMax, LangUtil.GetString("UI_Army_Text_Range"));

        // Uses the plain Icon name, whereas SoldierCard appends _Card.
        SoldierImg.sprite = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>("Prefabs/UI/Soldier/" + ModelView.CurrentArms.Icon);
    }
}
