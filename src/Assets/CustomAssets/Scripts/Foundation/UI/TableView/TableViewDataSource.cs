using UnityEngine;

namespace Assets.CustomAssets.Scripts.Foundation.UI.TableView
{
    /// <summary>
    /// TableView数据源
    /// </summary>
    public interface TableViewDataSource
    {
        /// <summary>
        /// Cell大小
        /// </summary>
        /// <param name="table">TableView</param>
        /// <param name="idx">索引</param>
        Vector2 tableCellSizeForIndex(TableView table, int idx);
        /// <summary>
        /// Cell数据
        /// </summary>
        /// <param name="table">TableView</param>
        /// <param name="idx">索引</param>
        TableViewItem tableCellAtIndex(TableView table, int idx);
    }
}
