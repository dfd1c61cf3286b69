/*
 * Stacks info messages as new Text children of the singleton's transform. Each message gets its
 * own timer and is destroyed RemoveInterval seconds after it was pushed, independently of the
 * others.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class NotificationContainer : Singleton<NotificationContainer> {
		[SerializeField] protected Text InfoTextPrefab;
		[SerializeField] protected float RemoveInterval;

		public static void PushInfo(string info) {
			var text = Utility.AddChildAsLastSibling(Instance.InfoTextPrefab, Instance.transform);
			text.text = info;
			Instance.StartCoroutine(Instance.RemoveInfoCoroutine(text));
		}

		/// <summary>
		/// Virtual, so a subclass can replace the removal step.
		/// </summary>
		protected virtual IEnumerator RemoveInfoCoroutine(Component text) {
			yield return new WaitForSeconds(RemoveInterval);
			Destroy(text.gameObject);
		}

		protected override void OnDestroy() {
		}
	}
}
