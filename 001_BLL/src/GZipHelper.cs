/*
 * Passes strings to a new DBUtility.Common.GZipHelper on each call for compression and
 * decompression, keeping no state.
 */
using Newtonsoft.Json;


namespace BLL
{
    public class GZipHelper
    {
        public string Compress(string text)
        {
	        return (new DBUtility.Common.GZipHelper().Compress(text));
        }
        public string Decompress(string compressedText)
        {

            return (new DBUtility.Common.GZipHelper().Decompress(compressedText));

        }

    }
}
