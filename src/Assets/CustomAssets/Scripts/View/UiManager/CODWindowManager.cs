/*
 * Narrows the inherited window manager to views named by UiViewEnum. Each view is opened and
 * closed through the string form of its enum value, and opening runs as a coroutine. Closing
 * checks PVEUIMap first, and views found there are only deactivated, not closed.
 */
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.UI;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.UiManager
{
    /// <summary>
    /// 窗口管理器
    /// </summary>
    public class CODWindowManager : WinManager
    {
        #region 单例方法

        //单例
        public new static CODWindowManager Instance
        {
            get
            {
                return (CODWindowManager)InstanceWin;
            }
        }

        #endregion

        /// <summary>
        /// 打开一个窗口
        /// </summary>
        /// <param name="data"></param>
        /// <param name="uiViewName"></param>
        public void Open(UiViewEnum uiViewName, object data = null, WindowLayer winLayer = WindowLayer.Screen, WindowAni ani = WindowAni.DefaultOpen)
        {
            // The enum's name is passed as the window name, so UiViewEnum.Home opens the window
            // named "Home".
            Utility.UtilityStartCoroutine(OpenWindow(uiViewName.ToString(), data, winLayer, ani));
        }

        public void InitPreloadFileList()
        {
            PreLoadList.Add("BuildingMenu");
            StartPreLoadFile();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="uiView"></param>
        public void CloseWindow(UiViewEnum uiView)
        {
            var name = uiView.ToString();
            // Views in PVEUIMap keep their objects and are just hidden. Other views are looked up
            // by name and closed without animation. A name with no open window is ignored.
            if (PVEUIMap.ContainsKey(name))
            {
                PVEUIMap[name].SetActive(false);
            }
            else
            {
                var view = GetWindowByName(name);
                if (view != null)
                {
                    Close(view,WindowAni.CloseAniNone);
                }
            }
        }
    }
}
