using System.Collections.Generic;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;

// What BasePhoneInterface.ZENMEFENOrderToShoppingCart.cs (an order's products put back into the ordering platform's shopping
// cart) calls and no file held: the request's fields, its statements' parameters by name, the account
// set's settings and user condition, and the site password of the cart configuration.
namespace DBUtility.PhoneInterface
{
    /// <summary>A statement's parameters given by name: each entry binds to @name.</summary>
    internal sealed class SqlParameterCollection<T> : Dapper.DynamicParameters
    {
        internal SqlParameterCollection(string name, T value) { Add("@" + name, value); }
    }

    /// <summary>Three parameters of a statement given by name.</summary>
    internal sealed class SqlQueryParameters<T1, T2, T3> : Dapper.DynamicParameters
    {
        internal SqlQueryParameters(string name1, T1 value1, string name2, T2 value2, string name3, T3 value3)
        {
            Add("@" + name1, value1);
            Add("@" + name2, value2);
            Add("@" + name3, value3);
        }
    }
}

namespace Singletons
{

    /// <summary>A statement's @BillID parameter.</summary>
    internal static partial class BillIdParameter { internal static ParameterList<string> Create(string billId) { return new ParameterList<string>(new Dictionary<string, string> { { "BillID", billId } }); } }

    internal static partial class SitePassword
    {
        /// <summary>The configured site password, decrypted (DESEncrypt); the stored text stays as it is.</summary>
        internal static void Decrypt(BasePhoneInterface phone, string dbName, ref string passWord, ref string decrypted)
        {
            decrypted = string.IsNullOrEmpty(passWord) ? string.Empty : DESEncrypt.Decrypt(passWord);
        }
    }
}
