/*
 * Opens and closes UI prefabs through one global instance, InstanceWin, which Awake sets. Each
 * window is placed under a layer object chosen by WindowLayer. OpenWindow is a coroutine that
 * reuses an existing window or takes a preloaded or asynchronously loaded prefab, then
 * instantiates it, sends it "Open", parents and sizes it, and starts its animator. Screens and
 * popups are tracked in two stacks and are destroyed and unloaded when closed, while SinglePVEUI
 * windows live in PVEUIMap and are only hidden. The MaskLayer's visibility and sibling position
 * follow the screen stack. Awake must run before preloading or opening, because it creates the
 * preload collections.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.Res;
using Assets.CustomAssets.Scripts.Foundation.StateMachine;
using Assets.CustomAssets.Scripts.Foundation.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CustomAssets.Scripts.Foundation.UI
{
    public class WinManager : MonoBehaviour
    {
        [SerializeField]
        protected GameObject SinglePVEUI;
        [SerializeField]
        protected GameObject Screen;
        [SerializeField]
        protected GameObject Overlay;
        [SerializeField]
        protected GameObject Popup;
        [SerializeField]
        protected GameObject Guide;
        [SerializeField]
        protected GameObject Tip;
        [SerializeField]
        protected GameObject Error;
        [SerializeField]
        protected GameObject MaskLayer;
        [SerializeField]
        protected GameObject MaskUiLayer;
        public object DefaultParam;
        /// <summary>
        /// Open screens in the order they were opened. The code treats Peek as the current visible
        /// screen and Add as putting a window on top. Screens below the top may have been
        /// deactivated by HandleLastScreen.
        /// </summary>
        private StackList<GameObject> ScreenStacks = new StackList<GameObject>();
        /// <summary>
        /// Open popups. ClosePopup pops the top one, while Close and OnClose can remove any of
        /// them.
        /// </summary>
        private StackList<GameObject> PopupStacks = new StackList<GameObject>();
        /// <summary>
        /// SinglePVEUI windows keyed by view name. Closing one only deactivates it, so a later
        /// OpenWindow for the same name reuses that instance.
        /// </summary>
        public Dictionary<string, GameObject> PVEUIMap = new Dictionary<string, GameObject>();
        /// <summary>
        /// Set in Awake and cleared in OnDisable; OnEnable does not set it back to true.
        /// </summary>
        public static bool IsWinManagerReady;

        /// <summary>
        /// The Animator last touched by Close, ShowPeekScreen or PlayAni. Each call overwrites it,
        /// so it reflects only the most recent window.
        /// </summary>
        public Animator UiAnimator { get; private set; }

        public static WinManager InstanceWin { get; private set; }

        /// <summary>
        /// Loaded prefabs keyed by the short view name rather than the resolved path, so OpenWindow
        /// can find them by uiViewName and instantiate copies.
        /// </summary>
        public Dictionary<string, GameObject> PreloadFiles { get; private set; }

        public List<string> PreLoadList { get; private set; }

        public void Awake()
        {
            InstanceWin = this;
            DefaultParam = new object();
            PreloadFiles = new Dictionary<string, GameObject>();
            PreLoadList = new List<string>();
            IsWinManagerReady = true;
        }

        /// <summary>
        /// Starts one asynchronous load for each name in PreLoadList, so the list must be filled
        /// first. Entries appear only as callbacks finish, and a null result adds no entry; in both
        /// cases OpenWindow falls back to its own load.
        /// </summary>
        public void StartPreLoadFile()
        {
            foreach (var fileName in PreLoadList)
            {
                var path = FileUtil.GetFileFullPath(fileName);
                Assets.CustomAssets.Scripts.Foundation.Res.Assets.LoadAsync<GameObject>(path, obj =>
                {
                    if (obj != null)
                    {
                        this.PreloadFiles[fileName] = obj;
                    }
                }, true);
            }
        }


        public void CloseScreen()
        {
            // Closes the top screen through OnClose, which removes, destroys and unloads it and
            // updates the mask, and then activates whatever screen is now on top.
            GameObject peek = this.ScreenStacks.Peek();
            OnClose(peek);
            this.ShowPeekScreen();
        }

        public void ClosePopup()
        {
            // Pops and destroys the top popup. The mask is left alone because it follows only the
            // screen stack.
            GameObject gameObject = this.PopupStacks.Pop();
            this.UnloadAsset(gameObject);
        }

        public GameObject GetCurrentScreen()
        {
            return this.ScreenStacks.Peek();
        }

        public GameObject GetPopupScreen()
        {
            return this.PopupStacks.Peek();
        }

        public void CloseAll()
        {
            // Destroys every screen and popup and empties both stacks. PVE windows are only
            // hidden, so they stay registered in PVEUIMap. The mask is then hidden because the
            // screen count is zero.
            foreach (GameObject item in this.ScreenStacks)
            {
                this.UnloadAsset(item);
            }
            this.ScreenStacks.Clear();
            foreach (GameObject item2 in this.PopupStacks)
            {
                this.UnloadAsset(item2);
            }
            this.PopupStacks.Clear();
            foreach (var item in PVEUIMap.Values)
            {
                item.SetActive(false);
            }
            this.HandleMaskLayer();
        }

        public void CloseAllScreen()
        {
            // Same as CloseAll except that popups and PVE windows are left as they are.
            foreach (GameObject item in this.ScreenStacks)
            {
                this.UnloadAsset(item);
            }
            this.ScreenStacks.Clear();
            this.HandleMaskLayer();
        }

        public void CloseAllPopup()
        {
            foreach (GameObject item in this.PopupStacks)
            {
                this.UnloadAsset(item);
            }
            this.PopupStacks.Clear();
        }

        public void CloseCurrentScreen(GameObject screen)
        {
            // Removes the given screen from anywhere in the stack, not only the top, then reveals
            // the new top and recomputes the mask.
            this.ScreenStacks.Remove(screen);
            this.UnloadAsset(screen);
            this.ShowPeekScreen();
            this.HandleMaskLayer();
        }

        private void UnloadAsset(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            // Read before Destroy. OpenWindow renamed the window to its view name, so this is the
            // name passed to Assets.Unload.
            string name = obj.name;
            UnityEngine.Object.Destroy(obj);
            Assets.CustomAssets.Scripts.Foundation.Res.Assets.Unload(name);
        }

        public void Close(GameObject window, WindowAni ani = WindowAni.CloseAniNone)
        {
            // A tracked window that has an animation only gets UiAnimatorId set and stays in its
            // stack; removal is left to OnClose, which also runs when UiClosedState.ClosedUiAction
            // fires. Without an animation, OnClose runs at once.
            if (this.ScreenStacks.Contains(window) || this.PopupStacks.Contains(window))
            {
                if (ani != WindowAni.CloseAniNone)
                {
                    this.UiAnimator = window.GetComponent<Animator>();
                    this.UiAnimator.SetInteger("UiAnimatorId", (int)ani);
                }
                else
                {
                    this.OnClose(window);
                }
                return;
            }
            // For untracked windows, a PVE window is hidden for reuse and anything else is
            // destroyed without calling Assets.Unload.
            var notInPveMap = true;
            foreach (var item in this.PVEUIMap.Values)
            {
                if (item == window)
                {
                    notInPveMap = false;
                    window.SetActive(false);
                    break;
                }
            }
            if (notInPveMap)
            {
                UnityEngine.Object.Destroy(window);
            }
        }

        public void SetMaskLayerActive(bool active)
        {
            MaskLayer.GetComponent<Image>().raycastTarget = active;
        }

        public void SetMaskUiLayerActive(bool active)
        {
            MaskUiLayer.GetComponent<Image>().raycastTarget = active;
        }

        /// <summary>
        /// Coroutine that opens uiViewName on winLayer. For screens, the mask is forced on while
        /// loading and recomputed once the window is placed or the load fails.
        /// </summary>
        protected IEnumerator OpenWindow(string uiViewName, object data = null, WindowLayer winLayer = WindowLayer.Screen, WindowAni ani = WindowAni.DefaultOpen)
        {
            EDebug.Log("OpenWindow : " + uiViewName);
            if (winLayer == WindowLayer.Screen)
            {
                this.HandleMaskLayer(true);
            }
            GameObject window = null;
            bool AddViewFlag = true;
            // Only Screen and SinglePVEUI requests look for an existing window; other layers
            // always instantiate a new copy. GetWindowByName also searches PVE windows and popups,
            // so a Screen request can reuse one of those by name.
            if (winLayer == WindowLayer.Screen)
            {
                window = this.GetWindowByName(uiViewName);
            }
            else if (winLayer == WindowLayer.SinglePVEUI)
            {
                if (this.PVEUIMap.ContainsKey(uiViewName))
                {
                    window = this.PVEUIMap[uiViewName];
                }
            }
            if (window == null)
            {
                GameObject winGameObject = null;
                bool loadDone = false;
                // A preloaded prefab skips the asynchronous load, and the same prefab can be
                // instantiated again for later openings.
                if (PreloadFiles.ContainsKey(uiViewName))
                {
                    winGameObject = PreloadFiles[uiViewName];
                    loadDone = true;
                }
                else
                {
                    var path = FileUtil.GetFileFullPath(uiViewName);
                    Assets.CustomAssets.Scripts.Foundation.Res.Assets.LoadAsync<GameObject>(path, obj =>
                    {
                        winGameObject = obj;
                        loadDone = true;
                    }, true);
                }
                // Waits until the load callback reports back; a failed load ends this coroutine
                // and recalculates the mask.
                yield return new WaitUntil(() => loadDone);
                if (winGameObject == null)
                {
                    if (winLayer == WindowLayer.Screen)
                    {
                        this.HandleMaskLayer();
                    }
                    yield break;
                }
                // Instantiates a copy, so the loaded or preloaded prefab itself is never parented
                // or shown.
                window = UnityEngine.Object.Instantiate(winGameObject);

            }
            else
            {
                // An existing window is reused: nothing is instantiated, and the Screen branch
                // reorders the stack instead of pushing a new entry.
                AddViewFlag = false;
            }
            window.SetActive(true);
            // Replaces the instance's default name with the view name, which GetWindowByName
            // matches and UnloadAsset passes to Assets.Unload.
            window.name = uiViewName;
            // Null data is replaced by DefaultParam, so receivers never get null. RequireReceiver
            // makes Unity log an error when no component on the window has an Open method.
            window.SendMessage("Open", data ?? this.DefaultParam, SendMessageOptions.RequireReceiver);
            switch (winLayer)
            {
                case WindowLayer.SinglePVEUI:
                    // A window with no parent was just instantiated, so it is parented and
                    // registered once; a reused PVE window keeps its place.
                    if (window.transform.parent == null)
                    {
                        Utility.SetParentAndNormalized(this.SinglePVEUI.transform, window.transform);
                        PVEUIMap[uiViewName] = window;
                    }
                    break;
                case WindowLayer.Screen:
                    GameObject gameObject;
                    // For a new screen, the previous top is passed to HandleLastScreen, which may
                    // deactivate it, before the new window is added on top.
                    if (AddViewFlag)
                    {
                        Utility.SetParentAndNormalized(this.Screen.transform, window.transform);
                        if (ScreenStacks.Count >= 0)
                        {
                            gameObject = this.ScreenStacks.Peek();
                            this.HandleLastScreen(gameObject);
                        }
                        this.ScreenStacks.Add(window);
                    }
                    else if (ScreenStacks.Count >= 0)
                    {
                        gameObject = this.ScreenStacks.Peek();
                        // A reused screen that is not on top is moved to the top, and the old top
                        // is hidden first. If it is already on top, nothing changes.
                        if (gameObject != window)
                        {
                            ScreenStacks.Remove(window);
                            this.HandleLastScreen(gameObject);
                            ScreenStacks.Add(window);
                        }
                    }
                    this.HandleMaskLayer(false);
                    break;
                case WindowLayer.Overlay:
                    Utility.SetParentAndNormalized(this.Overlay.transform, window.transform);
                    break;
                case WindowLayer.Popup:
                    if (window.transform.parent == null)
                    {
                        Utility.SetParentAndNormalized(this.Popup.transform, window.transform);
                        PopupStacks.Add(window);
                    }
                    break;
                case WindowLayer.Guide:
                    Utility.SetParentAndNormalized(this.Guide.transform, window.transform);
                    break;
                case WindowLayer.Tip:
                    Utility.SetParentAndNormalized(this.Tip.transform, window.transform);
                    break;
                case WindowLayer.Error:
                    Utility.SetParentAndNormalized(this.Error.transform, window.transform);
                    break;
            }
            // Every layer is sized to the Screen layer's rect and centred, the same steps as
            // CommonUtils.AdaptationParent.
            window.transform.localScale = Vector3.one;

            window.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.GetComponent<RectTransform>().rect.width);
            window.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.GetComponent<RectTransform>().rect.height);
            window.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            // Only screens and popups animate; windows on other layers open without touching an
            // Animator.
            if (winLayer == WindowLayer.Screen || winLayer == WindowLayer.Popup)
            {
                this.PlayAni(ani, window);
            }

        }

        protected void OnEnable()
        {
            // Subscribed here and removed in OnDisable, so a disabled manager stops reacting to
            // closed-UI events.
            UiClosedState.ClosedUiAction += OnClose;
        }

        protected void OnDisable()
        {
            UiClosedState.ClosedUiAction -= OnClose;
            IsWinManagerReady = false;
        }

        private void ShowPeekScreen()
        {
            // Reactivates the new top screen, which HandleLastScreen may have hidden, and sets its
            // UiAnimatorId back to 0.
            GameObject gameObject = this.ScreenStacks.Peek();
            if (gameObject != null)
            {
                gameObject.SetActive(true);
                this.UiAnimator = gameObject.GetComponent<Animator>();
                this.UiAnimator.SetInteger("UiAnimatorId", 0);
            }
        }

        private void OnClose(GameObject gO)
        {
            // Remove reports whether gO was a screen. A screen refreshes the mask and reveals the
            // next top; any other window is dropped from the popup stack. The object is destroyed
            // and unloaded in both cases.
            bool wasScreen = this.ScreenStacks.Remove(gO);
            if (wasScreen)
            {
                this.UnloadAsset(gO);
                this.HandleMaskLayer();
                this.ShowPeekScreen();
            }
            else
            {
                this.PopupStacks.Remove(gO);
                this.UnloadAsset(gO);
            }
        }

        /// <summary>
        /// UiAnimator is set to the window's Animator, which is added here when missing.
        /// </summary>
        private void PlayAni(WindowAni ani, GameObject newWindow)
        {
            // The CanvasGroup is added whenever it is missing. The controller from
            // Animator/UiAnimator1 is assigned only to an Animator added here, so an existing
            // Animator keeps its own controller.
            if (newWindow.GetComponent<CanvasGroup>() == null)
            {
                newWindow.AddComponent<CanvasGroup>();
            }
            if (newWindow.GetComponent<Animator>() == null)
            {
                this.UiAnimator = newWindow.AddComponent<Animator>();
                this.UiAnimator.runtimeAnimatorController = Assets.CustomAssets.Scripts.Foundation.Res.Assets.Load<RuntimeAnimatorController>("Animator/UiAnimator1");
            }
            else
            {
                this.UiAnimator = newWindow.GetComponent<Animator>();
            }
            if (this.UiAnimator != null)
            {
                this.UiAnimator.SetInteger("UiAnimatorId", (int)ani);
            }
        }

        /// <summary>
        /// Hides the previous top screen unless its UiAnimatorId names a WindowAni value containing
        /// Close. A window without an Animator is never hidden. An id outside the enum converts to
        /// digits, contains no Close, and so is hidden.
        /// </summary>
        private void HandleLastScreen(GameObject lastWindow)
        {
            if (lastWindow == null)
            {
                return;
            }

            if (lastWindow.GetComponent<Animator>() != null)
            {
                Animator component = lastWindow.GetComponent<Animator>();
                WindowAni windowAni = (WindowAni)component.GetInteger("UiAnimatorId");
                string text = windowAni.ToString();
                if (!string.IsNullOrEmpty(text) && !text.Contains("Close"))
                {
                    lastWindow.SetActive(false);
                }
            }
        }

        /// <summary>
        /// With forceShow, the mask is shown and its sibling index is left alone. Otherwise it is
        /// visible only while any screen is open, and it moves to sibling index Count - 1 when two
        /// or more are open. For example, three screens give index 2, and zero or one give index 0.
        /// </summary>
        private void HandleMaskLayer(bool forceShow = false)
        {
            if (forceShow)
            {
                this.MaskLayer.gameObject.SetActive(true);
                return;
            }
            else
            {
                this.MaskLayer.gameObject.SetActive(this.ScreenStacks.Count > 0);
            }
            if (ScreenStacks.Count > 1)
            {
                this.MaskLayer.transform.SetSiblingIndex(ScreenStacks.Count - 1);
            }
            else
            {
                this.MaskLayer.transform.SetSiblingIndex(0);
            }
        }

        /// <summary>
        /// Searches PVEUIMap, then the screens, then the popups, and returns the first window whose
        /// name matches, active or not, or null if none does.
        /// </summary>
        public GameObject GetWindowByName(string uiViewName)
        {
            GameObject view = null;
            if (this.PVEUIMap.ContainsKey(uiViewName))
            {
                view = this.PVEUIMap[uiViewName];
            }
            if (view == null)
            {
                foreach (GameObject item in this.ScreenStacks)
                {
                    if (item.name == uiViewName)
                    {
                        view = item;
                        break;
                    }
                }
            }
            if (view == null)
            {
                foreach (GameObject item2 in this.PopupStacks)
                {
                    if (item2.name == uiViewName)
                    {
                        view = item2;
                        break;
                    }
                }
            }
            return view;
        }

        public bool CheckOpenWindow(string viewName)
        {
            // A window counts as open only if it is found and active itself, so a screen hidden
            // under another one reports false.
            bool result = false;
            GameObject gameObject = this.GetWindowByName(viewName);
            if (gameObject != null && gameObject.activeSelf)
            {
                result = true;
            }
            return result;
        }
    }
}
