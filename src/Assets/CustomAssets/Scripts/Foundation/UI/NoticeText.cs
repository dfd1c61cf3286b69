/*
 * Shows one transient notice: each Show replaces the text, activates the root and restarts the
 * hide timer.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class NoticeText : Singleton<NoticeText> {
		[SerializeField] protected Text Text;
		[SerializeField] protected GameObject RootGameObject;
		[SerializeField] protected float ShowInterval = 1f;

		public static void Show(string text) {
			Instance.Text.text = text;
			Instance.RootGameObject.SetActive(true);
			// This cancels the previous hide timer, so with ShowInterval 1, calls at 0s and 0.5s
			// hide the notice at 1.5s.
			Instance.StopAllCoroutines();
			Instance.StartCoroutine(Instance.DelayHideCoroutine());
		}

		/// <summary>
		/// Left empty, so the base OnDestroy is not run.
		/// </summary>
		protected override void OnDestroy() {
		}

		private IEnumerator DelayHideCoroutine() {
			yield return new WaitForSeconds(ShowInterval);
			Instance.RootGameObject.SetActive(false);
		}
	}
}
