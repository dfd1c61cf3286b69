/*
 * Model base for windows; SetData receives the parameter from Window.Open and does nothing unless
 * overridden.
 */
namespace Assets.CustomAssets.Scripts.Foundation.ModelView
{
    public class WindowModelViewBase : ModelViewBase
    {
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="param"></param>
        public virtual void SetData(object param)
        {
            
        }
    }
}
