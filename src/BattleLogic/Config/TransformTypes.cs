/*
 * Position and facing pairs, plus a built-in table of entrance transforms keyed by entrance id.
 * GetById returns null for an unknown id.
 */
using BattleLogic.MathUtil;

namespace BattleLogic.Config
{
    public class BS_Transform
    {
        public Vector3 Position;
        public Vector3 Forward;
    }
    
    public static class EntranceData
    {
        public static BS_Transform GetById(long eId)
        {
            return _dataMap.ContainsKey(eId) ? _dataMap[eId] : null;
        }

        #region data

        /// <summary>
        /// Ids 0 to 2 match the mock red entrances and face along negative Z. Ids 3 and 4 match the
        /// mock blue entrances and carry a zero Forward vector.
        /// </summary>
        private static System.Collections.Generic.Dictionary<long, BS_Transform> _dataMap =
            new System.Collections.Generic.Dictionary<long, BS_Transform>()
            {
                {0, new BS_Transform() {Position = new Vector3(273, -90, 317), Forward = new Vector3(0, 0, -1)}},
                {1, new BS_Transform() {Position = new Vector3(233, -90, 289), Forward = new Vector3(0, 0, -1)}},
                {2, new BS_Transform() {Position = new Vector3(221, -90, 328), Forward = new Vector3(0, 0, -1)}},
                {3, new BS_Transform() {Position = new Vector3(199, -90, 143), Forward = new Vector3(0, 0, 0)}},
                {4, new BS_Transform() {Position = new Vector3(232, -90, 141), Forward = new Vector3(0, 0, 0)}},
            };

        #endregion
    }
}
