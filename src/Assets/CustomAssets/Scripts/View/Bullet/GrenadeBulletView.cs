/*
 * Drives a thrown grenade: it draws an arc preview, launches the rigidbody with a computed
 * impulse, and explodes after BoomTime. Shoot runs DrawLine first because DrawLine sets tmpHeight,
 * the apex offset that findInitialVelocity aims for. Boom pushes nearby rigidbodies, damages
 * soldiers and returns the bullet to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.ModelView;
using Assets.CustomAssets.Scripts.ModelView.Bullet;
using Assets.CustomAssets.Scripts.View.Bullet;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.bullet
{
	public class GrenadeBulletView : BaseBulletView
	{
        [SerializeField] protected LineRenderer Line;
        [SerializeField] protected Rigidbody Rig;
        [SerializeField] protected float Damage = 5f;
        /// <summary>
        /// Arc height from the last DrawLine; it is at least 2 because the divisor is always
        /// positive.
        /// </summary>
        private float tmpHeight;
        private readonly List<Vector3> _posList = new List<Vector3>();

        protected override void Refresh(object dataChangedInfos = null)
        {
            base.Refresh(dataChangedInfos);
            Line.positionCount = 0;
        }

        public void DrawLine()
        {
            _posList.Clear();

            float totalDistance = Vector3.Distance(((GrenadeBulletModelView)ModelView).StartPoint, ((GrenadeBulletModelView)ModelView).EndPoint);
            // Distance divided by MaxHeight, or by 3 when MaxHeight is not positive, plus 2: 12
            // units with MaxHeight 0 gives 6.
            tmpHeight = totalDistance / (((GrenadeBulletModelView)ModelView).MaxHeight <= 0 ? 3 : ((GrenadeBulletModelView)ModelView).MaxHeight) + 2;
            Vector3 dir = ((GrenadeBulletModelView)ModelView).EndPoint - ((GrenadeBulletModelView)ModelView).StartPoint;
            dir = dir.normalized;
            // One point per whole unit on half a sine wave: 12 units give 13 points 15 degrees
            // apart, peaking at 6 when i is 6. Heights are absolute y values.
            float offsetAngle = 180f / totalDistance;
            for (int i = 0; i <= totalDistance; i++)
            {

                Vector3 pos = ((GrenadeBulletModelView)ModelView).StartPoint + dir * i;
                float height = tmpHeight * Mathf.Sin(Mathf.Deg2Rad * i * offsetAngle);
                _posList.Add(new Vector3(pos.x, height, pos.z));
            }
            Line.positionCount = _posList.Count;
            // Tiles the texture once per point.
            Line.material.SetTextureScale("_MainTex", new Vector2(_posList.Count, 1)); 
            Line.SetPositions(_posList.ToArray());
        }

        public void Shoot()
        {
            DrawLine();
            var v = findInitialVelocity(((GrenadeBulletModelView)ModelView).StartPoint, ((GrenadeBulletModelView)ModelView).EndPoint,
    tmpHeight, 0.11f);
            // With ForceMode.Impulse, the velocity gained is v divided by the rigidbody's mass.
            Rig.AddForce(v, ForceMode.Impulse);
            StartCoroutine(Boom());
        }

        IEnumerator Boom()
        {
            yield return new WaitForSeconds(((GrenadeBulletModelView)ModelView).BoomTime);
            Collider[] colliders = Physics.OverlapSphere(transform.position, ((GrenadeBulletModelView)ModelView).BoomRadius);
            foreach (var item in colliders)
            {
                // Colliders with a Rigidbody get an explosion push with upward modifier 3;
                // soldiers lose Damage cast to int, so 5.9 removes 5.
                if (item.GetComponent<Rigidbody>())
                {
                    item.attachedRigidbody.AddExplosionForce(((GrenadeBulletModelView)ModelView).BoomPower, transform.position,
                                ((GrenadeBulletModelView)ModelView).BoomRadius, 3, ForceMode.Impulse);
                }
                if (item.GetComponent<SoldierBaseModelView>())
                {
                    item.GetComponent<SoldierBaseModelView>().Hp -= (int)Damage;
                }
            }
            Singleton<BulletPool>.Instance.DisSwapnBullet(ModelView);
        }

        private Vector3 findInitialVelocity(Vector3 startPosition, Vector3 finalPosition, float maxHeightOffset = 0, float rangeOffset = 0.11f) {
            Vector3 initialVelocity = new Vector3();
		    Vector3 toTarget = new Vector3 (finalPosition.x, 0f, finalPosition.z) - new Vector3 (startPosition.x, 0f, startPosition.z);

		    float range = toTarget.magnitude; range += rangeOffset;
		    Vector3 direction = toTarget.normalized;           
            // The apex is the target height plus the offset, never below the start height; an
            // offset of at least 2 keeps the fall time, and so totalTime, above zero.
            float endHeight = finalPosition.y + maxHeightOffset;
            if (endHeight < startPosition.y)
            {
                endHeight = startPosition.y;
            }

            // v = sqrt(2·|g|·h), with gravity y negative. With g = -9.81, both ends at y 0 and
            // offset 6, this gives about 10.85.
            float Vy = -2 * Physics.gravity.y * (endHeight - startPosition.y);
		    if (Vy < 0) { Vy = 0; }
		    initialVelocity.y = Mathf.Sqrt (Vy);

		    Vy = -2 * (endHeight - startPosition.y) / Physics.gravity.y;
		    if (Vy < 0) { Vy = 0; }
		    // Rise and fall times are sqrt(2h/|g|), about 1.106 s each in that example.
		    float T_rise = Mathf.Sqrt(Vy);

		    Vy = -2 * (endHeight - finalPosition.y) / Physics.gravity.y;
		    if (Vy < 0) { Vy = 0; }
		    float T_fall = Mathf.Sqrt(Vy);

		    float totalTime = T_rise + T_fall;
		    // A flat range of 10 plus 0.11 over 2.212 s gives about 4.57.
		    float horizSpeed = range / totalTime;

		    initialVelocity.x = horizSpeed * direction.x;
		    initialVelocity.z = horizSpeed * direction.z;
            
		    return initialVelocity;
        }
    }
}
