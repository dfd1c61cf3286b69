/*
 * A debug panel hooks its buttons, toggle and input fields to handlers when enabled and unhooks
 * them when disabled, then builds one button per configured menu item, each of which activates
 * that item's object when pressed. Other controls load the world map scene, flip the FPS display,
 * set the loading scene's first-play flag, clear or overwrite stored player prefs, and pass a
 * typed id to a formation scene object. Generated buttons are cached in a static dictionary keyed
 * by item, so they persist across enable cycles.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.View.Formation;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.DebugMenu
{
    /// <summary>
    /// 调试菜单控制器
    /// </summary>
    public class DebugMenuController : Singleton<DebugMenuController>
    {
        #region Serializable Fields
        [SerializeField] protected DebugMenuItemBase[] DebugMenuItems;
        [SerializeField] protected Button CloseButton;
        [SerializeField] protected Button BtnSkip;
        [SerializeField] protected DebugMenuItemButton DebugMenuItemButtonPrefab;
        [SerializeField] protected Transform ButtonsParent;

        [SerializeField] protected Toggle FpsToggle;
        [SerializeField] protected Button ResetFirstLoginButton;
        [SerializeField] protected Button ResetAccountButton;
        [SerializeField] protected Button ResetAccountIdBtn;
        /// <summary>
        /// Static, so entries outlive disabling, re-enabling and the controller instance itself;
        /// InitMenuItem reuses entries rather than creating a second button for an item it has
        /// seen.
        /// </summary>
        public static Dictionary<DebugMenuItemBase, GameObject> ItemsObjDic = new Dictionary<DebugMenuItemBase, GameObject>();
        [SerializeField] protected InputField ResetAccountIdInput;
        [SerializeField] protected InputField FormationRectIdInput;
        [SerializeField] protected Button FormationRectOutputBtn;
        #endregion

        protected void OnEnable()
        {
            CloseButton.onClick.AddListener(OnCloseButton);
            BtnSkip.onClick.AddListener(OnSkip);

            FpsToggle.onValueChanged.AddListener(OnFpsToggleValueChange);
            ResetFirstLoginButton.onClick.AddListener(OnResetFirstLoginButton);
            ResetAccountButton.onClick.AddListener(OnResetAccountButton);
            ResetAccountIdBtn.onClick.AddListener(OnResetAccountIdClick);
            // Refreshed on each enable; when the key is absent GetInt returns 0, so the field
            // shows "0".
            ResetAccountIdInput.text = PlayerPrefs.GetInt("RandomUserId").ToString();
            FormationRectOutputBtn.onClick.AddListener(OnFormationOutputClick);
            InitMenuItem();
        }

        protected override void OnDisable()
        {
            CloseButton.onClick.RemoveListener(OnCloseButton);
            BtnSkip.onClick.RemoveListener(OnSkip);

            FpsToggle.onValueChanged.RemoveListener(OnFpsToggleValueChange);
            ResetFirstLoginButton.onClick.RemoveListener(OnResetFirstLoginButton);
            ResetAccountButton.onClick.RemoveListener(OnResetAccountButton);
            ResetAccountIdBtn.onClick.RemoveListener(OnResetAccountIdClick);
            FormationRectOutputBtn.onClick.RemoveListener(OnFormationOutputClick);
        }

        /// <summary>
        /// Runs on every enable: for each item it makes sure a live button exists, then sets the
        /// button's label and click action again.
        /// </summary>
        private void InitMenuItem()
        {
            foreach (var item in DebugMenuItems)
            {
                if (!ItemsObjDic.ContainsKey(item))
                {
                    GameObject go = Instantiate(DebugMenuItemButtonPrefab.gameObject);
                    go.transform.SetParent(ButtonsParent);
                    go.transform.localScale = Vector3.one;
                    // SetParent keeps the world transform by default, so scale and position are
                    // reset to place the button at the parent's origin at unit scale.
                    go.transform.localPosition = Vector3.zero;
                    ItemsObjDic.Add(item, go);
                }

                // Handles a key whose GameObject has been destroyed, for example by a scene
                // unload; Unity's equality reports destroyed objects as null, so a replacement
                // button is made.
                if (ItemsObjDic[item] == null)
                {
                    GameObject go = Instantiate(DebugMenuItemButtonPrefab.gameObject);
                    go.transform.SetParent(ButtonsParent);
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    ItemsObjDic[item] = go;
                }

                // Copied into a local so each click delegate captures its own item.
                DebugMenuItemBase item1 = item;
                ItemsObjDic[item].GetComponent<DebugMenuItemButton>().SetData(item.GetItemButtonName(), delegate
                {
                    item1.gameObject.SetActive(true);
                });
            }
        }

        #region Button Actions
        private void OnCloseButton()
        {
            gameObject.SetActive(false);
        }

        private void OnSkip()
        {
            SceneManager.LoadScene("WorldMapScene");
        }
        #endregion

        #region Other Controllers
        /// <summary>
        /// The new value is not read; each change calls ToggleFps once.
        /// </summary>
        private void OnFpsToggleValueChange(bool isOn)
        {
            FPS.Instance.ToggleFps();
        }

        private void OnResetFirstLoginButton()
        {
            LoadingSceneFirstPlayItem.SetFirstPlay(true);
        }

        private void OnResetAccountButton()
        {
            // Removes every PlayerPrefs key, including the RandomUserId shown in the id field.
            PlayerPrefs.DeleteAll();
        }

        private void OnResetAccountIdClick()
        {
            int accountId;
            // Text that is not a number or does not fit in an int, such as "abc" or "99999999999",
            // fails to parse and leaves the stored id unchanged.
            if (int.TryParse(ResetAccountIdInput.text, out accountId))
            {
                PlayerPrefs.SetInt("RandomUserId", accountId);
            }
        }

        private void OnFormationOutputClick()
        {
            // Find returns only an active object with this exact name; if none is found, or it
            // lacks the component, a message is logged and nothing else happens.
            GameObject formationS = GameObject.Find("FormationSceneMain");
            if (null == formationS)
            {
                Debug.Log("没有找到布阵场景");
                return;
            }

            FormationSceneMain formation = formationS.GetComponent<FormationSceneMain>();
            if (null == formation)
            {
                Debug.Log("没有找到布阵场景");
                return;
            }

            formation.ShowIdXy(FormationRectIdInput.text);
        }
        #endregion
    }
}
