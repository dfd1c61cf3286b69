/*
 * Lets the user pick a login server from a list of toggles or type a URL and port, then hands the
 * choice to NetHelper and switches to the loading scene. Refresh builds one toggle per UrlNameInfo
 * and copies the model's Url and Port into the input fields. The toggles, both input fields and
 * the confirm button all write into the same ModelView. On confirm, the model's values become
 * NetHelper.LoginUrl and LoginPort, and this view and its scene object are destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Foundation.NativeCaller;
using Assets.CustomAssets.Scripts.Foundation.UI;
using Assets.CustomAssets.Scripts.Model.NetHelper;
using Assets.CustomAssets.Scripts.ModelView.UiModelView;
using UnityEngine;
using UnityEngine.UI;
using Common = Assets.CustomAssets.Scripts.Foundation.Common.Utility; 
namespace Assets.CustomAssets.Scripts.View.Ui
{
    public class ServerSelectView : ViewBase<ServerSelectModelView>
    {
        #region props

        /// <summary>
        /// Every read calls Common.AddChild again with the shared _toggleList, the model's
        /// UrlNameInfoList, the prefab and the parent, placing toggles as last siblings.
        /// </summary>
        private List<Toggle> PropsInfoModelViewList { get { return Common.AddChild(_toggleList, ModelView.UrlNameInfoList, TogglePrefab, ToggleParentRectTransform, Common.AddChildAsLastSibling<Toggle>, null); } }

        #endregion
        #region fields
        [SerializeField] protected GameObject ServerSelectScene;
        [SerializeField] protected GameObject LoadingScene;
        [SerializeField] protected Toggle TogglePrefab;
        [SerializeField] protected RectTransform ToggleParentRectTransform;
        [SerializeField] protected InputField UrlInputField;
        [SerializeField] protected InputField PortInputField;
        [SerializeField] protected Button ConfirmButton;
        [SerializeField] protected ToggleGroup ToggleGroup;
        [SerializeField] protected Toggle ReleaseUserCenter;
        [SerializeField] protected Toggle OverrideLogin;

        private readonly List<Toggle> _toggleList = new List<Toggle>();
        /// <summary>
        /// Maps each toggle passed to ProcessToggle to the server entry it shows, so a toggle event
        /// can be turned back into a Url and Port.
        /// </summary>
        private readonly Dictionary<Toggle, ServerSelectModelView.UrlNameInfo> _toggleUrlNameInfoDictionary = new Dictionary<Toggle, ServerSelectModelView.UrlNameInfo>();

        #endregion

        protected override void Refresh(object dataChangedInfos = null)
        {
            Common.RefreshComponentList(PropsInfoModelViewList, ModelView.UrlNameInfoList, ProcessToggle);
            UrlInputField.text = ModelView.Url;
            PortInputField.text = ModelView.Port.ToString();
        }

        protected override void Init()
        {
        }
        private void OnReleaseUserCenterChange(bool value)
        {
        }
        private void OnOverrideLogin(bool value)
        {
        }

        /// <summary>
        /// Listeners are added here and removed in OnDisable, so enabling the view again does not
        /// register them twice.
        /// </summary>
        protected void OnEnable()
        {
            ConfirmButton.onClick.AddListener(OnConfirmButtonClick);
            UrlInputField.onValueChanged.AddListener(OnUrlInputFieldChange);
            PortInputField.onValueChanged.AddListener(OnPortInputFieldChange);
            NoObjSingleton<NativeController>.Instance.DestoryLoadingSplash();
        }

        protected void OnDisable()
        {
            ConfirmButton.onClick.RemoveListener(OnConfirmButtonClick);
            UrlInputField.onValueChanged.RemoveListener(OnUrlInputFieldChange);
            PortInputField.onValueChanged.RemoveListener(OnPortInputFieldChange);
        }

        private void ProcessToggle(Toggle toggle, ServerSelectModelView.UrlNameInfo urlNameInfo)
        {
            // Clears earlier handlers so that a toggle reused across refreshes keeps a single
            // OnToggleValueChanged listener, and so that setting isOn below raises no callback.
            toggle.onValueChanged.RemoveAllListeners();

            // A toggle starts on only when both Url and Port match the model; for example, the
            // same Url with Port 8080 against 8081 leaves it off.
            toggle.isOn = urlNameInfo.Url == ModelView.Url && urlNameInfo.Port == ModelView.Port;

            toggle.GetComponentInChildren<Text>().text = urlNameInfo.Name;

            toggle.onValueChanged.AddListener(OnToggleValueChanged);

            toggle.group = ToggleGroup;

            _toggleUrlNameInfoDictionary[toggle] = urlNameInfo;
        }

        private void OnToggleValueChanged(bool value)
        {
            // Url is cleared on every event, so a switch-off leaves it null. A switch-on then
            // looks for an active toggle that is on; if none is found, Url ends null and Port ends
            // 0.
            ModelView.Url = null;
            if (!value)
            {
                return;
            }
            
            Toggle trueToggle = _toggleUrlNameInfoDictionary.Keys.FirstOrDefault(pair => pair.gameObject.activeInHierarchy && pair.isOn);
            ModelView.Url = trueToggle == null ? null : _toggleUrlNameInfoDictionary[trueToggle].Url;
            ModelView.Port = trueToggle == null ? 0 : _toggleUrlNameInfoDictionary[trueToggle].Port;
        }

        private void OnUrlInputFieldChange(string value)
        {
            ModelView.Url = value;
        }

        private void OnPortInputFieldChange(string value)
        {
            // int.TryParse yields 0 for null, an empty string or non-numeric text, and for
            // values outside the int range.
            int port;
            int.TryParse(value, out port);
            ModelView.Port = port;
        }

        private void OnConfirmButtonClick()
        {

             NetHelper.LoginUrl = ModelView.Url;
             NetHelper.LoginPort = ModelView.Port;

            ServerSelectScene.SetActive(false);
            gameObject.SetActive(false);

            // SetActive(false) above hides both objects at once and runs OnDisable. Destroy only
            // takes effect at the end of the frame, so the rest of this method still runs.
            Destroy(ServerSelectScene);
            Destroy(gameObject);

            LoadingScene.SetActive(true);
        }
    }
}
