/*
 * Lists the player's resource fields and lets each one be located or harvested.
 * ResFieldList.Refresh rebuilds one ResFieldCell per entry of its model view's ListData. It gives
 * each cell its Data and the GDS ResourceField found through the tile type at the field's
 * coordinate, and sums the hourly harvest into three production totals. Each cell fills its labels
 * in Start from those two fields, so they must be assigned before Start runs, as Refresh does
 * right after Instantiate. Collecting, per cell or for all cells, sends a ReqResourceFieldRec
 * request with the coordinates; going to a tile closes the list window and posts a map event.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using Assets.CustomAssets.Scripts.Model.Gds;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildArea;
using Assets.CustomAssets.Scripts.View.UiManager;
using Assets.CustomAssets.Scripts.View.World;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.CustomAssets.Scripts.Foundation.Common;
using Utils = Assets.CustomAssets.Scripts.Foundation.Common.Utility;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildArea
{
    public class ResFieldCell : MonoBehaviour
    {
        const string ResPath = "Prefabs/World/GroundLayer/";
        public ResourceFieldListMsg Data;
        public ResourceField BaseData;
        /// <summary>
        /// Set by ResFieldList so the cell can close the list window before moving the map.
        /// </summary>
        [HideInInspector] public GameObject ResListView;

        public Text Level;
        public Text X;
        public Text Y;
        public Button GotoTile;
        public RawImage IconRes;
        public Image FlagAttacked;
        public Text Output1;
        public Text Output2;
        public Text Output3;
        public Slider Progress;
        public Text ProgressVal;
        public Button Collect;

        protected void Start()
        {
            GotoTile.onClick.AddListener(OnGotoTile);
            Collect.onClick.AddListener(OnClickCollect);

            FlagAttacked.enabled = Data.IsBattle;
            X.text = Data.Coord.X.ToString();
            Y.text = Data.Coord.Z.ToString();
            Level.text = "Lv." + BaseData.Level;
            // Fill fraction of a four-hour window: OutputTime is scaled by 0.001 and divided by
            // 14400 (60 * 60 * 4), so 7,200,000 gives 0.5.
            Progress.value = Data.OutputTime * .001f / (60 * 60 * 4);
            // Capacity is four hours of harvest, so Harvest 100 at a fill of 0.5 shows 200/400.
            var max = BaseData.Harvest * 4;
            ProgressVal.text = Mathf.FloorToInt(max * Progress.value) + "/" + max;
            var val = "+" + BaseData.Harvest + "/h";
            Output1.gameObject.SetActive(true);
            Output2.gameObject.SetActive(true);
            Output3.gameObject.SetActive(true);
            // Gold fills all three outputs and each other listed type fills one, matching the
            // three totals in ResFieldList.Refresh. An unlisted type leaves all three outputs
            // visible with their prefab text.
            switch (BaseData.ResourceType)
            {
                case ResourceTypeEnumMsg.Gold: //金币
                    Output1.text = val;
                    Output2.text = val;
                    Output3.text = val;
                    break;
                case ResourceTypeEnumMsg.Food: //粮食
                    Output1.text = val;
                    Output2.gameObject.SetActive(false);
                    Output3.gameObject.SetActive(false);
                    break;
                case ResourceTypeEnumMsg.Wood: //木材
                    Output1.gameObject.SetActive(false);
                    Output2.text = val;
                    Output3.gameObject.SetActive(false);
                    break;
                case ResourceTypeEnumMsg.Rock: //石料
                    Output1.gameObject.SetActive(false);
                    Output2.gameObject.SetActive(false);
                    Output3.text = val;
                    break;
            }
        }

        private void OnClickCollect()
        {
            // Requests harvesting of this cell's coordinate alone.
            Common.NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqResourceFieldRec,
                new ReqResourceFieldRec() {Coord = {Data.Coord}});
        }

        private void OnGotoTile()
        {
            CODWindowManager.Instance.Close(ResListView,WindowAni.CloseAniNone);
            Utils.SafePostEvent(WorldMapView.GotoTile,new Model.World.TileCoordinate(Data.Coord));
        }
    }


    public class ResFieldList : Window<ResFieldListModelView>
    {
        public Button BackBtn;
        public Button CollectAllButton;
        public Text Quantity;
        public Text ResProduction1;
        public Text ResProduction2;
        public Text ResProduction3;
        public ScrollRect Scroll;
        public ResFieldCell ResFieldCellPrefab;
        
        protected override void Refresh(object dataChangedInfos = null)
        {
            int r1 = 0, r2 = 0, r3 = 0;
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // this loop and every old cell is removed.
            for (int i = 0; i < Scroll.content.childCount; i++)
            {
                Destroy(Scroll.content.GetChild(i).gameObject);
            }
            foreach (var kv in ModelView.ListData)
            {
                var go = Instantiate(ResFieldCellPrefab, Scroll.content, false);
                go.Data = kv.Value;
                go.ResListView = gameObject;
                // The GDS resource field is looked up by the tile type id at the field's
                // coordinate.
                var tileType = Common.Singleton<WorldMapOrgData>.Instance.GetTileTypeId(kv.Value.Coord.X,kv.Value.Coord.Z);
                var resField = Common.Singleton<GdsManager>.Instance.GetGds<GdsResourceField>().GetItemById(tileType);
                go.BaseData = resField;

                // Gold adds its harvest to all three totals. Types other than Gold, Food and Wood
                // fall into the third total.
                if (resField.ResourceType == ResourceTypeEnumMsg.Gold)
                {
                    r1 += resField.Harvest;
                    r2 += resField.Harvest;
                    r3 += resField.Harvest;
                }
                else if (resField.ResourceType == ResourceTypeEnumMsg.Food)
                {
                    r1 += resField.Harvest;
                }
                else if (resField.ResourceType == ResourceTypeEnumMsg.Wood)
                {
                    r2 += resField.Harvest;
                }
                else
                {
                    r3 += resField.Harvest;
                }
            }

            // Content height grows by 181 per entry minus a fixed 669.7; with 5 entries it is 905
            // - 669.7 = 235.3.
            Scroll.content.sizeDelta = new Vector2(0, 181 * ModelView.ListData.Count - 669.7f);

            ResProduction1.text = r1 + "/h";
            ResProduction2.text = r2 + "/h";
            ResProduction3.text = r3 + "/h";
            // Shows the field count over a fixed 24.
            Quantity.text = ModelView.ListData.Count + "/24";
        }


        private void Start()
        {
            BackBtn.onClick.AddListener(OnClickBack);
            CollectAllButton.onClick.AddListener(OnClickCollectAll);
        }

        /// <summary>
        /// All listed coordinates go into one request.
        /// </summary>
        private void OnClickCollectAll()
        {
            var req = new ReqResourceFieldRec();
            foreach (var kv in ModelView.ListData)
            {
                req.Coord.Add(kv.Value.Coord);
            }
            Common.NoObjSingleton<PomeloClient>.Instance.Request(CmdWrapper.Types.CmdType.ReqResourceFieldRec,req);
        }

        private void OnClickBack()
        {
            Close(WindowAni.CloseAniNone);
        }
    }
}
