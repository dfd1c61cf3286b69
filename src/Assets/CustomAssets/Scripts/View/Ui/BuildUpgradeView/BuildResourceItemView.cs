/*
 * Shows a resource cost of an upgrade as an icon and text, turning the text red and revealing a
 * button when the player lacks enough. The button opens the resource view for that resource id.
 * BuyResource can build a purchase notify for the exact shortfall.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Network.Socket;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.Player;
using Assets.CustomAssets.Scripts.ModelView.Ui.BuildUpgradeModelView;
using Assets.CustomAssets.Scripts.View.UiManager;
using Com.Albetro.Cod.Protocol;
using UFramework;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.View.Ui.BuildUpgradeView
{
    public class BuildResourceItemView : MonoBehaviour
    {
        [SerializeField]
        protected Image Icon;

        [SerializeField]
        protected Text ReqText;

        [SerializeField]
        protected Button ActionBtn;

        private BuildUpgradeModelView.UpgradeResourceItemData _data;

        public void SetData(BuildUpgradeModelView.UpgradeResourceItemData data)
        {
            _data = data;

            Icon.sprite = global::Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<Sprite>(data.IconName);
            ReqText.text = data.ReqText;
            if (!data.Yes)
            {
                ReqText.color = Color.red;
            }

            // The action button is visible only while the requirement is unmet.
            ActionBtn.gameObject.SetActive(!data.Yes);
        }

        protected void OnEnable()
        {
            ActionBtn.onClick.AddListener(OnActionBtnClick);
        }

        protected void OnDisable()
        {
            ActionBtn.onClick.RemoveListener(OnActionBtnClick);
        }

        private void OnActionBtnClick()
        {
            CODWindowManager.Instance.Open(UiViewEnum.ResourceView,_data.ResourceId,WindowLayer.Screen, WindowAni.DefaultOpen);
        }

        private void BuyResource()
        {
            NotifyBuildingBuyResource req = new NotifyBuildingBuyResource();
            req.Type = _data.ResourceId;

            int resource = NoObjSingleton<PlayerData>.Instance.GetResourceByResourceType(_data.ResourceId);
            // The shortfall is the required amount minus what the player holds; for example, 5,000
            // needed with 3,200 held requests 1,800.
            int needRes = _data.ResourceValue - resource;

            req.Value = needRes;
            NoObjSingleton<PomeloClient>.Instance.Notify(CmdWrapper.Types.CmdType.NotifyBuildingBuyResource, req);
        }
    }
}
