/*
 * Loading-screen model view that adds only two static callbacks: one takes a hint string and one
 * takes a percent-visibility flag.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Player;
using System;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	/// <summary>
	/// 读条model
	/// </summary>
    public class LoadingModelView : WindowModelViewBase
    {
		public static Action<string> OnHintChange;

		public static Action<bool> OnPercentVisibleChange;
    }
}
