/*
 * Lets an object write its own data into a given stream.
 */
using System.IO;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    /// <summary>
    /// 数据写入接口
    /// </summary>
    public interface IWriteField
    {
        void Write(Stream s);
    }
}
