/*
 * Window view whose Open forwards a parameter to its model's SetData and whose Close hands the
 * GameObject and an animation choice to WinManager.InstanceWin.
 */
using Assets.CustomAssets.Scripts.Foundation.UI;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public abstract class Window<T> : ViewBase<T> where T : WindowModelViewBase
    {
        /// <summary>
        /// 打开窗口
        /// </summary>
        /// <param name="param"></param>
        public virtual void Open(object param = null)
        {
            // Goes through the ModelView getter, so the model is resolved here if needed; with no
            // model on the GameObject this call throws.
            ModelView.SetData(param);
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="param"></param>
        public virtual void Close(WindowAni ani = WindowAni.CloseAniNone, object param = null)
        {
            WinManager.InstanceWin.Close(gameObject, ani);
        }

        /// <summary>
        /// 入场动画结束后调用
        /// </summary>
        public virtual void StartAnimationCompleted()
        {
            
        }
    }
}
