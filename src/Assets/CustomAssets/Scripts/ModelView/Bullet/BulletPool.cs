/*
 * Reuses projectile objects, grouped by prefab name. SwapnBullet hands out a pooled inactive copy
 * for that name, or instantiates a new one named like the prefab and parented to the pool.
 * DisSwapnBullet deactivates a projectile and files it under its name. A running count of
 * projectiles handed out is drawn on screen.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.ModelView.Bullet
{
    public class BulletPool : Singleton<BulletPool>
    {
        private readonly Dictionary<string, List<BaseBulletModelView>> _bulletPool =
            new Dictionary<string, List<BaseBulletModelView>>();

        private int _currentBulletNum;
        public BulletPool()
        {

        }

        public BaseBulletModelView SwapnBullet(Transform trans)
        {
            // The count rises for both reused and new projectiles, and falls on each return.
            _currentBulletNum++;
            if (_bulletPool.ContainsKey(trans.name) && _bulletPool[trans.name].Count > 0)
            {
                
                var tempBullet =_bulletPool[trans.name][0];
                _bulletPool[trans.name].Remove(tempBullet);
                tempBullet.gameObject.SetActive(true);
                return tempBullet;
            }
            
            //实例化
            BaseBulletModelView bb = Object.Instantiate(trans).GetComponent<BaseBulletModelView>();
            // The copy is renamed to the prefab name because Instantiate adds a clone suffix, and
            // the name is the key it returns under.
            bb.name = trans.name;
            bb.transform.SetParent(transform);
            return bb;
        }

        /// <summary>
        /// 取消挂载
        /// </summary>
        /// <param name="bb"></param>
        public void DisSwapnBullet(BaseBulletModelView bb)
        {
            _currentBulletNum--;
            bb.gameObject.SetActive(false);
            if (_bulletPool.ContainsKey(bb.name))
            {
                _bulletPool[bb.name].Add(bb);
            }
            else
            {
                List<BaseBulletModelView> tempList =new List<BaseBulletModelView>();
                tempList.Add(bb);
                _bulletPool.Add(bb.name,tempList);
            }
        }

        protected void OnGUI()
        {
            GUILayout.TextField("当前总弹数：" + _currentBulletNum);
            GUILayout.TextField("Q射击，空格持雷 再空格取消，右键丢出去");
        }
    }
}
