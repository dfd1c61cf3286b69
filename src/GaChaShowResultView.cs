/*
 * Window that lists gacha results as item cards in a scroll view. Refresh rebuilds the list from
 * the model view. ShowType 1 lists plain item ids with a quantity of 1 each. Any other ShowType
 * lists lottery results and enables a draw-again button that shows its cost. Drawing again resends
 * the stored request when the player has enough currency. The response replaces LotterList and
 * rebuilds the cards the same way.
 */
using System;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.Tip;
using Assets.CustomAssets.Scripts.ModelView.Ui.GaCha;
using Assets.CustomAssets.Scripts.View.Audio;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using UnityEngine.UI;

public class GaChaShowResultView : Window<GaChaShowResultModelView>
{
	[SerializeField]
	protected Button BackBtn;

	[SerializeField]
	protected ScrollRect Scroll;

	[SerializeField]
	protected GaChaItemCard Item;

	[SerializeField]
	protected Button AgainBtn;

	[SerializeField]
	protected Text AgainText;

	[SerializeField]
	protected Text AgainDiamond;

	[SerializeField]
	protected Text TitleText;

	/// <summary>
	/// Tracks every instantiated card so that ClearCard can destroy them before each rebuild.
	/// </summary>
	private readonly List<GaChaItemCard> CardList = new List<GaChaItemCard>();

	protected override void Refresh(object dataChangedInfos = null)
	{
		this.ShowList();
	}

	private void Start()
	{
		this.BackBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnBackClick));
		this.AgainBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnAgainClick));
	}

	private void OnBackClick()
	{
		this.Close(WindowAni.CloseAniNone, null);
	}

	private void OnAgainClick()
	{
		// Without a stored request (Rhl), the again button does nothing.
		if (ModelView.ResultData.Rhl != null)
		{
			int diamonds = 0;
			diamonds = NoObjSingleton<PlayerData>.Instance.RechargeCurrency;
			// Having exactly the required amount is enough to draw again.
			if (diamonds >= ModelView.ResultData.AgainDiamond)
			{
				NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqItemLottery, ModelView.ResultData.Rhl, this.MsgBack);
			}
			else
			{
				// When currency is short, a message box is shown whose confirm action does
				// nothing.
				MessageBoxManager.Show(new MessageBoxInfo
				{
					Contents = LangUtil.GetString("UI_Warning_Text_ShortofHC"),
					ConfirmText = LangUtil.GetString("UI_Common_Confirm"),
					ConfirnAction = this.Empty
				});
			}
		}
	}

	private void Empty()
	{
	}

	private void MsgBack(byte[] data)
	{
		ResItemLottery item = ResItemLottery.Parser.ParseFrom(data);
		// Overwrites the stored results, so a later Refresh shows this draw and not the first one.
		ModelView.ResultData.LotterList = item.LotteryItemInfo;
		this.ClearCard();
		int mark = 0;
		foreach (ResItemLottery.Types.LotteryItemInfo lotteryItem in ModelView.ResultData.LotterList)
		{
			GaChaItemCard card = UnityEngine.Object.Instantiate<GaChaItemCard>(this.Item);
			// Cards are parented after creation, and their scale is reset because SetParent keeps
			// world scale.
			card.transform.SetParent(this.Scroll.content);
			card.transform.localScale = Vector3.one;
			card.SetData(lotteryItem.ItemId, lotteryItem.Mark);
			card.SetNum(lotteryItem.ItemNum);
			this.CardList.Add(card);
		}
		// Height assumes 5 cards per 412-unit row, with at least 2 rows. For example, 12 items
		// give 3 rows, 1236 units; a partial row counts as a full row.
		mark = (ModelView.ResultData.LotterList.Count + 4) / 5;
		mark = ((mark >= 2) ? mark : 2);
		this.Scroll.content.sizeDelta = new Vector2(0f, (float)(412 * mark));
	}

	private void ShowList()
	{
		this.ClearCard();
		int mark = 0;
		// ShowType 1 means a preview list with no again button. Every other value means an actual
		// draw result.
		if (ModelView.ResultData.ShowType == 1)
		{
			this.TitleText.text = LangUtil.GetString("UI_Lucky_Titel_List");
			foreach (int i in ModelView.ResultData.IdList)
			{
				GaChaItemCard card = UnityEngine.Object.Instantiate<GaChaItemCard>(this.Item);
				card.transform.SetParent(this.Scroll.content);
				card.transform.localScale = Vector3.one;
				card.SetData(i);
				card.SetNum(1);
				this.CardList.Add(card);
			}
			mark = (ModelView.ResultData.IdList.Count + 4) / 5;
			this.AgainBtn.gameObject.SetActive(false);
		}
		else
		{
			this.TitleText.text = LangUtil.GetString("UI_Lucky_Titel_Drawresult");
			foreach (ResItemLottery.Types.LotteryItemInfo lotteryItem in ModelView.ResultData.LotterList)
			{
				GaChaItemCard card = UnityEngine.Object.Instantiate<GaChaItemCard>(this.Item);
				card.transform.SetParent(this.Scroll.content);
				card.transform.localScale = Vector3.one;
				card.SetData(lotteryItem.ItemId, lotteryItem.Mark);
				card.SetNum(lotteryItem.ItemNum);
				this.CardList.Add(card);
			}
			mark = (ModelView.ResultData.LotterList.Count + 4) / 5;
			this.AgainBtn.gameObject.SetActive(true);
			this.AgainText.text = ModelView.ResultData.AgainText;
			// Formats with group separators and no decimals, so 1500 becomes "1,500" in an English
			// culture.
			this.AgainDiamond.text = ModelView.ResultData.AgainDiamond.ToString("n0");
		}
		// At least two rows of height are kept even for zero to five cards.
		mark = ((mark >= 2) ? mark : 2);
		this.Scroll.content.sizeDelta = new Vector2(0f, (float)(412 * mark));
	}

	private void ClearCard()
	{
		foreach (GaChaItemCard gaChaItemCard in this.CardList)
		{
			UnityEngine.Object.Destroy(gaChaItemCard.gameObject);
		}
		// The list is emptied at once, while the card objects are destroyed at the end of the
		// frame.
		this.CardList.Clear();
	}
}
