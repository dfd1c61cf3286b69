/*
 * Routes message boxes and float tips to display functions that the UI supplies through
 * SetHandleFun, and turns network and app-update events into boxes. OnEnable subscribes to the
 * static PomeloClient and NetHelper events and OnDisable removes the same handlers, so the manager
 * reacts only while enabled. Until SetHandleFun runs, Show, ShowFloatTip and BoxHide do nothing.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using static Com.Albetro.Cod.Protocol.CmdWrapper.Types;
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.Tip
{
    public class MessageBoxManager : Singleton<MessageBoxManager>
    {
        /// <summary>
        /// Display callbacks stored by SetHandleFun; every caller here ignores their bool results.
        /// </summary>
        private Func<string, bool> _floatFun;
        private Func<MessageBoxInfo, bool> _boxFun;
        private Func<bool> _hideBoxFun;

        private bool _reConnecting;

        /// <summary>
        /// Set by OnUpdateAppEvent and read by UpdateApp when the confirm action runs.
        /// </summary>
        private string _updateUrl;

        protected void OnEnable()
        {
            PomeloClient.NetWorkStateChangedEvent += NetWorkStateChanged;
            PomeloClient.NetMsgErrorEvent += OnNetMsgError;
            NetHelper.NetHelper.UpdateAppEvent += OnUpdateAppEvent;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            PomeloClient.NetWorkStateChangedEvent -= NetWorkStateChanged;
            PomeloClient.NetMsgErrorEvent -= OnNetMsgError;
            NetHelper.NetHelper.UpdateAppEvent -= OnUpdateAppEvent;
        }

        /// <summary>
        /// Each call replaces the earlier handlers, and passing null turns the matching call into a
        /// no-op.
        /// </summary>
        public void SetHandleFun(Func<string, bool> floatFun, Func<MessageBoxInfo, bool> boxFun, Func<bool> hideBoxFun)
        {
            _floatFun = floatFun;
            _boxFun = boxFun;
            _hideBoxFun = hideBoxFun;
        }

        public static void Show(MessageBoxInfo messageInfo)
        {
            if (Instance._boxFun != null) Instance._boxFun(messageInfo);
        }

        public static void ShowFloatTip(string floatTip)
        {
            if (Instance._floatFun != null) Instance._floatFun(floatTip);
        }

        /// <summary>
        /// The force flag maps onto DontClose; confirming opens the stored URL and then quits the
        /// application.
        /// </summary>
        private void OnUpdateAppEvent(bool force, string url)
        {
            _updateUrl = url;
            Show(new MessageBoxInfo()
            {
                ConfirnAction = UpdateApp,
                ConfirmText = LangUtil.GetString("UI_UpdateApp_Button"),
                Contents = LangUtil.GetString("UI_UpdateApp_Text"),
                DontClose = force,
                Title = LangUtil.GetString("UI_UpdateApp_Title"),
            });
        }

        private void UpdateApp()
        {
            Application.OpenURL(_updateUrl);
            Application.Quit();
        }

        /// <summary>
        /// Only the Disconnected state shows a box; it is marked DontClose and its confirm action
        /// starts a reconnect.
        /// </summary>
        private void NetWorkStateChanged(NetWorkState state)
        {
            if (state == NetWorkState.Disconnected)
            {
                Show(new MessageBoxInfo()
                {
                    ConfirnAction = ReConnect,
                    ConfirmText = LangUtil.GetString("UI_Warning_NetError_Button"),
                    Contents = LangUtil.GetString("UI_Warning_NetError_Text"),
                    DontClose = true,
                    Title = LangUtil.GetString("UI_Warning_NetError_Title"),
                });
            }
        }

        private void OnNetMsgError(ResultCode code)
        {
			// The text key is built from the numeric result code, so code 3 looks up
			// NetMsgErrorCode_3; no title or actions are set.
			Show(new MessageBoxInfo()
            {
                Contents = LangUtil.GetString("NetMsgErrorCode_"+(int)code),
            });
        }


        private void ReConnect()
        {
            _reConnecting = true;

            NoObjSingleton<Model.NetHelper.NetHelper>.Instance.Connect();
        }

        public static void BoxHide()
        {
            if (Instance._hideBoxFun != null) Instance._hideBoxFun();
        }
    }
}
