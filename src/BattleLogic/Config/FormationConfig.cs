/*
 * A built-in formation table keyed by formation id 0 to 3, the same ids that the army table's
 * FormationId uses. GetById returns null for any other id.
 */
using System.Collections.Generic;
using BattleLogic.Model;

namespace BattleLogic.Config
{
    public static class FormationConfig
    {
        public static Formation GetById(int fId)
        {
            return _dataMap.ContainsKey(fId) ? _dataMap[fId] : null;
        }

        #region data

        /// <summary>
        /// Formation 0 is the densest (spacing 3, MaxSize 15), and formation 3 the sparsest
        /// (spacing 13, MaxSize 1).
        /// </summary>
        private static Dictionary<int, Formation> _dataMap = new Dictionary<int, Formation>()
        {
            {0, new Formation() {ColSpace = 3f, RowSpace = 3f, NumOfLine = 5, MaxSize = 15}},
            {1, new Formation() {ColSpace = 8f, RowSpace = 13f, NumOfLine = 2, MaxSize = 4}},
            {2, new Formation() {ColSpace = 8f, RowSpace = 13f, NumOfLine = 3, MaxSize = 3}},
            {3, new Formation() {ColSpace = 13f, RowSpace = 13f, NumOfLine = 1, MaxSize = 1}},
        };

        #endregion
    }
}
