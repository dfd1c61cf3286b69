/*
 * Converts between world positions and tile coordinates on a grid of offset rows, lists a tile's
 * six adjacent coordinates, and works out which tiles the camera covers by raycasting screen
 * corners onto colliders. GetPositionByCoord is the one forward mapping. GetCoordByPosition picks
 * between two candidate tiles by asking it for their centres, and both screen methods pass their
 * ray hits through GetCoordByPosition. Every conversion reads the shared OriginTransform. The row
 * parity test in IsOdd drives both the half-column shift and the neighbour offsets, so those must
 * change together.
 */
using System.Collections.Generic;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Assets.CustomAssets.Scripts.Model.Player;
using Com.Albetro.Cod.Protocol;
using UnityEngine;

namespace Assets.CustomAssets.Scripts.Model.World
{
    public static class WorldMapHelper
    {
        /// <summary>
        /// Must be set before any conversion. Its current x and z are read on every call, so moving
        /// it shifts the whole grid.
        /// </summary>
        public static Transform OriginTransform;

        public static TileCoordinate GetCoordByPosition(Vector3 worldPosition)
        {
            Vector2 distance;
            distance.x = worldPosition.x - OriginTransform.position.x;
            distance.y = -(worldPosition.z - OriginTransform.position.z);
            float signBlockHeight = 1.5f;
            int posX = 0;
            // The y distance is negated because row numbers grow as world z falls. Row centres sit
            // at 1 + 1.5*Z along that flipped axis, so a point in band floor(y / 1.5) belongs
            // either to that row or to the one before it, and both are tried below.
            int posY = Mathf.FloorToInt(distance.y / signBlockHeight);
            TileCoordinate firstResult, secondResult;
            // Column cells are 1.7320508 wide. Rows where IsOdd holds centre column X at
            // (2X+1)*0.8660254 and the other rows at (2X+2)*0.8660254, so on the latter rows the
            // division first subtracts 0.8660254.
            if (IsOdd(posY))
            {
                posX = Mathf.FloorToInt(distance.x / 1.7320508f);
                firstResult.X = posX;
                firstResult.Z = posY;

                posY -= 1;
                posX = Mathf.FloorToInt((distance.x - 0.8660254f) / 1.7320508f);
                secondResult.X = posX;
                secondResult.Z = posY;
            }
            else
            {
                posX = Mathf.FloorToInt((distance.x - 0.8660254f) / 1.7320508f);
                firstResult.X = posX;
                firstResult.Z = posY;

                posY -= 1;
                posX = Mathf.FloorToInt(distance.x / 1.7320508f);
                secondResult.X = posX;
                secondResult.Z = posY;
            }

            Vector3 firstCenter = GetPositionByCoord(firstResult);
            Vector3 secondCenter = GetPositionByCoord(secondResult);
            float firstDisSqMag = (worldPosition - firstCenter).sqrMagnitude;
            float secondDisSqMag = (worldPosition - secondCenter).sqrMagnitude;
            // Example with the origin at zero: (4, 0, -1) falls in band 0. The candidates are (2,
            // 0), centred at (4.33, 0, -1), and (1, -1), centred at (3.46, 0, 0.5). Their squared
            // distances of 0.11 and 2.54 pick (2, 0). Equal distances go to the second candidate.
            return firstDisSqMag < secondDisSqMag ? firstResult : secondResult;
        }

        /// <summary>
        /// Column steps are 1.7320508 plus a row-dependent shift, row steps are 1.5 toward negative
        /// world z, and y is 0. With the origin at zero, (2, 0) maps to (4.33, 0, -1) and (2, 1)
        /// maps to (5.20, 0, -2.5).
        /// </summary>
        public static Vector3 GetPositionByCoord(TileCoordinate coord)
        {
            Vector3 result = new Vector3();
            if (IsOdd(coord.Z))
            {
                result.x = (2 * coord.X + 1) * 0.8660254f;
            }
            else
            {
                result.x = (coord.X + 1) * 0.8660254f * 2;
            }

            result.z = (coord.Z * 1.5f + 1) * 1;
            result.x += OriginTransform.position.x;
            result.z = OriginTransform.position.z - result.z;
            result.y = 0f;
            return result;
        }

        /// <summary>
        /// Order is same row right and left, then row Z-1, then row Z+1. The adjacent-row columns
        /// are X-1 and X where IsOdd holds and X and X+1 otherwise, matching the shift in
        /// GetPositionByCoord. No bounds are applied, so negative or off-map coordinates can
        /// appear.
        /// </summary>
        public static List<TileCoordinate> GetNeighbours(TileCoordinate coord)
        {
            List<TileCoordinate> results = new List<TileCoordinate>();
            if (IsOdd(coord.Z))
            {
                results.Add(new TileCoordinate(coord.X + 1, coord.Z));
                results.Add(new TileCoordinate(coord.X - 1, coord.Z));

                results.Add(new TileCoordinate(coord.X - 1, coord.Z - 1));
                results.Add(new TileCoordinate(coord.X, coord.Z - 1));

                results.Add(new TileCoordinate(coord.X - 1, coord.Z + 1));
                results.Add(new TileCoordinate(coord.X, coord.Z + 1));
            }
            else
            {
                results.Add(new TileCoordinate(coord.X + 1, coord.Z));
                results.Add(new TileCoordinate(coord.X - 1, coord.Z));

                results.Add(new TileCoordinate(coord.X, coord.Z - 1));
                results.Add(new TileCoordinate(coord.X + 1, coord.Z - 1));

                results.Add(new TileCoordinate(coord.X, coord.Z + 1));
                results.Add(new TileCoordinate(coord.X + 1, coord.Z + 1));
            }

            return results;
        }

        /// <summary>
        /// Casts rays at screen points (0, height), (width, height) and (0, 0). The result spans X
        /// from the first hit's X to the second hit's X, and Z from the first hit's Z to the third
        /// hit's Z. It is empty when any ray hits no collider or when a start exceeds its end.
        /// </summary>
        public static List<TileCoordinate> GetScreenCoord(Camera cam, int delta = 0)
        {
            float width = Screen.width;
            float height = Screen.height;
            Ray rayLeandBottom = cam.ScreenPointToRay(new Vector2(0f, height));
            RaycastHit hitLeftBottom;
            Ray rayRightTop = cam.ScreenPointToRay(new Vector2(width, height));
            RaycastHit hitRightTop;
            Ray rayMid = cam.ScreenPointToRay(new Vector2(0, 0));
            RaycastHit hitMid;
            List<TileCoordinate> screenCoordArray = new List<TileCoordinate>();
            if (Physics.Raycast(rayLeandBottom, out hitLeftBottom) &&
                Physics.Raycast(rayRightTop, out hitRightTop) &&
                Physics.Raycast(rayMid, out hitMid))
            {
                TileCoordinate leftBottom = GetCoordByPosition(hitLeftBottom.point);
                TileCoordinate rightTop = GetCoordByPosition(hitRightTop.point);
                TileCoordinate Mid = GetCoordByPosition(hitMid.point);
                int startX = leftBottom.X;
                int endX = rightTop.X;
                int startZ = leftBottom.Z;
                int endZ = Mid.Z;
                for (int x = startX; x <= endX; x++)
                {
                    for (int z = startZ; z <= endZ; z++)
                    {
                        screenCoordArray.Add(new TileCoordinate(x, z));
                    }
                }
            }
            return screenCoordArray;
        }

        /// <summary>
        /// True when v leaves no remainder mod 2, for example 0, 2 or -4. C#'s % keeps the sign, so
        /// -1 % 2 is -1 and the result is false.
        /// </summary>
        private static bool IsOdd(int v)
        {
            return v % 2 == 0;
        }

        /// <summary>
        /// 由于存在显示在界面上点 和 世界坐标有格子对应的逻辑上的点
        /// </summary>
        public static bool IsPlayer(WorldPoint wp)
        {
            // Placeholder points from CreateDefaultWp have type None, so they never count even
            // when the ids match.
            return wp.HostUUID == NoObjSingleton<PlayerData>.Instance.Id && wp.Type != WorldPointType.None;
        }

        public static WorldPoint CreateDefaultWp(TileCoordinate coord)
        {
            WorldPoint wp = new WorldPoint()
            {
                Coord = coord,
                Type = WorldPointType.None
            };
            // Points that stand for themselves carry a BasePoint equal to their own instance.
            wp.BasePoint = wp;
            return wp;
        }

        /// <summary>
        /// 获得屏幕左下角和右上角点的格子坐标
        /// </summary>
        public static KeyValuePair<TileCoordinate, TileCoordinate> GetLeftBottomAndRightToPair(Camera cam, int delta = 0)
        {
            float width = Screen.width;
            float height = Screen.height;
            Ray rayLeandBottom = cam.ScreenPointToRay(new Vector2(0f, height));
            RaycastHit hitLeftBottom;
            // The two rays go through opposite screen corners, and the rectangle grows by delta
            // tiles on every side. Hits at (3, 5) and (9, 12) with delta 2 give (1, 3) and (11,
            // 14).
            Ray rayRightTop = cam.ScreenPointToRay(new Vector2(width, 0f));
            RaycastHit hitRightTop;
            if (Physics.Raycast(rayLeandBottom, out hitLeftBottom) && Physics.Raycast(rayRightTop, out hitRightTop))
            {
                TileCoordinate leftBottom = GetCoordByPosition(hitLeftBottom.point);
                TileCoordinate rightTop = GetCoordByPosition(hitRightTop.point);
                int startX = leftBottom.X - delta;
                int endX = rightTop.X + delta;
                int startZ = leftBottom.Z - delta;
                int endZ = rightTop.Z + delta;
                return new KeyValuePair<TileCoordinate, TileCoordinate>(new TileCoordinate(startX, startZ), new TileCoordinate(endX, endZ));
            }

            // Either ray missing every collider yields the fixed range (0, 0) to (1, 1).
            return new KeyValuePair<TileCoordinate, TileCoordinate>(
                new TileCoordinate(0, 0), new TileCoordinate(1, 1));
        }
    }
}
