/*
 * Keeps the login server URL and port and saves them in PlayerPrefs. Awake loads the saved values
 * and falls back to the first entry in the inspector list. The Url and Port setters save and post
 * a data-change event only on a real change.
 */
using System.Collections.Generic;

using Assets.CustomAssets.Scripts.Foundation.ModelView;

using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.UiModelView
{
	public class ServerSelectModelView : WindowModelViewBase
	{
		[SerializeField]
		protected List<UrlNameInfo> UrlNameInfoListField;

		private string _url;

		private int _port;
		private const string LoginUrlKey = "LoginUrlKey";
		private const string LoginPortKey = "LoginPortKey";

		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				if (_url == value)
				{
					return;
				}
				PlayerPrefs.SetString(LoginUrlKey, _url = value);
				SafePostDataChangeEvent();
			}
		}

		public int Port
		{
			get
			{
				return _port;
			}
			set
			{
				if (_port == value)
				{
					return;
				}
				PlayerPrefs.SetInt(LoginPortKey, _port = value);
				SafePostDataChangeEvent();
			}
		}

		public int Id
		{
			get
			{
				int e = PlayerPrefs.GetInt("RandomUserId");
				// GetInt returns 0 for a missing key, so 0 means no id yet, and the range starts
				// at 1.
				if (e == 0)
				{
					e = Random.Range(1, 1000000000);
					PlayerPrefs.SetInt("RandomUserId", e);
				}
				Debug.Log("你的Id:" + e);
				return e;
			}
		}

		public List<UrlNameInfo> UrlNameInfoList
		{
			get
			{
				return UrlNameInfoListField;
			}
		}

		protected void Awake()
		{
			// The list needs at least one entry: the default argument is evaluated first, so an
			// empty list throws even when saved values exist.
			_url = PlayerPrefs.GetString(LoginUrlKey, UrlNameInfoList[0].Url);
			_port = PlayerPrefs.GetInt(LoginPortKey, UrlNameInfoList[0].Port);
		}

		[System.Serializable]
		public class UrlNameInfo
		{
			public string Url;
			public int Port;
			public string Name;
		}

	}
}
