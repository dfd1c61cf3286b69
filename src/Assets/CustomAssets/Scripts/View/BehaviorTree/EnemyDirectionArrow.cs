/*
 * Draws an arrow on the PVE scene canvas that points toward this object while the object is off
 * screen. Start clones Mark under PVESceneCanvas and takes half the size of the canvas parent as
 * the screen bounds. OnCameraMove runs on camera moves and on SetShow(true). It hides the arrow
 * inside the bounds and otherwise pins it to the inset edge, turned toward the object.
 * CheckMonsterPos drives Show through SetShow and CheckShow.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.View.CameraView.CameraFollow;
using UnityEngine;
using Assets.CustomAssets.Scripts.View.Ui;
using Assets.CustomAssets.Scripts.View.CameraView;
using Opsive.ThirdPersonController.Wrappers;
using Opsive.ThirdPersonController;
using CharacterHealth = Opsive.ThirdPersonController.Wrappers.CharacterHealth;

namespace Assets.CustomAssets.Scripts.View.BehaviorTree
{
	public class EnemyDirectionArrow : MonoBehaviour
	{
		[SerializeField] protected GameObject Mark;
		[SerializeField] protected bool Show;

		private GameObject _dirArrow;
		/// <summary>
		/// Half the canvas size, cut to int, so a 960x540 canvas gives 480 and 270.
		/// </summary>
		private int _halfX;
		private int _halfY;

		/// <summary>
		/// Inset that keeps the arrow 10 units inside the bounds.
		/// </summary>
		private float offsetX = 10;
		private float offsetY = 10;

		public void SetShow(bool show)
		{
			Show = show;
			if (_dirArrow != null)
				_dirArrow.gameObject.SetActive(Show);

			if (Show)
			{
				OnCameraMove();
			}
		}

		/// <summary>
		/// Returns true only while Show is set, the object is off screen and the arrow is active.
		/// An on-screen object also clears Show.
		/// </summary>
		public bool CheckShow()
		{
			bool bRet = false;
			if (Show && _dirArrow != null)
			{

				Vector2 rpos = Foundation.Common.Utility.GetCanvasPositionFromWorldPosition(transform.position,
					Singleton<CameraFollow>.Instance.GetCurrentCamera());

				if (rpos.x <= _halfX && rpos.x >= -_halfX &&
					rpos.y <= _halfY && rpos.y >= -_halfY)
				{
					_dirArrow.gameObject.SetActive(false);
					Show = false;
					bRet = false;
				}
				else
				{

					if (_dirArrow != null)
					{
						if (_dirArrow.gameObject.activeSelf == false)
						{
							bRet = false;
						}
						else
						{
							bRet = true;
						}


					}

				}
			}

			return bRet;
		}

		protected void Start()
		{
			_dirArrow = Foundation.Common.Utility.AddChildGameObjectAsLastSibling(
				Mark, PVESceneCanvas.Instance.transform, null);

			// The arrow is parented to the canvas rather than to this object, so OnBloodChange and
			// OnDestroy destroy it separately.
			_dirArrow.gameObject.SetActive(Show);

			_halfX = (int) PVESceneCanvas.Instance.transform.parent.GetComponent<RectTransform>().sizeDelta.x / 2;
			_halfY = (int) PVESceneCanvas.Instance.transform.parent.GetComponent<RectTransform>().sizeDelta.y / 2;

			OnCameraMove();

			var ch = GetComponent<CharacterHealth>();
			if (ch != null)
				EventHandler.RegisterEvent<float>(transform.gameObject, "OnHealthAmountChange",
					OnBloodChange);
		}

		void OnBloodChange(float f)
		{
			if (f <= 0)
			{
				Destroy(_dirArrow);
			}
		}

		protected void OnEnable()
		{
			CameraChangePosPost.ChangePosAction += OnCameraMove;
			OnCameraMove();
		}

		protected void OnDisable()
		{
			CameraChangePosPost.ChangePosAction -= OnCameraMove;

			if (_dirArrow)
				_dirArrow.gameObject.SetActive(false);


		}

		protected void OnDestroy()
		{
			if (_dirArrow)
				Destroy(_dirArrow.gameObject);
		}

		private void OnCameraMove()
		{
			if (!_dirArrow) return;
			if (Show == false)
			{
				_dirArrow.gameObject.SetActive(false);
				return;
			}

			var rpos = Foundation.Common.Utility.GetCanvasPositionFromWorldPosition(transform.position,
				Singleton<CameraFollow>.Instance.GetCurrentCamera());

			if (rpos.x <= _halfX && rpos.x >= -_halfX &&
			    rpos.y <= _halfY && rpos.y >= -_halfY)
			{
				_dirArrow.gameObject.SetActive(false);
				Show = false;
			}
			else
			{
				_dirArrow.gameObject.SetActive(true);

				// k is the slope of the line from the screen centre to the object, and the arrow
				// goes where that line meets the inset edge.
				var k = rpos.y / rpos.x;
				if (rpos.y > 0)
				{
					// Example with half sizes 480 and 270: rpos (100,400) gives k 4, y 260 and x
					// 65, which lies inside the side limits. rpos (1000,100) gives x 2600, clamped
					// to 470 with y 47.
					var y = _halfY - offsetY;
					var x = y / k;

					if (x > _halfX - offsetX)
					{
						x = _halfX - offsetX;
						y = x * k;
					}
					else if (x < -_halfX + offsetX)
					{
						x = -_halfX + offsetX;
						y = x * k;
					}
					else
					{
						y = _halfY - offsetY;
					}

					rpos.x = x;
					rpos.y = y;
				}
				else
				{
					var y = offsetY - _halfY;
					var x = y / k;

					if (x > _halfX - offsetX)
					{
						x = _halfX - offsetX;
						y = x * k;
					}
					else if (x < -_halfX + offsetX)
					{
						x = -_halfX + offsetX;
						y = x * k;
					}
					else
					{
						y = -_halfY + offsetY;
					}

					rpos.x = x;
					rpos.y = y;
				}



				_dirArrow.transform.localPosition = rpos;

				// Vector3.Angle is unsigned, so the angle is negated on the right half to turn the
				// arrow toward that side.
				var angle = Vector3.Angle(Vector3.up, rpos);
				if (rpos.x > 0) angle = -angle;

				_dirArrow.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
			}

		}



			
	}


}
