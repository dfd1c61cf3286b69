/*
 * Keeps UI objects under SceneUITrans pinned to world targets. AddFollowUI loads the prefab named
 * by a FollowParam, places it at the target's canvas position and records it. Every LateUpdate
 * then repositions each recorded UI from its target's position plus Offset through FollowCamera. A
 * UI whose target is gone or inactive stops being tracked but is not destroyed, while
 * RemoveFollowUI both untracks and destroys it.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Foundation.Res;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI {
	public class SceneUIManager : MonoBehaviour {
		[SerializeField] protected Transform SceneUITrans;
		private Dictionary<GameObject, FollowParam> FollowMap;
		private List<GameObject> keyList = new List<GameObject>();

		/// <summary>
		/// This is set by whichever instance ran Awake last, and the public methods route through
		/// it.
		/// </summary>
		public static SceneUIManager Instance { get; private set; }

		public void Awake() {
			Instance = this;
			FollowMap = new Dictionary<GameObject, FollowParam>();
		}

		public GameObject AddFollowUI(FollowParam param) {
			return Instance.AddUI(param);
		}

		public void RemoveFollowUI(GameObject FollowUI) {
			Instance.RemoveUI(FollowUI);
		}

		//更新位置
		public void LateUpdate() {
			if (FollowMap == null || FollowMap.Count == 0) {
				return;
			}
			foreach (var fui in FollowMap.Keys)
			{
				// Destroyed UI objects compare equal to null and are skipped.
				if (fui==null)
				{
					continue;
				}
				var param = FollowMap[fui];
				if (param.Target != null && param.Target.activeSelf && fui != null) {
					fui.transform.localPosition = Utility.GetCanvasPositionFromWorldPosition(param.Target.transform.position + param.Offset, param.FollowCamera);
				} else {
					keyList.Add(fui);
				}
			}
			foreach (var key in keyList) {
				FollowMap.Remove(key);
			}
		}

		private GameObject AddUI(FollowParam param) {
			var fileFullPath = FileUtil.GetFileFullPath(param.uiViewName);
			var uiAsset = Res.Assets.Load<GameObject>(fileFullPath);
			GameObject go = null;
			// If the asset did not load, null is returned and nothing is recorded.
			if (uiAsset != null) {
				go = Utility.AddChildGameObjectAsLastSibling(uiAsset, SceneUITrans);
				go.transform.localPosition = Utility.GetCanvasPositionFromWorldPosition(param.Target.transform.position + param.Offset, param.FollowCamera);
				FollowMap[go] = param;
			}
			return go;
		}

		private void RemoveUI(GameObject FollowUI) {
			if (FollowMap.ContainsKey(FollowUI)) {
				FollowMap.Remove(FollowUI);
			}
			Destroy(FollowUI);
		}
	}
}
