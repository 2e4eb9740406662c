/*
 * Computes a 32-bit FNV-1a hash of a string's UTF-16 chars, returning 0 for null.
 */
using System.Web;

internal sealed class StringHasher
{
    internal static uint ComputeStringHash(string s)
    {
        uint num2 = 0;
        if (s != null)
        {
            num2 = 0x811c9dc5;
            int num = 0;
            while (num < s.Length)
            {
                num2 = (s[num] ^ num2) * 0x1000193;
                num++;
            }
        }
        return num2;
    }
}
