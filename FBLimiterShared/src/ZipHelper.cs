/*
 * Gzip-compresses one file into another by copying it in chunks through a GZipStream. It returns
 * false instead of throwing when the source is missing or any I/O step fails.
 */
using System.IO;
using System.IO.Compression;

namespace FBLimiterShared.Helpers
{
    internal static class ZipHelper
    {
        internal static bool CompressFile(string file, string outFile)
        {
            Stream inStream = null;
            Stream outStream = null;
            GZipStream compStream = null;
            try
            {
                if (!File.Exists(file))
                    return false;

                // FileShare.ReadWrite allows reading a source that another handle still has open
                // for writing.
                inStream = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                outStream = File.Open(outFile, FileMode.Create, FileAccess.Write);
                // With leaveOpen set to true, leaving this block finishes the gzip data without
                // closing outStream, which the finally block closes.
                using (compStream = new GZipStream(outStream, CompressionMode.Compress, true))
                {
                    byte[] buffer = new byte[0x1000];
                    while (true)
                    {
                        // Reads 4096 bytes at a time until Read returns 0 at end of file.
                        int count = inStream.Read(buffer, 0, 0x1000);
                        if (count <= 0)
                            break;
                        compStream.Write(buffer, 0, count);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (inStream != null)
                    inStream.Close();
                if (outStream != null)
                    outStream.Close();
                if (compStream != null)
                    compStream.Close();
            }
        }
    }
}
