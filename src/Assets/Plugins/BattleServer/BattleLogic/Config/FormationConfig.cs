/*
 * Keeps a fixed table of unit formation layouts keyed 0 to 3. It returns a layout by key, or null
 * when the key is absent. Each layout gives column and row spacing, a line count and a maximum
 * size.
 */
using BattleLogic.Model;
using System.Collections.Generic;

namespace Assets.Plugins.BattleServer.BattleLogic.Config
{
    public static class FormationConfig
    {
        #region Data

        /// <summary>
        /// Keys match the FormationId values 0 to 3 used in ArmyConfig; for example, army key 1 has
        /// FormationId 1, which here allows MaxSize 4 over 2 lines with spacing 8 by 13.
        /// </summary>
        private static Dictionary<int, Formation> _dataMap = new Dictionary<int, Formation>
        {
            {
0,
                new Formation
                {
                    ColSpace = 3,
                    RowSpace = 3,
                    NumOfLine = 5,
                    MaxSize = 15
                }
            },
            {
1,
                new Formation
                {
                    ColSpace = 8,
                    RowSpace = 13,
                    NumOfLine = 2,
                    MaxSize = 4
                }
            },
            {
2,
                new Formation
                {
                    ColSpace = 8,
                    RowSpace = 13,
                    NumOfLine = 3,
                    MaxSize = 3
                }
            },
            {
3,
                new Formation
                {
                    ColSpace = 13,
                    RowSpace = 13,
                    NumOfLine = 1,
                    MaxSize = 1
                }
            },
        };

        #endregion
        public static Formation GetById(int fId)
        {
            // As in ArmyConfig, a hit hands back the shared Formation instance and a miss returns
            // null.
            return _dataMap.ContainsKey(fId) ? _dataMap[fId] : null;
        }
    }
}
