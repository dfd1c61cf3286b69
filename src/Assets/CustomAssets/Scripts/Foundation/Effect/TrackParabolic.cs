/*
 * Flies an object along an arc between two points. FireParabolic adds the component when needed
 * and starts it through Fire. Update then moves x/z toward the target at constant speed and raises
 * y along the arc. On arrival it places the object at the target height, runs the end action once
 * and deactivates the object.
 */
using System;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.Effect
{
    /// <summary>
    /// 抛物线位移
    /// </summary>
    public class TrackParabolic : MonoBehaviour
    {
        //计算使用坐标
        private Vector2 _v2Temp;

        private Vector2 _v2Aim;

        //整体路程
        private float _fS;

        //整体速度
        private float _fSpeed;

        private float _fY;

        private Action _actEnd;

        private Vector3 _v3Last;

        private float _fH = 10.5f;

        private float _fT = 0.5f;

        private float _y = 0;

        /// <summary>
        /// 抛物线的飞！
        /// </summary>
        /// <param name="bullet">子弹</param>
        /// <param name="sender">发射位置</param>
        /// <param name="target">目标</param>
        /// <param name="high">抛物线高</param>
        /// <param name="time">Y轴持续时间</param>
        /// <param name="actEnd">到达之后执行</param>
        public static void FireParabolic(GameObject bullet , Vector3 sender , Vector3 target, float high, float time , Action actEnd)
        {
            var at =bullet.GetComponent<TrackParabolic>();

            if (at == null)
            {
                bullet.AddComponent<TrackParabolic>();
                 at =bullet.GetComponent<TrackParabolic>();
            }
            
            at.Fire(sender , target , high, time , actEnd);
        }

        protected void Update()
        {
            if (_v2Temp != _v2Aim)
            {
                // The Vector2 values pass through Vector3.MoveTowards by implicit conversion, so
                // world x/z are held in the Vector2's x/y.
                _v2Temp = Vector3.MoveTowards(_v2Temp, _v2Aim, Time.deltaTime * _fSpeed);
                _fY = Mathf.Abs(Vector3.Distance(_v2Temp, _v2Aim) - _fS / 2) / _fS * 2;
                // Height = H·(1 − u²) + target y, where u is 1 at both ends and 0 halfway; H = 4
                // with a target y of 0 gives 4 at the midpoint and 0 at the ends.
                _fY = _fH - _fY * _fY * _fH + _y;
                transform.position = new Vector3(_v2Temp.x, _fY, _v2Temp.y);
                transform.right = transform.position - _v3Last;
                _v3Last = transform.position;
            }
            else
            {
                transform.position = new Vector3(_v2Temp.x, _y, _v2Temp.y);
                if (_actEnd != null)
                {
                    _actEnd();
                    // Clearing the action keeps it from running again on a later arrival.
                    _actEnd = null;
                }
                gameObject.SetActive(false);
            }
        }

        private void Fire(Vector3 vbase, Vector3 vaim, float h,float t, Action act)
        {
            this.gameObject.SetActive(true);
            _fH = h;
            _fT = t;
            // The arc is measured from the target's height, not the launch height, so the first
            // frame moves the object onto that base.
            _y = vaim.y;
            this.transform.position = vbase;
            _v2Aim = new Vector2(vaim.x, vaim.z);
            _v2Temp = new Vector2(transform.position.x, transform.position.z);
            _fS = Vector3.Distance(_v2Temp, _v2Aim);
            if (_fT <= 0)
            {
                _fT = 0.1f;
            }
            // Speed covers the ground distance in t seconds, so 6 units with t = 0.5 gives 12
            // units per second; t ≤ 0 is treated as 0.1.
            _fSpeed = _fS / _fT;
            _fY = 0;

            _v3Last = transform.position;

            // A null action leaves any earlier end action in place.
            if (act != null)
            {
                _actEnd = act;
            }
        }

    }
}
