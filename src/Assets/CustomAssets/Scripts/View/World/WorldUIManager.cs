/*
 * Shows and hides popup GameObjects for the world view in response to static Action events that
 * other code invokes. OnEnable subscribes handlers for tile selection, hide-all, hide-by-name and
 * the attack click, and OnDisable removes the same four. Each shown popup is pushed onto a stack
 * and also recorded in a dictionary keyed by its GameObject name. Showing a new popup first
 * deactivates the popup at the top of the stack, which stays on the stack. Awake creates both
 * collections, so it must run before any of these events fire.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.World;
using Assets.CustomAssets.Scripts.ModelView.World;
using PathologicalGames;
using Assets.CustomAssets.Scripts.ModelView;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class WorldUIManager : MonoBehaviour
    {

        public static Action HideAllPopup;

        public static Action<string> HidePopup;

        /// <summary>
        /// Set in Awake to half the current screen resolution; for 1920x1080 this gives (960, 540,
        /// 0).
        /// </summary>
        public static Vector3 DesignScreenCenter;

        public static Action<WorldPoint, Vector3, float> UIEventSelectTile;

        public static Action AllPopupDismissed;

        public static Action UiClickSign;
        public static Action UiClickInfo;
        public static Action UiClickAttack;
        public static Action UiClickDetect;
        public static Action UiClickExpeditionStart;


        /// <summary>
        /// Holds the currently visible popups keyed by GameObject.name. Because ShowPopup uses
        /// Dictionary.Add, showing a popup whose name is already a key throws an ArgumentException.
        /// </summary>
        private Dictionary<string, GameObject> _activePopupList;

        public GameObject BuildingMenuUI;


        public GameObject PrepareExpeditionUI;

        /// <summary>
        /// Only read with Peek and emptied by Clear in OnHideAllPopup, so hidden popups remain in
        /// it.
        /// </summary>
        private Stack<GameObject> _popupStack;

        public void Awake()
        {
            _activePopupList = new Dictionary<string, GameObject>();
            _popupStack = new Stack<GameObject>();
            DesignScreenCenter = new Vector3(Screen.currentResolution.width / 2f,
                Screen.currentResolution.height / 2f, 0f);
        }

        public void OnEnable()
        {
            UIEventSelectTile += OnSelectTile;
            HideAllPopup += OnHideAllPopup;
            UiClickAttack += OnPrepareExpedition;
            HidePopup += OnHidePopup;
        }

        public void OnDisable()
        {
            UIEventSelectTile -= OnSelectTile;
            HideAllPopup -= OnHideAllPopup;
            UiClickAttack -= OnPrepareExpedition;
            HidePopup -= OnHidePopup;
        }


        // Use this for initialization
        void Start()
        {


        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// With no name, reports whether any popup is visible; with a name, reports whether that
        /// exact name is a key.
        /// </summary>
        public bool HasPopupActived(string name = null)
        {
            if (name == null)
            {
                return _activePopupList.Count > 0;
            }

            return _activePopupList.ContainsKey(name);
        }

        /// <summary>
        /// Names that are not keys are ignored. The popup's stack entry is left in place, so a
        /// later ShowPopup may deactivate it again.
        /// </summary>
        private void OnHidePopup(string name)
        {
            Debug.Log("OnHidePopup=" + name);
            if (_activePopupList.ContainsKey(name))
            {
                _activePopupList[name].SetActive(false);
                _activePopupList.Remove(name);
            }
        }


        private void OnPrepareExpedition()
        {
            ShowPopup(PrepareExpeditionUI);
        }

        private void OnSelectTile(WorldPoint wp, Vector3 tileScreenPos, float delay = 0.0f)
        {
        }


        void ShowPopup(GameObject obj)
        {
            HideLastPopup();
            _popupStack.Push(obj);
            obj.SetActive(true);
            _activePopupList.Add(obj.name, obj);
        }

        /// <summary>
        /// Pushes the popup at once but activates it, places it and registers it only after the
        /// delay. It runs only when started with StartCoroutine, and HasPopupActived reports false
        /// for it until the wait ends.
        /// </summary>
        IEnumerator ShowPopup(GameObject obj, Vector3 pos, float delay)
        {
            HideLastPopup();
            _popupStack.Push(obj);
            yield return new WaitForSeconds(delay);
            obj.SetActive(true);
            obj.transform.localPosition = pos;
            _activePopupList.Add(obj.name, obj);
        }

        /// <summary>
        /// Deactivates and unregisters the top popup without popping it, so repeated calls keep
        /// acting on the same object.
        /// </summary>
        void HideLastPopup()
        {
            if (_popupStack.Count > 0)
            {
                var obj = _popupStack.Peek();
                obj.SetActive(false);
                _activePopupList.Remove(obj.name);
            }
        }


        /// <summary>
        /// Deactivates only the popups still in the dictionary, then empties both collections.
        /// </summary>
        void OnHideAllPopup()
        {
            Debug.Log("OnHideAllPopup=");
            foreach (var item in _activePopupList)
            {
                item.Value.SetActive(false);
            }
            _activePopupList.Clear();
            _popupStack.Clear();
        }
    }
}
