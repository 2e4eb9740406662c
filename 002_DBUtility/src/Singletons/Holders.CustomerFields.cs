using Model;

// The obfuscator's field readers of the customer update that BasePhoneInterface.insertdata (BasePhoneInterface.CustomerInsert.cs) records:
// each returns one field. The account set, its edition and the customer's type id are read by name
// (SingletonHolder56 reads EditionName elsewhere too) and DataType chooses a new row or an update;
// the SQL that lists the other fields is hidden, so they are matched in the order the statement writes
// them to the order UpdateCustomerModel declares them.
namespace Singletons
{
    internal static partial class InstanceHolder0989 { internal static string Get(BelratorUpdateCustomerObject m) { return m.DBName; } }
    internal static partial class SingletonHolder56 { internal static string Get(BelratorUpdateCustomerObject m) { return m.EditionName; } }
    internal static partial class SingletonHolder0719 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Btypeid; } }
    internal static partial class CustomerFieldHolder1 { internal static string Get(BelratorUpdateCustomerObject m) { return m.DataType; } }
    internal static partial class SingletonHolder0112 { internal static string Get(BelratorUpdateCustomerObject m) { return m.UserCode; } }
    internal static partial class SingletonHolder1284 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Checkzt; } }
    internal static partial class MarkerType032 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Uploadzt; } }
    internal static partial class SingletonHolder182 { internal static string Get(BelratorUpdateCustomerObject m) { return m.OldUserCode; } }
    internal static partial class MarkerType026 { internal static string Get(BelratorUpdateCustomerObject m) { return m.BFullName; } }
    internal static partial class MarkerType061 { internal static string Get(BelratorUpdateCustomerObject m) { return m.BtypeName; } }
    internal static partial class Marker110 { internal static string Get(BelratorUpdateCustomerObject m) { return m.BillID; } }
    internal static partial class MarkerType121 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Nub; } }
    internal static partial class SingletonHolder0523 { internal static string Get(BelratorUpdateCustomerObject m) { return m.PriceType; } }
    internal static partial class InstanceHolder01910 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Btypeid; } }
    internal static partial class SingletonHolder1232 { internal static string Get(BelratorUpdateCustomerObject m) { return m.UserID; } }
    internal static partial class SingletonHolder0633 { internal static string Get(BelratorUpdateCustomerObject m) { return m.ParID; } }
    internal static partial class Holder91 { internal static string Get(BelratorUpdateCustomerObject m) { return m.isclient; } }
    internal static partial class Holder28 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Phone; } }
    internal static partial class CustomerFieldHolder2 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Address; } }
    internal static partial class InstanceHolder464 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Person; } }
    internal static partial class SingletonHolder1482 { internal static string Get(BelratorUpdateCustomerObject m) { return m.BankName; } }
    internal static partial class InstanceHolder0098 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Comment; } }
    internal static partial class Token074 { internal static string Get(BelratorUpdateCustomerObject m) { return m.GatherBTypeID; } }
    internal static partial class Holder1164 { internal static string Get(BelratorUpdateCustomerObject m) { return m.ARCredit; } }
    internal static partial class InstanceHolder1195 { internal static string Get(BelratorUpdateCustomerObject m) { return m.ETypeID; } }
    internal static partial class SingletonHolder0515 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Mobile; } }
    internal static partial class SingletonHolder0732 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Longitude; } }
    internal static partial class SharedHolder36 { internal static string Get(BelratorUpdateCustomerObject m) { return m.Latitude; } }
    internal static partial class SingletonHolder0297 { internal static string Get(BelratorUpdateCustomerObject m) { return m.ClassID; } }
    internal static partial class SharedHolder59 { internal static string Get(BelratorUpdateCustomerObject m) { return m.AreaID; } }
    internal static partial class SingletonHolder392 { internal static string Get(BelratorUpdateCustomerObject m) { return m.VisitDay; } }
    internal static partial class Token052 { internal static string Get(BelratorUpdateCustomerObject m) { return m.LevelID; } }
    internal static partial class InstanceHolder0112 { internal static string Get(BelratorUpdateCustomerObject m) { return m.LineID; } }
    internal static partial class SingletonHolder0545 { internal static string Get(BelratorUpdateCustomerObject m) { return m.LoginID; } }
}
