/*
 * Gacha screen with one tab toggle for each LuckyCost pool. Start builds the toggles in the toggle
 * group of the scroll view and turns on the first one. While the view is enabled it listens to the
 * static GachaToggle.OnGaChaToggleOn event. That handler shows the chosen pool's config in Content
 * and asks the server for that pool's panel data, and BackMsg passes the parsed reply to
 * Content.SetLoadData.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.ModelView.Ui;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

public class GaChaView : Window<GaChaModelView>
{
	[SerializeField]
	protected GachaToggle Tog;

	[SerializeField]
	protected ScrollRect TogTrans;

	[SerializeField]
	protected GachaContent Content;

	[SerializeField]
	protected Button BackBtn;

	/// <summary>
	/// Pool configs keyed by pool id, filled in Start. Toggle ids come from these keys, so the
	/// handler's lookup finds a pool for any toggle built here.
	/// </summary>
	private Dictionary<int, LuckyCost> _alldata;

	private readonly List<GachaToggle> _toglisg = new List<GachaToggle>();

	private void Start()
	{
		this.BackBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBackClick));
		this._alldata = Singleton<GdsManager>.Instance.GetGds<GdsLuckyCost>().GetAllItem();
		// Toggles appear in the dictionary's enumeration order.
		foreach (KeyValuePair<int, LuckyCost> ly in this._alldata)
		{
			GachaToggle gachaToggle = UnityEngine.Object.Instantiate<GachaToggle>(this.Tog);
			gachaToggle.transform.SetParent(this.TogTrans.content);
			gachaToggle.transform.localScale = Vector3.one;
			gachaToggle.SetGroup(this.TogTrans.GetComponent<ToggleGroup>());
			gachaToggle.SetId(ly.Key);
			gachaToggle.SetText(LangUtil.GetString(ly.Value.Name));
			this._toglisg.Add(gachaToggle);
		}
		if (this._toglisg.Count > 0)
		{
			// OnEnable runs before Start, so the handler is already subscribed when the first
			// toggle is switched on.
			this._toglisg[0].IsOn(true);
		}
	}

	protected void OnEnable()
	{
		GachaToggle.OnGaChaToggleOn += this.OnGachaToggleOn;
	}

	protected void OnDisable()
	{
		GachaToggle.OnGaChaToggleOn -= this.OnGachaToggleOn;
	}

	private void OnGachaToggleOn(int id)
	{
		// The local config is shown first, before the server data arrives through BackMsg.
		this.Content.SetData(this._alldata[id]);
		ReqOpenRecruitPanel req = new ReqOpenRecruitPanel();
		req.PondId = id;
		// The request carries only the pool id, and the reply bytes are parsed in BackMsg.
		NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqOpenRecruitPanel, req, this.BackMsg);
	}

	private void BackMsg(byte[] data)
	{
		ResOpenRecruitPanel item = ResOpenRecruitPanel.Parser.ParseFrom(data);
		this.Content.SetLoadData(item);
	}

	private void OnBackClick()
	{
		this.Close(WindowAni.CloseAniNone, null);
	}

	protected override void Refresh(object dataChangedInfos = null)
	{
	}
}
