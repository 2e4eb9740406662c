using System.IO;

namespace DBUtility
{
    public static partial class CompressHelper
    {
        /// <summary>The bytes in zlib form, behind the five-byte header that holds their original length.</summary>
        public static byte[] Compress(byte[] bytes)
        {
            MemoryStream compressed = (MemoryStream)CompressStream(new MemoryStream(bytes));
            return AddFileHeader(compressed.ToArray(), bytes.Length);
        }

        /// <summary>The original bytes of Compress's form: the header stripped, the zlib data inflated.</summary>
        public static byte[] Decompress(byte[] bytes)
        {
            MemoryStream decompressed = (MemoryStream)DecompressStream(new MemoryStream(RemoveFileHeader(bytes)));
            return decompressed.ToArray();
        }

        private static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[4096];
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, read);
            }
            output.Flush();
        }
    }
}
