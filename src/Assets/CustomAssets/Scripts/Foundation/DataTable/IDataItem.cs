namespace Assets.CustomAssets.Scripts.Foundation.DataTable
{
    /// <summary>
    /// 行格式化接口
    /// </summary>
    public interface IDataItem
    {
        /// <summary>
        /// 转换数据行
        /// </summary>
        /// <param name="columns">列数据集合</param>
        void LoadFromText(string[] columns);
    }
}
