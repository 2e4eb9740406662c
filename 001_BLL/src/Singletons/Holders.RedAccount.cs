using System;
using System.Data;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace Singletons
{
    internal static class SharedHolder54 { internal static object Call(string BillID, string BillType) { return new { BillID, BillType }; } }
}
