/*
 * Opens the debug menu only when IsRelease is set and false.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
	public class DebugMenuTrigger : Singleton<DebugMenuTrigger>
	{
		[SerializeField]
		protected GameObject DebugMenu;

		protected void Update()
		{
			if(SystemGlobalSettings.IsRelease.HasValue && SystemGlobalSettings.IsRelease.Value==false)
			{
				// In the editor, F toggles the menu. On a device, four or more touches only open
				// it.
				if(Application.isEditor)
				{
					if(Input.GetKeyDown(KeyCode.F))
					{
						DebugMenu.SetActive(!DebugMenu.activeSelf);
					}
				}
				else
				{
					if(Input.touchCount>=4)
					{
						DebugMenu.SetActive(true);
					}
				}
			}
		}
    }
}
