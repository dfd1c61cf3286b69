/*
 * Snaps a horizontal ScrollRect to whole pages. While not dragging, Update eases the position
 * toward a target. Each drag end picks the next or previous page from where the drag began, clamps
 * it to 0..1 and posts it through a static action.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.PveResultView
{
	public class CellScrollView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
	{
		public static Action<float> OnHorizontalNormalizedPositionChangeAction;
		private bool _isDrag;
		private float _targetPos;

		public float Smooting = 5f;
		public int ChildMaxCount = 1;
		public int CellCount = 1;
		private float _beginPosition;
		public ScrollRect Srect { get; private set; }

		protected void Awake()
		{
			Srect = GetComponent<ScrollRect>();
			// Starts in drag mode, so Update does nothing and SetTargetPos has no visible effect
			// until the first drag ends.
			_isDrag = true;
		}

		protected void Update()
		{
			if (!_isDrag)
			{
				Srect.horizontalNormalizedPosition = Mathf.Lerp(Srect.horizontalNormalizedPosition, _targetPos, Time.deltaTime * Smooting);
			}
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			_isDrag = true;
			_beginPosition = Srect.horizontalNormalizedPosition;
		}

		public void SetTargetPos(float targetPos)
		{
			_targetPos = targetPos;
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			_isDrag = false;
			var currentPos = Srect.horizontalNormalizedPosition;
			// The page step is 1 / (pages - 1), where pages = ChildMaxCount / CellCount rounded
			// up. Example: 6 children, 2 per page gives 0.5. With a single page this divides
			// by zero.
			var step = 1 / ((float)((ChildMaxCount + CellCount - 1) / CellCount) - 1) * 1f;

			if (currentPos > _beginPosition)
			{
				// Example: step 0.5, begin 0.5 and a rightward drag give round(1) * 0.5 + 0.5 =
				// 1.0.
				_targetPos = Convert.ToInt32(_beginPosition / step) * step + step;
			}
			else
			{
				_targetPos = Convert.ToInt32(_beginPosition / step) * step - step;
			}

			_targetPos = Mathf.Max(0, _targetPos);
			_targetPos = Mathf.Min(_targetPos, 1);
			Utility.SafePostEvent(OnHorizontalNormalizedPositionChangeAction, _targetPos);
		}
	}
}
