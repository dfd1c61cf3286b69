using System.IO;
using System.IO.Compression;

namespace Assets.CustomAssets.Scripts.Foundation._3rdExt.GZip
{
    /// <summary>
    /// Unpacking of downloaded resources: GZip streams and zip archives.
    /// </summary>
    public static class FileZip
    {
        /// <summary>
        /// Writes the GZip-decompressed content of source into destination.
        /// </summary>
        public static void UnZipStreamAndWriteFile(Stream destination, Stream source)
        {
            using (var gzip = new GZipStream(source, CompressionMode.Decompress, true))
                gzip.CopyTo(destination);
            destination.Flush();
        }

        /// <summary>
        /// Extracts every entry of the zip file under the folder, overwriting files already there.
        /// </summary>
        public static void UnZipToMutiFiles(string zipPath, string destinationDirectory)
        {
            Directory.CreateDirectory(destinationDirectory);
            ZipFile.ExtractToDirectory(zipPath, destinationDirectory, true);
        }
    }
}
