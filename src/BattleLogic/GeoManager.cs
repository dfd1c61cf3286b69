/*
 * Keeps, for each entity, a list of every other entity with its squared distance, sorted nearest
 * first. Init builds these lists once from an array, so n entities give n lists of n-1 entries.
 * UpdateGeo recomputes every distance and re-sorts, so it must run after positions change for
 * GetNeighbours to return current nearest-first order. GetNeighbours returns the stored list
 * itself, which later updates re-sort in place.
 */
using System.Collections.Generic;
using BattleLogic.Entities;
using BattleLogic.MathUtil;

namespace BattleLogic
{
    public class GeoManager
    {
        private readonly Dictionary<Entity, List<EntityAndDistance>> _entityNeighboursMap;
        public GeoManager()
        {
            _entityNeighboursMap = new Dictionary<Entity, List<EntityAndDistance>>();
        }

        public void Init<T>(T[] allEntities) where T : Entity
        {
            foreach (var e1 in allEntities)
            {
                List<EntityAndDistance> list = new List<EntityAndDistance>();
                foreach (var e2 in allEntities)
                {
                    if (e1 == e2)
                    {
                        continue;
                    }

                    EntityAndDistance info = new EntityAndDistance(e1, e2);
                    list.Add(info);
                }
                
                // Dictionary.Add throws if an entity appears twice in the array or Init is called
                // again with the same entities.
                _entityNeighboursMap.Add(e1, list);
            }
        }

        public void UpdateGeo()
        {
            foreach (var kv in _entityNeighboursMap)
            {
                Entity e = kv.Key;
                foreach (var kv2 in kv.Value)
                {
                    // Distances are measured from the key entity to each neighbour, keeping From
                    // equal to the key.
                    kv2.DistanceSqr = e.DistanceSqr(kv2.To);
                }

                kv.Value.Sort();
            }
        }

        public List<EntityAndDistance> GetNeighbours(Entity from)
        {
            // The indexer throws KeyNotFoundException for an entity that was not passed to Init.
            return _entityNeighboursMap[from];
        }
    }

    public class EntityAndDistance : System.IComparable<EntityAndDistance>
    {
        public EntityAndDistance(Entities.Entity from, Entities.Entity to)
        {
            From = from;
            To = to;
            DistanceSqr = from.DistanceSqr(to);
        }

        public Entity From { get; private set; }
        public Entity To { get; private set; }
        public float DistanceSqr;

        public int CompareTo(EntityAndDistance other)
        {
            // Distances within float.Epsilon of each other count as equal; otherwise entries sort
            // in ascending order of distance.
            if (Mathf.Abs(DistanceSqr - other.DistanceSqr) < float.Epsilon)
            {
                return 0;
            }
            
            if (DistanceSqr > other.DistanceSqr)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
