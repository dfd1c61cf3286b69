/*
 * Wraps a Toggle for choosing a lottery pool: when it is switched on, it broadcasts its stored id
 * through a static action, and its owner sets the group, id and label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Foundation;
using Assets.CustomAssets.Scripts.Foundation.Common;

public class GachaToggle : MonoBehaviour
{
	[SerializeField]
	protected Toggle Togg;
	[SerializeField]
	protected Text Txt;

	/// <summary>
	/// Shared by every toggle; a listener receives only the id, not the toggle.
	/// </summary>
	public static Action<int> OnGaChaToggleOn;

	private int _id;

	protected void OnEnable()
	{
		Togg.onValueChanged.AddListener(OnToggChangeOn);
	}

	#region 添加toggle值发生改变的方法
	private void OnToggChangeOn(bool value){
		if (value) {
			Utility.SafePostEvent(OnGaChaToggleOn, _id);
		}
	}
	#endregion

	public void IsOn(bool value){
		// Only switching on is applied; turning other toggles off is left to the toggle group.
		if (value) {
			Togg.isOn = value;
		}
	}

	public void SetGroup(ToggleGroup tg){
		Togg.group = tg;
	}

	public void SetId(int id){
		_id = id;
	}

	public void SetText(string value){
		Txt.text = value;
	}
}
