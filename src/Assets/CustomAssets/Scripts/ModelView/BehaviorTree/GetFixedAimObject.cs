/*
 * Decides whether this shot misses and, if it does, how far to shift the aim point. The owning
 * Unit's CurrentHitRate is treated as a value out of 100000. A random roll above that fraction
 * counts as a miss. On a miss, the shooter-to-target direction in the XZ plane is turned by a
 * small random angle, stretched 3 to 4 units past the target, and stored as an offset from the
 * target's position. On a hit, or when there is no Unit, a zero offset is stored. The task always
 * returns Success.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Opsive.ThirdPersonController.Wrappers;

using Assets.CustomAssets.Scripts.ModelView.PVEModelView;

namespace Assets.CustomAssets.Scripts.ModelView.BehaviorTree
{
    /// <summary>
    /// 行为树获取动态的瞄准距离偏移量Task
    /// </summary>
    [TaskCategory("Customization")]
    public class GetFixedAimObject : Action
    {
        [SerializeField] protected SharedGameObject OriginalAimTarget;
        [SerializeField] protected SharedVector3 StoredAimTargetOffset;


        /// <summary>
        /// These bounds are in radians because the value is added to an angle passed to Cos/Sin:
        /// 0.02 to 0.07 is roughly 1.1 to 4 degrees of deflection, with a random sign applied
        /// below.
        /// </summary>
        [SerializeField] protected SharedFloat RandomAngleMin=0.02f;
        [SerializeField] protected SharedFloat RandomAngleMax =0.07f;
        public override TaskStatus OnUpdate()
        {
            base.OnUpdate();
            Vector3 offset = Vector3.zero;
            Unit unit=this.GetComponent<Unit>();
            if (unit!=null)
            {
                //命中率如果不为100
                if (unit.CurrentHitRate<100000)
                {
                    //没有命中时需要，稍微偏移位置。
                    //小于随机命中率，就是未命中
                    var probability = UnityEngine.Random.value;
                    // For example, CurrentHitRate 80000 gives a threshold of 0.8, so a roll above
                    // 0.8 (about one shot in five) is a miss.
                    if (probability>unit.CurrentHitRate/100000.0f)
                    {
                        // OriginalAimTarget.Value must be set here; only the length of this vector
                        // is used, as Distance.
                        var distanceVector3 = this.transform.position - OriginalAimTarget.Value.transform.position;
                        float radian = UnityEngine.Random.Range(RandomAngleMin.Value, RandomAngleMax.Value);
                        if (UnityEngine.Random.value>0.5f)
                        {
                            radian = -radian;
                        }
                        var Distance = distanceVector3.magnitude;
                        //横向为x轴，纵向为z轴
                        var angle = Mathf.Acos((OriginalAimTarget.Value.transform.position.x - this.transform.position.x) / Distance);
                        var angle1 = Mathf.Asin((OriginalAimTarget.Value.transform.position.z - this.transform.position.z) / Distance);
                        var angle2 = Mathf.Asin((-OriginalAimTarget.Value.transform.position.z + this.transform.position.z) / Distance);
                        int positive=1;
                        // Acos of dx/Distance loses the sign of dz, so the two Asin values for +dz
                        // and -dz decide it. For example, dx=0 and dz=-10 give angle=π/2,
                        // angle1=-π/2 and angle2=π/2. angle2 is closer, so positive=-1 and the
                        // sine term points back toward the target's side.
                        if (Mathf.Abs(angle1 - angle)>Mathf.Abs(angle2 - angle))
                        {
                            positive = -1;
                        }
                        // This uses the int overload of Random.Range, whose maximum is exclusive,
                        // so it adds exactly 3 or 4 units.
                        Distance = Distance + UnityEngine.Random.Range(3, 5);
                        // The offset is the rotated, extended point minus the target's own
                        // position; y is left at zero.
                        offset.x = this.transform.position.x + Distance * Mathf.Cos(angle + radian) - OriginalAimTarget.Value.transform.position.x;
                        offset.z = this.transform.position.z + positive * Distance * Mathf.Sin(angle + radian) - OriginalAimTarget.Value.transform.position.z ;
                    }
                }
            }
            // This is written on every run, so a hit clears an offset left over from an earlier
            // miss.
            StoredAimTargetOffset.Value = offset;
            return TaskStatus.Success;
        }
    }
}
