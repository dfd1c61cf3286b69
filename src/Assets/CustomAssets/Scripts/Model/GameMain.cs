/*
 * Provides app-wide lifecycle hooks. When enabled, it resolves the config manager and the player,
 * battle, queue and mail data singletons. On quit, it disconnects the shared Pomelo socket client.
 * Static properties expose cache locations under Unity's temporary cache path and a platform name.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.Mail;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UnityEngine;
using Newtonsoft.Json;
namespace Assets.CustomAssets.Scripts.Model
{
    public class GameMain : Singleton<GameMain>
    {
        private GdsManager _gdsManager;
        private PlayerData _playerData;
        private BattleData _battleData;
        private QueueManager _queueData;
        public static string CachePatch
        {
            get
            {
                return Application.temporaryCachePath;
            }
        }

        public static string CacheAssetBundlePath
        {
            get
            {
                // Asset bundles are cached in a subfolder of the same temporary path that
                // CachePatch returns.
                return Application.temporaryCachePath + "/AssetBundles";
            }
        }

        public static string Platform
        {
            get
            {
                // Returns the same value whatever device the code runs on.
                return "android";
            }
        }

        /// <summary>
        /// Runs on every enable and reads the same Instance properties each time.
        /// </summary>
        protected void OnEnable()
        {
				   _gdsManager = Singleton<GdsManager>.Instance;
				   _playerData = NoObjSingleton<PlayerData>.Instance;
				   _battleData = NoObjSingleton<BattleData>.Instance;
				   _queueData = NoObjSingleton<QueueManager>.Instance; 
       
				   var mailData = NoObjSingleton<MailManager>.Instance;
        }
			
        protected void OnApplicationQuit()
        {
            // Closes the socket connection as the application exits.
            NoObjSingleton<PomeloClient>.Instance.Disconnect();
        }

    }
}
