/*
 * Caches the battle mail list from the MailManager singleton and keeps it current while enabled.
 * OnEnable subscribes to MailManager.OnMailChanged, the handler refetches the list and posts a
 * data-change event, and OnDisable unsubscribes.
 */
using System.Collections.Generic;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Mail;

using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.ModelView.Ui.Mail
{
	public class BattleMailListModelView : WindowModelViewBase
	{
		private List<ProtoMailInfo> battleList = new List<ProtoMailInfo>();

		public List<ProtoMailInfo> GetBattleMail()
		{
			// An empty cache is refetched on every call, so a list that stays empty causes a fetch
			// each time.
			if(battleList.Count<=0)
			  battleList = NoObjSingleton<MailManager>.Instance.GetBattleMailList();
			return battleList;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			MailManager.OnMailChanged += MailDataChnage;
		}

		protected void OnDisable()
		{
			MailManager.OnMailChanged -= MailDataChnage;
		}

		protected void MailDataChnage()
		{
			battleList = NoObjSingleton<MailManager>.Instance.GetBattleMailList();
			SafePostDataChangeEvent();
		}
	}
}
