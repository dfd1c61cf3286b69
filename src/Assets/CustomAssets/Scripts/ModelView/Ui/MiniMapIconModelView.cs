/*
 * Model view for one minimap icon. SetData records the tracked unit's transform, the icon type and
 * the parent RectTransform, then posts a data-change event.
 */
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Ui
{
	public class MiniMapIconModelView : WindowModelViewBase
	{
		public MiniMapIconType MiniMapIconType{ get;private set;}
		public Transform UnitTransform{ get; private set;}
		/// <summary>
		/// Position and rotation are read from the transform on each access, so they follow the
		/// unit without further SetData calls.
		/// </summary>
		public Vector3 UnitPos { get { return this.UnitTransform.transform.position; } }
		public Vector3 UnitRot { get { return this.UnitTransform.transform.eulerAngles; } }
		public RectTransform ParentTransform { get; private set;}


		public void SetData(Transform uniTransform,MiniMapIconType miniMapIconType, RectTransform parentTransform)
		{
			MiniMapIconType = miniMapIconType;
			UnitTransform = uniTransform;
			ParentTransform = parentTransform;
			SafePostDataChangeEvent();
		}
	}
}
