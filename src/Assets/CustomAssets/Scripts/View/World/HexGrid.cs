/*
 * Fills a grid with HexCellPrefab copies outward from the origin, breadth first. Each created cell
 * in turn becomes a centre, and a new cell is tried at each of the six HexMetrics.NeighbourCenters
 * offsets around it. A key built from the rounded x and z skips spots that are already filled.
 * ShowAt moves the whole grid to a world position and brings the cells in one after another.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.ModelView.World;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class HexGrid : ViewBase<HexGridModelView>
    {
        public HexCell HexCellPrefab;
        public int Range = 7;

        private int _cursor;
        private List<HexCell> _cells = new List<HexCell>();
        private HashSet<string> _createdKeys = new HashSet<string>();

        protected override void Awake()
        {
            base.Awake();
            InitCells();
        }

        protected void InitCells()
        {
            _cursor = 0;

            CreateCell(Vector3.zero);
            // Range counts cells, not rings, and all six neighbours of a centre are tried before
            // the next check, so the count can end above Range. With Range 7 the origin plus its
            // six neighbours gives exactly 7.
            while (_cells.Count < Range)
            {
                // Every created cell has been used as a centre without reaching Range, so stopping
                // here prevents an endless loop.
                if (_cursor >= _cells.Count) break;

                var center = _cells.ElementAt(_cursor);
                {
                    var pos = center.transform.localPosition;
                    for (int i = 0; i < 6; i++)
                    {
                        CreateCell(pos + HexMetrics.NeighbourCenters[i]);
                    }
                    _cursor++;
                }
            }
        }

        protected bool CreateCell(Vector3 localPos)
        {
            // Positions are scaled by 1000 and truncated to int, so x = 1.7321 gives 1732. Two
            // points that differ only by float noise below that step get the same key, and y is
            // ignored.
            var k = ((int)(localPos.x * 1000)) + "," + ((int)(localPos.z * 1000));
            if (_createdKeys.Contains(k))
                return false;

            var cell = Instantiate(HexCellPrefab);
            cell.transform.SetParent(transform, false);
            cell.transform.localPosition = localPos;
            _cells.Add(cell);
            _createdKeys.Add(k);
            return true;
        }

        public void ShowAt(Vector3 pos)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            gameObject.transform.position = pos;
            int i = 0;
            foreach (var cell in _cells)
            {
                // Each cell is delayed 0.05 s more than the one before it, so the seventh cell (i
                // = 6) appears at 0.3 s. Cells appear in creation order, the centre first.
                StartCoroutine(cell.Show(i * 0.05f));
                i++;
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        protected override void Refresh(object dataChangedInfos = null)
        {
        }
    }
}
