/*
 * Declares an empty partial MyCustomerNetworkDB class with just a parameterless constructor.
 */
using System.Data.SQLite;
using System.Data.OleDb;
using DBUtility;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 集客网络
    /// </summary>
    public partial class MyCustomerNetworkDB
    {
        public MyCustomerNetworkDB()
        {
        }
    }
}
