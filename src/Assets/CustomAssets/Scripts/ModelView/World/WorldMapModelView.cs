/*
 * Keeps the client's world map in step with the server: it mirrors the player's march queues into
 * AllMarchInfo and feeds viewport add, delete and update pushes into the attached ViewportArea.
 * Queue changes arrive through QueueManager.OnQueueInfoChanged, and viewport pushes arrive through
 * PomeloClient handlers registered in Start. Viewport requests go out when the view centre moves
 * far enough or after a login. Listeners learn of changes through AreaDataReady, ViewportMoved and
 * MarchDataMayExpired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.Model.World;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using CmdType = Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType;
using TileCoordinate = Assets.CustomAssets.Scripts.Model.World.TileCoordinate;

namespace Assets.CustomAssets.Scripts.ModelView.World
{
	public class WorldMapModelView : ModelViewBase
	{
		/// <summary>
		/// the data of the scroll area is ready to fresh
		/// </summary>
		public Action AreaDataReady;

		/// <summary>
		/// march data may be out of date
		/// </summary>
		public Action MarchDataMayExpired;

		public static Action ViewportMoved;

		[HideInInspector] public TileCoordinate MapSize;
		public Transform OriginTransform;
		[HideInInspector] public ViewportArea ViewportArea;

		/// <summary>
		/// Keyed by march UUID. Entries are replaced on each queue refresh but never removed here;
		/// marches gone from the queue stay in the dictionary with Interest set to false.
		/// </summary>
		public Dictionary<long, MarchInfo> AllMarchInfo;

		protected void Awake()
		{
			WorldMapHelper.OriginTransform = OriginTransform;
			ViewportArea = GetComponent<ViewportArea>();

			AllMarchInfo = new Dictionary<long, MarchInfo>();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// Rebuilds the march data at once, so the view is current before the next queue change
			// event arrives.
			OnMarchDataUpdated();
			QueueManager.OnQueueInfoChanged += OnMarchDataUpdated;
			NetHelper.LoginSuccessEvent += OnReConnect;
		}

		private void OnDisable()
		{
			QueueManager.OnQueueInfoChanged -= OnMarchDataUpdated;
			NetHelper.LoginSuccessEvent -= OnReConnect;
		}

		protected void Start()
		{
			// These push handlers are tied to Start and OnDestroy rather than to enable and
			// disable, so they keep firing while the component is disabled.
			NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushViewportAdd, OnViewportAdd);
			NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushViewportDel, OnViewportDel);
			NoObjSingleton<PomeloClient>.Instance.On(CmdType.PushViewportUpdate, OnViewportUpdate);
		}

		protected void OnDestroy()
		{
			NoObjSingleton<PomeloClient>.Instance.Off(CmdType.PushViewportAdd, OnViewportAdd);
			NoObjSingleton<PomeloClient>.Instance.Off(CmdType.PushViewportDel, OnViewportDel);
			NoObjSingleton<PomeloClient>.Instance.Off(CmdType.PushViewportUpdate, OnViewportUpdate);
		}

		private void OnMarchDataUpdated()
		{
			var queueInfos = NoObjSingleton<QueueManager>.Instance.GetAllQueue();

			// ToDictionary throws if two march queues share a UUID.
			var marchList =
				queueInfos.Where(qInfo => qInfo.Type == QueueType.March).ToDictionary(qInfo => qInfo.MarchQueue.UUID);

			//set loss for no interest.
			foreach (var pair in AllMarchInfo)
			{
				if (!marchList.ContainsKey(pair.Key))
				{
					pair.Value.Interest = false;
				}
			}

			foreach (var pair in marchList)
			{
				var qInfo = pair.Value;
				var marchMsg = qInfo.MarchQueue;
				// A new MarchInfo replaces any earlier object stored under the same UUID instead
				// of updating it.
				var mInfo = new MarchInfo(marchMsg)
				{
					StartTime = qInfo.StartTime,
					EndTime = qInfo.FinishTime
				};

				AllMarchInfo[marchMsg.UUID] = mInfo;
			}

			SafePostDataChangeEvent();
		}

		/// <summary>
		/// Unlike add and update, a delete push posts no AreaDataReady.
		/// </summary>
		private void OnViewportDel(byte[] data)
		{
			var scrollAreaUnitList = PushViewportDel.Parser.ParseFrom(data);
			ViewportArea.DeleteData(scrollAreaUnitList);
		}

		private void OnViewportUpdate(byte[] data)
		{
			var scrollAreaUnitList = PushViewportUpdate.Parser.ParseFrom(data);
			ViewportArea.UpdateData(scrollAreaUnitList);
			Utility.SafePostEvent(AreaDataReady);
		}

		private void OnViewportAdd(byte[] data)
		{
			var scrollAreaUnitList = PushViewportAdd.Parser.ParseFrom(data);
			ViewportArea.AddData(scrollAreaUnitList);

			Utility.SafePostEvent(AreaDataReady);
		}

		/// <summary>
		/// sync all the unit in screen
		/// </summary>
		/// <param name="data"></param>
		[Obsolete]
		private void OnSyncAreaData(byte[] data)
		{
			var resViewport = ResViewport.Parser.ParseFrom(data);
			ViewportArea.FillWithData(resViewport);

			Utility.SafePostEvent(AreaDataReady);
		}

		/// <summary>
		/// call when center of SDF changed
		/// </summary>
		/// <param name="center"></param>
		public void UpdateAreaDataWithCenter(TileCoordinate center)
		{
			// Both axes must stay inside a quarter of the viewport for the move to be ignored.
			// Example: with Width and Height 40 the limit is 10, so a move from (100,100) to
			// (109,105) is skipped, while (110,100) recentres the viewport and sends a request.
			var curCenter = ViewportArea.Center;
			if (Math.Abs(curCenter.X - center.X) < ViewportArea.Width / 4 &&
			    Math.Abs(curCenter.Z - center.Z) < ViewportArea.Height / 4)
			{
				//if the move doesn't make that com to half area,don't send msg.
				return;
			}

			ViewportArea.SetCenter(center);
			Utility.SafePostEvent(ViewportMoved);
			var req = new ReqViewport
			{
				Coord = center.ToProto(),
				Width = ViewportArea.Width,
				High = ViewportArea.Height
			};

			NoObjSingleton<PomeloClient>.Instance.Notify(CmdType.NotifyViewport, req);
		}

		/// <summary>
		/// After a login, asks again for the viewport around the player's own coordinate at the
		/// current size; ViewportArea's centre is left unchanged.
		/// </summary>
		private void OnReConnect()
		{
			var req = new ReqViewport
			{
				Coord = NoObjSingleton<PlayerData>.Instance.Coord.ToProto(),
				Width = ViewportArea.Width,
				High = ViewportArea.Height
			};

			NoObjSingleton<PomeloClient>.Instance.Notify(CmdType.NotifyViewport, req);
		}


		private void LateUpdate()
		{
			// TimeForExpire is forced to 0 for every march flagged as uninteresting, so the event
			// is posted on every frame while any such entry remains.
			var timeChange = false;
			foreach (var pair in AllMarchInfo)
			{
				var mInfo = pair.Value;
				if (!mInfo.Interest)
				{
					mInfo.TimeForExpire = 0;
					if (mInfo.TimeForExpire <= 0)
					{
						timeChange = true;
					}
				}
			}

			if (timeChange)
			{
				Utility.SafePostEvent(MarchDataMayExpired);
			}
		}
	}
}
