/*
 * Runs one lottery pool panel. SetData stores the pool's prices and resets the panel, and
 * SetLoadData stores the server's panel response and starts a free-draw countdown that refreshes
 * once per second. The single and ten-draw buttons check the player's currency against the
 * matching price, then send a lottery request. MsgBack opens the result window with a ready-made
 * request for drawing again. SetData must be called before any draw button is pressed, and the
 * info button does nothing until SetLoadData has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Albetro.Cod.Protocol;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;
using UFramework;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.UiModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.ModelView.Ui.GaCha;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.Foundation.UI;

public class GachaContent : MonoBehaviour
{
	[SerializeField]
	protected Button InfoBtn;
	[SerializeField]
	protected Button SingleBtn;
	[SerializeField]
	protected Button TenBtn;
	[SerializeField]
	protected Text TimeTxt;
	[SerializeField]
	protected Text OneTimesTxt;
	[SerializeField]
	protected Text TenTimesTxt;

	/// <summary>
	/// Seconds left until the next free draw, recomputed on each countdown tick.
	/// </summary>
	private int _waitTime;

	private LuckyCost _currentData;
	//开启招募面板相应
	private ResOpenRecruitPanel _rrp;

	void Start()
	{
		InfoBtn.onClick.AddListener(OnInfoClick);
		SingleBtn.onClick.AddListener (OnSingleClick);
		TenBtn.onClick.AddListener (OnTenClick);
		TimeTxt.text=string.Empty;
	}

	protected void OnDisable()
	{
		// Stops the countdown when the panel is hidden; it only restarts on the next SetLoadData
		// call.
		CancelInvoke("UpdateTimeTxt");
	}
	#region 添加Button事件以及方法
	private void OnInfoClick(){
		if (_rrp == null) {
			return;
		}
		GaChaShowResultData gdd = new GaChaShowResultData ();
		// Show type 1 opens the result window as a list of the pool's item ids rather than as draw
		// results.
		gdd.ShowType = 1;
		gdd.IdList = _rrp.ItemId;
        CODWindowManager.Instance.Open(UiViewEnum.GaChaShowResultView, gdd, WindowLayer.Popup, WindowAni.DefaultOpen);
	}

	private void OnSingleClick(){
		int my=0;
		// Only cost type 14 reads a balance; for any other type the balance stays 0, so the draw
		// proceeds only if the price is 0 or less.
		switch (_currentData.CostType) {
		case 14:
			my = NoObjSingleton<PlayerData>.Instance.RechargeCurrency;
			break;
		}
		// For example, with a balance of 300 and a single price of 280, the request is sent; with
		// a balance of 250, the shortage message box appears instead.
		if (my >= _currentData.CostValue) {
			SingleClickSure ();
		} else {
			MessageBoxManager.Show (new MessageBoxInfo () {
				Contents = LangUtil.GetString("UI_Warning_Text_ShortofHC"),
				ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
				ConfirnAction = Empty
			});
		}
	}

	/// <summary>
	/// 单次抽卡确定方法
	/// </summary>
	private void SingleClickSure(){
		ReqItemLottery rhl = new ReqItemLottery ();
		rhl.LotteryPoolId = _currentData.Id;
		// The single draw sends Times = 1; the ten-draw request below sends Times = 2.
		rhl.Times = 1;
		NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqItemLottery, rhl, MsgBack);
	}

	private void OnTenClick(){
		int my=0;
		switch (_currentData.CostType) {
		case 14:
			my = NoObjSingleton<PlayerData>.Instance.RechargeCurrency;
			break;
		}
		// Same balance check as the single draw, but against the ten-draw price.
		if (my >= _currentData.CostValue10) {
			TenClickSure ();
		} else {
			MessageBoxManager.Show (new MessageBoxInfo () {
				Contents = LangUtil.GetString("UI_Warning_Text_ShortofHC"),
				ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
				ConfirnAction = Empty
			});
		}
	}

	private void Empty(){

	}

	/// <summary>
	/// 10次抽卡确定方法
	/// </summary>
	private void TenClickSure(){
		ReqItemLottery rhl = new ReqItemLottery ();
		rhl.LotteryPoolId = _currentData.Id;
		// This value must match the repeat request MsgBack builds for multi-item results.
		rhl.Times = 2;
		NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqItemLottery, rhl, MsgBack);
	}
	/// <summary>
	/// 返回信息
	/// </summary>
	/// <param name="data">Data.</param>
	private void MsgBack(byte[] data){
		ResItemLottery result =ResItemLottery.Parser.ParseFrom (data);
		GaChaShowResultData gdd = new GaChaShowResultData ();
		// The number of returned items decides the result layout. Exactly one item gives show type
		// 2 with the single price and a single-draw repeat request; any other count gives show
		// type 3 with the ten-draw price and request.
		if (result.LotteryItemInfo.Count == 1) {
			gdd.ShowType = 2;
			gdd.AgainDiamond =_currentData.CostValue;
			gdd.AgainText=LangUtil.GetString("UI_Lucky_Button_1drawagain");
			ReqItemLottery rhl = new ReqItemLottery ();
			rhl.LotteryPoolId = _currentData.Id;
			rhl.Times = 1;
			gdd.Rhl=rhl;
		} else {
			gdd.ShowType = 3;
			gdd.AgainDiamond =_currentData.CostValue10;
			gdd.AgainText=LangUtil.GetString("UI_Lucky_Button_10drawagain");
			ReqItemLottery rhl = new ReqItemLottery ();
			rhl.LotteryPoolId = _currentData.Id;
			rhl.Times = 2;
			gdd.Rhl=rhl;
		}
		gdd.LotterList = result.LotteryItemInfo;
        CODWindowManager.Instance.Open(UiViewEnum.GaChaShowResultView, gdd, WindowLayer.Popup, WindowAni.DefaultOpen);
	}
	#endregion
	/// <summary>
	/// 刷新时间显示方法
	/// </summary>
	private void UpdateTimeTxt(){
		// Server time arrives in milliseconds and is truncated to whole seconds. For example, with
		// the server at 5000 s and NextFreeTime at 5090 s, 90 seconds are formatted into the
		// label.
		double difftime = Utility.GetServerTime() / 1000d;
		int serverTotalSeconds = (int)difftime;
		if (_rrp.NextFreeTime > serverTotalSeconds) {
			_waitTime = _rrp.NextFreeTime - serverTotalSeconds;
			TimeTxt.text = LangUtil.GetString("UI_Lucky_Text_Freetime", new string[]{ "<color=#fb7800>" + Utility.FormatTimeFromSeconds (_waitTime) + "</color>" });
		} else {
			TimeTxt.text = LangUtil.GetString("UI_Lucky_Button_Free");
			// Once the free time is reached, the label switches to the free text and the repeating
			// call stops itself.
			CancelInvoke ("UpdateTimeTxt");
		}
	}
	/// <summary>
	/// 设置数据方法
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetData(LuckyCost value){		
		_currentData=value;
		_rrp = null;
		// Cancels a countdown left from the previous pool, so switching pools never shows another
		// pool's timer.
		CancelInvoke ("UpdateTimeTxt");
		// "n0" formats with group separators and no decimals, so 12000 shows as "12,000" in an
		// English culture.
		OneTimesTxt.text = _currentData.CostValue.ToString ("n0");
		TenTimesTxt.text = _currentData.CostValue10.ToString ("n0");
	}
	/// <summary>
	/// 加载数据方法
	/// </summary>
	/// <param name="rrp">Rrp.</param>
	public void SetLoadData(ResOpenRecruitPanel rrp){
		_rrp = rrp;
		if (_rrp.IsHasFreeTime == 1) {
			// Runs at once and then every second; InvokeRepeating and CancelInvoke find the method
			// by its name string, so renaming UpdateTimeTxt would stop the countdown without a
			// compile error.
			InvokeRepeating ("UpdateTimeTxt", 0f, 1);
		} else {
			TimeTxt.text = string.Empty;
		}
	}
}
