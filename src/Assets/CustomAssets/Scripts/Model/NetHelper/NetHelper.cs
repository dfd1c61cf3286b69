/*
 * Connects to the login server and, each time the socket client reports a connection, sends a
 * login request built from device and app details. Device identifiers are fetched from native code
 * once and then reused from PlayerPrefs. The login reply may block on a forced update; otherwise
 * it hands out the player info, starts the heartbeat, records server time and announces success
 * through the static events.
 */
using System;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.NativeCaller;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.NetHelper
{
    public class NetHelper : NoObjSingleton<NetHelper>
    {
        //Loginserver信息
        public static string LoginUrl = "login.game.example";
        public static int LoginPort = 80;

        public static Action<ResPlayerInfo> InitPlayerDataAction;
        public static Action<bool,string> UpdateAppEvent ;
        public static Action LoginSuccessEvent;


        protected override void Init()
        {
            base.Init();
            // Login is driven by this subscription, so every time the client reaches Connected a
            // new login request is sent.
            PomeloClient.NetWorkStateChangedEvent += NetWorkStateChanged;
        }

        private void NetWorkStateChanged(NetWorkState state)
        {
            if (state == NetWorkState.Connected)
            {   //when get connect to logonserver
                LoginGameServer();
            }
        }
  
        public void Connect()
        {
            // The null callback means nothing runs here on connect; LoginGameServer runs from
            // NetWorkStateChanged instead.
            PomeloClient.Instance.InitClient(LoginUrl, LoginPort, null);
        }

        public void LoginGameServer()
        {
            ReqLogin msgReqLogin = new ReqLogin();
            // The UUID is asked of native code only when none is stored, and is then cached, so
            // later launches reuse the same value.
            string uuid = PlayerPrefs.GetString("UUID", String.Empty);
            if (string.IsNullOrEmpty(uuid))
            {
                uuid = NativeController.Instance.GetUUID();
                PlayerPrefs.SetString("UUID", uuid);
            }
            msgReqLogin.DeviceId = uuid;
            // The advertising id is cached the same way as the UUID.
            string gaid = PlayerPrefs.GetString("GAID", String.Empty);
            if (string.IsNullOrEmpty(gaid))
            {
                gaid = NativeController.Instance.GetGAID();
                PlayerPrefs.SetString("GAID", gaid);
            }
            msgReqLogin.AdvertisingId = gaid;
            msgReqLogin.DeviceModel = SystemInfo.deviceModel;
            msgReqLogin.Os = GameMain.Platform;
            msgReqLogin.OsVersion = SystemInfo.operatingSystem;
            msgReqLogin.OsLang = "en";
            msgReqLogin.App = Application.identifier;
            msgReqLogin.AppVersion = Application.version;
            msgReqLogin.AppLang = "en";
            PomeloClient.Instance.Login(CmdWrapper.Types.CmdType.ReqLogin, msgReqLogin, LoginCallback);
        }

        private void LoginCallback(byte[] obj)
        {
            ResLogin resLogin = ResLogin.Parser.ParseFrom(obj);
            // A forced update returns early, so no player data, heartbeat, server time or success
            // event follows. NeedUpdate raises the same event with false and then carries on with
            // login.
            if (resLogin.UpdateStatus == ResLogin.Types.UpdateStatus.ForceUpdate)
            {
                Utility.SafePostEvent(UpdateAppEvent,true,resLogin.AppUpdateUrl);
                return;
            }
            else if (resLogin.UpdateStatus == ResLogin.Types.UpdateStatus.NeedUpdate)
            {
                Utility.SafePostEvent(UpdateAppEvent, false, resLogin.AppUpdateUrl);
            }

            Debug.Log("ResLogin PlayerId :" + resLogin.PlayerId + " PlayerName: " + resLogin.PlayerName);

            // Player data is posted before the success event, so listeners of LoginSuccessEvent
            // can rely on it being set.
            Utility.SafePostEvent(InitPlayerDataAction, resLogin.PlayerInfo);
            PomeloClient.Instance.StartHeartBeatService();
            Utility.SetSeverTime(resLogin.Time);

            Utility.SafePostEvent(LoginSuccessEvent);
            
        }
    }
}
