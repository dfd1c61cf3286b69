/*
 * Keeps generated terrain centred on the ground point the main camera looks at. Awake starts a
 * coroutine that requests chunks within Radius of that point and waits until the generator reports
 * them available. After that, Update refreshes the terrain only when the looked-at point enters a
 * different chunk from the last one recorded.
 */
using System.Collections;
using TerrainGenerator;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.SeamlessTerrain
{
    public class TerrainBuilder : MonoBehaviour
    {
        public TerrainChunkGenerator Generator;

        private const int Radius = 4;
        private Vector2i _prevViewChunkPosition;

        private void Awake()
        {
            StartCoroutine(InitializeTerrain());
        }

        private void Update()
        {
            Vector3 viewCenter = GetViewCenter();
            var chunkPos = Generator.GetChunkPosition(viewCenter);

            // Update also runs while the startup coroutine is still waiting, so until that
            // coroutine records a position, any chunk unequal to the field's default value also
            // triggers a refresh.
            if (!chunkPos.Equals(_prevViewChunkPosition))
            {
                Generator.UpdateTerrain(viewCenter, Radius);
                _prevViewChunkPosition = chunkPos;
            }
        }

        /// <summary>
        /// 未开始地图数据的情况下就显示场景
        /// 再等到生成完毕
        /// </summary>
        private IEnumerator InitializeTerrain()
        {
            Vector3 vCenter = GetViewCenter();

            bool finished = false;
            Generator.UpdateTerrain(vCenter, Radius);

            do
            {
                finished = Generator.IsTerrainAvailable(vCenter);
                yield return null;
            } while (!finished);

            _prevViewChunkPosition = Generator.GetChunkPosition(vCenter);
        }

        // 获取屏幕中心到平面的地理位置
        private Vector3 GetViewCenter()
        {
            Ray ray = UnityEngine.Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
            Plane plane = new Plane(new Vector3(0, 1, 0), new Vector3(0, 0, 0));

            float distance;
            bool hit = plane.Raycast(ray, out distance);

            if (hit)
            {
                return ray.GetPoint(distance);
            }

            // If the view ray misses the y = 0 plane, reversing it finds the point on the plane
            // behind the camera along the same line.
            ray.direction *= -1;
            plane.Raycast(ray, out distance);

            return ray.GetPoint(distance);
        }
    }
}
