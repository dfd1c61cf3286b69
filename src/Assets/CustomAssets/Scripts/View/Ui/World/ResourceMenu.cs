/*
 * Context menu for a resource field on the world map. RefreshPart first resets the action buttons.
 * It then fills defence and owner data, either from map tile data for unowned NPC fields or from
 * the point's ResData otherwise. For the player's own field it changes the collect and garrison
 * controls to match the current status, and it lists production by resource type. The buttons send
 * a withdraw request or store the chosen formation type in WorldMapData before loading the
 * formation scene; each then closes the menu.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using WorldPoint = Assets.CustomAssets.Scripts.Model.World.WorldPoint;

namespace Assets.CustomAssets.Scripts.View.Ui.World
{
    public class ResourceMenu : BuildingMenu
    {
        [Header("Extend MainView")]
        public Button ProtectBtn;

        public Button CollectBtn;
        public Button GarrisonBtn;
        /// <summary>
        /// Overlay panel that is re-parented under whichever of the collect or garrison buttons is
        /// busy.
        /// </summary>
        public GameObject CollectOrGarrisonPanel;

        public Button WithDrawBtn;
        /// <summary>
        /// Holds a CdTimer and is shown only while the field is being collected.
        /// </summary>
        public Transform CdContainer;
        /// <summary>
        /// Starts true, so the first info click hides the sub view.
        /// </summary>
        private bool _showInfo = true;

        [Header("Subview: Info")]
        public GameObject SubMenuRoot;
        public Slider Defence;
        public Text DefenceVal;
        public Text LevelValue;
        public Text OwnerName;
        public Text GuildName; //这个不需要显示
        public Text Prod1;
        public Text Prod2;
        public Text Prod3;

        protected override void Start()
        {
            base.Start();
            ProtectBtn.onClick.AddListener(OnProtectClicked);
            CollectBtn.onClick.AddListener(OnCollectClicked);
            GarrisonBtn.onClick.AddListener(OnGarrisonClicked);
            WithDrawBtn.onClick.AddListener(OnWithdrawClicked);
        }

        private void OnProtectClicked()
        {

        }

        private void OnWithdrawClicked()
        {
            // The field is named by its coordinates, and the null argument means no response
            // handler is given.
            NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.NotifyWithdraw, new NotifyWithdraw
            {
                Coord = ModelView.Wpoint.Coord.ToProto()
            }, null);

            Close(WindowAni.CloseAniNone);
        }

        private void OnCollectClicked()
        {
            // The formation type is set before the scene load so the formation scene can tell
            // collecting from garrisoning.
            NoObjSingleton<WorldMapData>.Instance.Formationtype = FormationType.Collect;
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpFormationEnter);
            Close(WindowAni.CloseAniNone);
        }

        private void OnGarrisonClicked()
        {
            NoObjSingleton<WorldMapData>.Instance.Formationtype = FormationType.Garrison;
            Singleton<SceneLoadManager>.Instance.LoadScene(SceneStateEnum.PvpFormationEnter);
            Close(WindowAni.CloseAniNone);
        }

        /// <summary>
        /// Each click toggles the info sub view on or off.
        /// </summary>
        protected override void OnInfoClick()
        {
            _showInfo = !_showInfo;
            SubMenuRoot.SetActive(_showInfo);
        }

        protected override void RefreshPart()
        {
            SignBtn.gameObject.SetActive(false);
            InfoBtn.gameObject.SetActive(true);

            // Buttons are made visible and enabled again on every refresh, because a previous
            // refresh may have disabled or hidden them.
            CollectBtn.gameObject.SetActive(true);
            CollectBtn.enabled = true;

            GarrisonBtn.gameObject.SetActive(true);
            GarrisonBtn.enabled = true;


            var wp = ModelView.Wpoint;

            ResourceField rf = null;
            if (wp.Type == WorldPointType.Npc)
            {
                // NPC fields have no ResData health, so they always show full defence and no
                // owner.
                Defence.value = 1;
                DefenceVal.text = "100%";
                OwnerName.text = string.Empty;
                // The field config id comes from the map tile type at the point's coordinates.
                var rftype = Singleton<WorldMapOrgData>.Instance.GetTileTypeId(wp.Coord.X, wp.Coord.Z);
                rf = Singleton<GdsManager>.Instance.GetGds<GdsResourceField>().GetItemById(rftype);
            }
            else
            {
                // Multiplying by 1f forces float division. For example, Blood 350 of BloodMax 500
                // gives 0.7, shown as "70%".
                Defence.value = wp.ResData.Blood * 1f / wp.ResData.BloodMax;
                DefenceVal.text = Mathf.FloorToInt(Defence.value * 100) + "%";
                // Owner names longer than 14 characters are cut to their first 9 characters plus
                // "..". A 20-character name shows as 11 characters.
                if (wp.ResData.HostName.Length > 14)
                {
                    OwnerName.text = wp.ResData.HostName.Substring(0, 9) + "..";
                }
                else
                {
                    OwnerName.text = wp.ResData.HostName;
                }
                rf = Singleton<GdsManager>.Instance.GetGds<GdsResourceField>().GetItemById(wp.ResData.ResourceFieldId);
            }


            // Without field config the method stops here, leaving level and production as they
            // were.
            if (rf == null)
            {
                Debug.LogError("no data field found with id:" + wp.ResData.ResourceFieldId);
                return;
            }

            if (WorldMapHelper.IsPlayer(wp))
            {
                ProtectBtn.gameObject.SetActive(false);

                // In the collect state the collect button is kept visible but disabled with an
                // empty label, so the panel and countdown can sit on top of it.
                if (wp.ResData.Status == ResourceFieldStatus.Collect)
                {
                    CollectBtn.enabled = false;
                    CollectBtn.GetComponentInChildren<Text>().text = string.Empty;
                    GarrisonBtn.gameObject.SetActive(false);
                    CollectOrGarrisonPanel.SetActive(true);
                    CollectOrGarrisonPanel.transform.SetParent(CollectBtn.transform,false);
                    var cdtimer = CdContainer.GetComponent<CdTimer>();
                    // The guid is set before the container is activated, because CdTimer reads it
                    // in OnEnable.
                    cdtimer.GlobalTimerGuid = wp.GlobalTimerGuid;
                    CdContainer.gameObject.SetActive(true);
                    // worldPositionStays is true here, unlike the panel above, so the container
                    // keeps its current world position under the button.
                    CdContainer.transform.SetParent(CollectBtn.transform,true);
                    
                }
                else if (wp.ResData.Status == ResourceFieldStatus.Station)
                {
                    GarrisonBtn.enabled = false;
                    GarrisonBtn.GetComponentInChildren<Text>().text =string.Empty;
                    CollectBtn.gameObject.SetActive(false);
                    CollectOrGarrisonPanel.SetActive(true);
                    CollectOrGarrisonPanel.transform.SetParent(GarrisonBtn.transform,false);
                    // The garrison state shows the panel over the garrison button but no
                    // countdown.
                    CdContainer.gameObject.SetActive(false);
                }
                else
                {
                    //Rest
                    CollectBtn.gameObject.SetActive(true);
                    GarrisonBtn.gameObject.SetActive(true);
                    CollectBtn.GetComponentInChildren<Text>().text = LangUtil.GetString("Collect");
                    GarrisonBtn.GetComponentInChildren<Text>().text = LangUtil.GetString("Garrsion");
                    CollectOrGarrisonPanel.SetActive(false);
                    CdContainer.gameObject.SetActive(false);
                }

                DetectBtn.gameObject.SetActive(false);
            }
            else
            {
                // Fields that do not belong to the player offer no actions.
                ProtectBtn.gameObject.SetActive(false);
                CollectBtn.gameObject.SetActive(false);
                GarrisonBtn.gameObject.SetActive(false);
                DetectBtn.gameObject.SetActive(false);
            }


            LevelValue.text = rf.Level.ToString();
            // For example, a Harvest of 120 gives "+120/h".
            var prod = "+" + rf.Harvest + "/h";
            Prod1.gameObject.SetActive(true);
            Prod2.gameObject.SetActive(true);
            Prod3.gameObject.SetActive(true);
            // Type 0 fills all three rows, type 3 only the first, type 2 only the second, and any
            // other type only the third.
            if (rf.ResourceType == 0)
            {
                Prod1.text = prod;
                Prod2.text = prod;
                Prod3.text = prod;
            }
            else if (rf.ResourceType == 3)
            {
                Prod1.text = prod;
                Prod2.gameObject.SetActive(false);
                Prod3.gameObject.SetActive(false);
            }
            else if (rf.ResourceType == 2)
            {
                Prod1.gameObject.SetActive(false);
                Prod2.text = prod;
                Prod3.gameObject.SetActive(false);
            }
            else
            {
                Prod1.gameObject.SetActive(false);
                Prod2.gameObject.SetActive(false);
                Prod3.text = prod;
            }
        }
    }
}
