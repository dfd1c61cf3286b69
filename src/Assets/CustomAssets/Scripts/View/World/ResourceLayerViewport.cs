/*
 * Covers the map viewport with a pool of tile sprites keyed by tile coordinate. On the first
 * ViewportMoved event, Init creates one tile per coordinate over several frames. Later events run
 * UpdateViewport, which reuses tiles whose coordinates left the viewport for newly uncovered ones
 * and creates tiles only when none are spare. Both walk the same fixed number of coordinates row
 * by row from ViewportArea.LeftTop, VIEWPORT_WIDTH per row. _isRefreshing keeps a second pass from
 * starting while one is running.
 */
using Assets.CustomAssets.Scripts.ModelView.World;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Foundation.ModelView;
using Assets.CustomAssets.Scripts.Model.World;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.CustomAssets.Scripts.View.World
{
    public class ResourceLayerViewport : MonoBehaviour
    {
        public WorldMapView MapView;
        
        public GameObject ResourceTilePrefab;
        /// <summary>
        /// Copied from the dictionary each frame so the tile count can be seen in the Inspector.
        /// </summary>
        public int TileCount = 0;

        private bool _inited;
        private bool _isRefreshing;

        [HideInInspector]
        public const string RES_PREFIX = "Prefabs/UI/Features/MonsterInfo/Sprites/";
        
        private Dictionary<TileCoordinate, SpriteRenderer> ViewTiles;

        void Awake()
        {
            _inited = false;
            _isRefreshing = false;
            ViewTiles = new Dictionary<TileCoordinate, SpriteRenderer>();
        }

        // Use this for initialization
        void Start () {
	
        }

        void OnEnable()
        {
            // Subscribed while enabled and removed in OnDisable, so an inactive layer ignores
            // viewport moves.
            WorldMapModelView.ViewportMoved += RefreshView;
        }

        void OnDisable()
        {
            WorldMapModelView.ViewportMoved -= RefreshView;
        }
        
        // Update is called once per frame
        void Update () {
            TileCount = ViewTiles.Count;
        }

        void RefreshView()
        {
            // A move that arrives during a pass is logged and dropped, not queued, including moves
            // while Init is still spreading over frames.
            if (_isRefreshing)
            {
                Debug.LogError("update layer before refreshing is finished");
                return;
            }
            if (!_inited)
            {
                StartCoroutine(Init());
            }
            else 
            {
                StartCoroutine(UpdateViewport());
            }
        }

        IEnumerator UpdateViewport()
        {
            _isRefreshing = true;
            var vp = MapView.ModelView.ViewportArea;
            // Tiles whose coordinates are outside the new viewport become the spare pool for this
            // pass.
            var temp = ViewTiles.Where(pair => !vp.Contains(pair.Key)).Select(pair => pair.Key).ToList();

            var cur = vp.LeftTop;
            for (int i = 0; i < 3120; i++)
            {
                if (!ViewTiles.ContainsKey(cur))
                {
                    var wp = WorldMapHelper.CreateDefaultWp(cur);
                    // A new tile is made only when no spare is left.
                    if (temp.Count == 0)
                    {
                        var cell = CreateCell(wp);
                        ViewTiles.Add(cur, cell);
                    }
                    else
                    {
                        // Takes the last spare, moves it and re-keys it under the new coordinate.
                        // Spares left unused stay keyed at their old coordinates and can be reused
                        // next time.
                        var key = temp[temp.Count - 1];
                        temp.RemoveAt(temp.Count - 1);

                        var sr = ViewTiles[key];
                        sr.transform.localPosition = (WorldMapHelper.GetPositionByCoord(cur));

                        ViewTiles.Remove(key);
                        ViewTiles.Add(cur, sr);
                    }
                }
                cur.X ++;
                // At the end of a row the walk wraps back to LeftTop.X and moves one row down in
                // Z.
                if (cur.X >= vp.LeftTop.X + MapConst.VIEWPORT_WIDTH)
                {
                    cur.X -= MapConst.VIEWPORT_WIDTH;
                    cur.Z ++;
                }
           
            }
            // This pass finishes within one frame before it yields, unlike Init.
            _isRefreshing = false;
            yield return null;
        }

        IEnumerator Init()
        {
            int n = 0;
            _isRefreshing = true;
            var vp = MapView.ModelView.ViewportArea;
           
            var cur = vp.LeftTop; 
            for (int i = 0; i < 3120; i++)
            {
                var dwp = WorldMapHelper.CreateDefaultWp(cur);
                var sr = CreateCell(dwp);
                ViewTiles.Add(cur, sr);
                cur.X ++;
                if (cur.X >= vp.LeftTop.X + MapConst.VIEWPORT_WIDTH)
                {
                    cur.X -= MapConst.VIEWPORT_WIDTH;
                    cur.Z  ++;
                }
                n ++;
                // Yields once the counter passes 200, so creation pauses after every 201 tiles to
                // spread the work across frames.
                if (n > 200)
                {
                    n = 0;
                    yield return null;
                }

            }
            // Set only after every tile exists, so later moves go through UpdateViewport.
            _inited = true;
            _isRefreshing = false;
            yield return null;
        }

        protected SpriteRenderer CreateCell(WorldPoint wp)
        {
            // Only the coordinate is used to place the tile; the tile is parented to this layer
            // and positioned locally.
            var pos = WorldMapHelper.GetPositionByCoord(wp.Coord);
            var objTile = Instantiate(ResourceTilePrefab);
            objTile.transform.SetParent(transform, false);
            objTile.transform.localPosition = pos;

            var sr = objTile.GetComponent<SpriteRenderer>();

            return sr;
        }
    }
}
