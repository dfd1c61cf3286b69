/*
 * Collects the transforms of colliders inside an axis-aligned cube. The cube is centred where the
 * ray through the screen centre hits, and its size comes from the distance to the top-right
 * corner's hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapTools : MonoBehaviour
{
    /// <summary>
    /// 拿到屏幕区域的侦测碰撞。
    /// </summary>
    /// <param name="delta">误差</param>
	public List<Transform> GetGameObjectWithCamera(Camera cam, int delta = 0)
    {
        // 屏幕宽度和高度的一半
        float y = Screen.width / 2;
        float x = Screen.height / 2;
        // 屏幕中央与右上角的射线
        Ray rayCenter = cam.ScreenPointToRay(new Vector2(y, x));
        RaycastHit hit;
        Ray rayRight = cam.ScreenPointToRay(new Vector2(y * 2, x * 2));
        RaycastHit rightHit;
        List<Transform> res = new List<Transform>();
        // If either ray misses, the method returns an empty list.
        if (Physics.Raycast(rayCenter, out hit) && Physics.Raycast(rayRight, out rightHit))
        {
            // 屏幕中心与右上角坐标的距离
            float dis = Vector3.Distance(hit.point, rightHit.point) + delta;
            // dis is the half-extent on each axis. For example, hits at (0,0,0) and (3,0,4) with
            // delta 0 give dis 5, so the box spans -5 to 5 on each axis.
            Collider[] collders = Physics.OverlapBox(hit.point,  dis * Vector3.one);
            foreach (Collider collider in collders)
                res.Add(collider.transform);
        }
        return res;
    }
}
