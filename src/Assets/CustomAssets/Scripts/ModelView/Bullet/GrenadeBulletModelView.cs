using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    /// <summary>
    /// 手榴弹 抛物线
    /// </summary>
    public class GrenadeBulletModelView : BaseBulletModelView
    {
        /// <summary>
        /// 投掷点
        /// </summary>
        public Vector3 StartPoint;
        /// <summary>
        /// 落点
        /// </summary>
        public Vector3 EndPoint;
        /// <summary>
        /// 时间到了再爆炸
        /// </summary>
        public float BoomTime = 3;
        //爆炸范围
        public float BoomRadius = 3;
        /// <summary>
        /// 弯曲高度
        /// </summary>
        public int MaxHeight;
        /// <summary>
        /// 爆炸伤害
        /// </summary>
        public float BoomPower = 3;

        /// <summary>
        /// Ignores data and only tells listeners the bullet changed.
        /// </summary>
        public override void SetData(object data)
        {
            SafePostDataChangeEvent();
        }
    }
}
