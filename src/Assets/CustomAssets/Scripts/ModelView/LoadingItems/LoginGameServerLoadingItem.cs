/*
 * A loading step that starts a connection to the game server and waits until NetHelper reports a
 * successful login. The success handler also records tracking events. _loginSuccess is reset on
 * every enable, so an earlier login does not end a new wait.
 */
using System.Collections;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.TrackUtil;

namespace Assets.CustomAssets.Scripts.ModelView.LoadingItems
{
    /// <summary>
    /// 登陆服务端加载项
    /// </summary>
    public class LoginGameServerLoadingItem : LoadingItemBase
    {
        protected bool _loginSuccess;

        protected override void OnEnable()
        {
            base.OnEnable();
            _loginSuccess = false;
            // The handler is attached only while this component is enabled; a login success raised
            // while it is disabled is missed and the wait continues.
            NetHelper.LoginSuccessEvent += OnLoginSuccess;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            NetHelper.LoginSuccessEvent -= OnLoginSuccess;
        }

        private void OnLoginSuccess()
        {
            _loginSuccess = true;
            TrackController.Track(TrackCategory.NORMAL, "Login");
            TrackController.TrackNewUser("01_Login");
        }

        protected override IEnumerator ActualLoadingCoroutine()
        {
            NoObjSingleton<NetHelper>.Instance.Connect(); 
            // There is no timeout: if login never succeeds, this step never finishes.
            while (!_loginSuccess)
            {
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
    }
}
