/*
 * Loading step that sends ReqFormationInfo through PomeloClient and waits frame by frame until
 * AllformationBack has parsed the reply and posted it to InitGetFormation listeners; it then waits
 * one more frame.
 */
using System;
using System.Collections;

using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;

using Com.Albetro.Cod.Protocol;

namespace Assets.CustomAssets.Scripts.Foundation.LoadingProgress
{
    public class GetFormationLoadingItem : LoadingItemBase
    {
        public static Action<ResFormationInfo> InitGetFormation;

        /// <summary>
        /// 获取formation的请求是否回来
        /// </summary>
        private bool _needData = true;

        protected override IEnumerator ActualLoadingCoroutine()
        {
            NoObjSingleton<PomeloClient>.Instance.Request(Com.Albetro.Cod.Protocol.CmdWrapper.Types.CmdType.ReqFormationInfo, null, AllformationBack);

            while (_needData)
            {
                yield return null;
            }

            yield return null;
        }

        /// <summary>
        /// allformation的回调
        /// </summary>
        private void AllformationBack(byte[] obj)
        {
            ResFormationInfo result = ResFormationInfo.Parser.ParseFrom(obj);

            Utility.SafePostEvent(InitGetFormation, result);

            // Cleared only after the post, so the step does not finish before InitGetFormation
            // listeners receive the data.
            _needData = false;
        }
    }
}
