/*
 * Decode integer-divides 106260 by its argument and XORs the quotient with 3702, so an argument of
 * zero throws DivideByZeroException.
 */
#pragma warning disable 1591

namespace Singletons
{
    public partial class IntConstants
    {
        
        public static int Decode(int p)
        {
            return (106260 / p) ^ 3702;
        }
    }
}
#pragma warning restore 1591
