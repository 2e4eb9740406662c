using System.Collections.Generic;
using static Model.JsonClass;

namespace App.Singletons
{
    // Each holder sets one property of the object its constructor hands in.
    internal static class InstanceHolder10 { internal static void SetValue(GetDaySalePTypeListOutputDto target, string value) { target.SumQty = value; } }
    internal static class SingletonHolder33 { internal static void SetValue(GetDaySalePTypeListOutputDto target, string value) { target.SumTotal = value; } }
    internal static class SingletonHolder55 { internal static void SetValue(GetDaySalePTypeListOutputDto target, List<GetDaySalePTypeListData> value) { target.BodyList = value; } }

    internal static class SingletonHolder44 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.PTypeID = value; } }
    internal static class SingletonHolder31 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.PTypeCode = value; } }
    internal static class InstanceHolder42 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.PTypeName = value; } }
    internal static class SingletonHolder53 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.Standard = value; } }
    internal static class SingletonHolder12 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.Type = value; } }
    internal static class InstanceHolder49 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.Area = value; } }
    internal static class SingletonHolder13 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.BaseQty = value; } }
    internal static class InstanceHolder35 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.sUnitQty = value; } }
    internal static class SingletonHolder43 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.BaseTaxPrice = value; } }
    internal static class SingletonHolder30 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.UnitID = value; } }
    internal static class InstanceHolder01 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.UnitNum = value; } }
    internal static class SingletonHolder35 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.UnitRate = value; } }
    internal static class SingletonHolder38 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.UnitName = value; } }
    internal static class InstanceHolder03 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.UnitQty = value; } }
    internal static class SingletonHolder50 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.TaxPrice = value; } }
    internal static class InstanceHolder55 { internal static void SetValue(GetDaySalePTypeListData target, string value) { target.TaxTotal = value; } }

    internal static class SingletonHolder15 { internal static void SetValue(GetDaySalePTypeUnitPriceDetailInputDto target, string value) { target.DataType = value; } }
    internal static class InstanceHolder36 { internal static void SetValue(GetDaySalePTypeUnitPriceDetailInputDto target, string value) { target.CountNub = value; } }
}
