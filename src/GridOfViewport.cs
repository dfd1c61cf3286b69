/*
 * Instantiates hex cells over a block 60 tiles wide, starting at the viewport's top-left
 * coordinate. A coroutine builds it one row per frame.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;

// 渲染视野范围内的格子

public class GridOfViewport : MonoBehaviour
{
    public Assets.CustomAssets.Scripts.View.World.WorldMapView MapView;
    public Assets.CustomAssets.Scripts.View.World.HexCell HexCellPrefab;

    List<Assets.CustomAssets.Scripts.View.World.HexCell> _cells = new List<Assets.CustomAssets.Scripts.View.World.HexCell>();

    void Start()
    {
        StartCoroutine(InitCells());
    }

    IEnumerator InitCells()
    {
        var vp = MapView.ModelView.ViewportArea;

        var cur = vp.LeftTop;


        // i counts cells. Every 60 X steps, X wraps back to the left edge, Z advances by one and
        // the coroutine yields a frame, so 3120 cells make 52 rows.
        for (int i = 0; i < 3120; )
        {
            CreateCell(WorldMapHelper.GetPositionByCoord(cur));

            cur.X += 1;
            if (cur.X >= vp.LeftTop.X + 60)
            {
                cur.X -= 60;
                cur.Z += 1;

                yield return null;
            }

            ++i;
        }

        yield return null;
    }

    /// <summary>
    /// Each cell is parented to this object, activated and tracked in _cells; the method returns
    /// true every time.
    /// </summary>
    protected bool CreateCell(Vector3 worldPos)
    {
        Assets.CustomAssets.Scripts.View.World.HexCell cell = Instantiate(HexCellPrefab, worldPos,
            HexCellPrefab.transform.rotation, transform);

        cell.gameObject.SetActive(true);
        _cells.Add(cell);
        return true;
    }
}
