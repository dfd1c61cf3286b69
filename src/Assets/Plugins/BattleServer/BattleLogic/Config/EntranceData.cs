/*
 * Supplies fixed spawn transforms for battle entrances, looked up by an integer id. Each entry
 * pairs a world position with a facing direction. A lookup returns the stored BS_Transform itself,
 * or null for an id outside the table.
 */
using BattleLogic;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Plugins.BattleServer.BattleLogic.Config
{
    public static class EntranceData
    {
        #region Data

        /// <summary>
        /// Ids 0 to 2 sit near z 289 to 328 and face negative z, while ids 3 and 4 sit near z 141
        /// to 143 with Forward set to the zero vector; all five share y of -90.
        /// </summary>
        private static Dictionary<int, BS_Transform> _dataMap = new Dictionary<int, BS_Transform>
        {
            { 0,
                new BS_Transform
                {
                    Position = new Vector3(273, -90, 317),
                    Forward = new Vector3(0, 0, -1)
                }
            },
            { 1,
                new BS_Transform
                {
                    Position = new Vector3(233, -90, 289),
                    Forward = new Vector3(0, 0, -1)
                }
            },
            { 2, new BS_Transform
                {
                    Position = new Vector3(221, -90, 328),
                    Forward = new Vector3(0, 0, -1)
                }
            },
            { 3,
                new BS_Transform
                {
                    Position= new Vector3(199,-90,143),
                    Forward= new Vector3(0,0,0)
                }
            },
            { 4,
                new BS_Transform
                {
                    Position= new Vector3(232,-90,141),
                    Forward= new Vector3(0,0,0)
                }
            },
        };

        #endregion
        public static BS_Transform GetById(int eId)
        {
            // The result is the shared, mutable table entry, so assigning to its Position changes
            // what every later caller receives for that id.
            return _dataMap.ContainsKey(eId) ? _dataMap[eId] : null;
        }
    }
}
