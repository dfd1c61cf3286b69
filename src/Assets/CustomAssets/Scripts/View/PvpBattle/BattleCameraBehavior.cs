/*
 * Caches the Camera and TouchInputController on the same GameObject, and routes the controller's
 * click events to OnClick while the component is enabled.
 */
using System;
using BitBenderGames;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.PvpBattle
{
	public class BattleCameraBehavior : MonoBehaviour 
	{
		#region members
		Camera _cam;
		TouchInputController _touchInputController;

		public static Action<Vector3> OnClickPosWorld;
		#endregion
		
		private void Awake()
		{
			_cam = GetComponent<Camera>();
			_touchInputController = GetComponent<TouchInputController>();
		}

		private void OnEnable()
		{
			// Subscribed here and removed in OnDisable, so no clicks arrive while disabled and the
			// handler is never registered twice.
			_touchInputController.OnInputClick += OnClick;
		}

		private void OnDisable()
		{
			_touchInputController.OnInputClick -= OnClick;
		}
		
		// Use this for initialization
		void Start () 
		{
			
		}
		
		// Update is called once per frame
		void Update () {
			
		}

		private void OnClick(Vector3 clickPosition, bool isDoubleClick, bool isLongTap)
		{
			
		}
	}

}
