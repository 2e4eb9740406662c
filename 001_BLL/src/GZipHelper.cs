/*
 * Offers string compression and decompression that each forward the text, plus a newly created
 * Marker34 object, to a separate shared holder.
 */
using Newtonsoft.Json;


namespace BLL
{
    public class GZipHelper
    {
        public string Compress(string text)
        {
	        return (Singletons.InstanceHolder1363.Compress(Singletons.Marker34.Create(), text));
        }
        public string Decompress(string compressedText)
        {

            return (Singletons.EmptyHolder63.Decompress(Singletons.Marker34.Create(), compressedText));

        }

    }
}
