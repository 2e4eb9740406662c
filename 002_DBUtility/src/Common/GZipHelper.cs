/*
 * Turns text into a compact string and back: Compress encodes the text as UTF-8, gzips it and
 * returns Base64, and Decompress undoes those three steps in reverse order. Only strings produced
 * by Compress are valid input to Decompress.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Text; 
using System.IO; 
using System.IO.Compression; 

namespace DBUtility.Common
{
    public class GZipHelper
    {
        public GZipHelper()
        {

        }
        public string Compress(string text)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {

                using (MemoryStream outStream = new MemoryStream())
                {
                    {
                        // The GZipStream must be disposed before outStream.ToArray is read,
                        // because disposal writes the last compressed block and the gzip trailer;
                        // reading earlier gives a truncated stream.
                        using (GZipStream tinyStream = new GZipStream(outStream, CompressionMode.Compress))
                            ms.CopyTo(tinyStream);
                    }
                    byte[] compressedBytes = outStream.ToArray();
                    return Convert.ToBase64String(compressedBytes);
                }





            }
        }
        public string Decompress(string compressedText)
        {
            // Input that is not valid Base64 throws FormatException here, before any decompression
            // starts.
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(compressedText)))
            {
                using (GZipStream ds = new GZipStream(ms, CompressionMode.Decompress))
                {
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        ds.CopyTo(outStream);
                        return Encoding.UTF8.GetString(outStream.ToArray());
                    }
                }


        }



        }

    }
}
