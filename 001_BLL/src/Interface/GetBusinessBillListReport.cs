/*
 * Builds mobile-interface report results for purchasing statistics and a bill lookup. Each method
 * picks a database helper from the request's EditionName through DBFactory and runs one DAL query.
 * The three statistics methods also cut one page out of the full result. They share one shape: a
 * one-item list whose object holds totals over every row, plus that page's rows under
 * junor_forminfo.
 */
using BLL.Auth;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System;
using System.Data;
using RALMEVEL.HashObject;


namespace BLL.Interface
{
    public partial class GetBusinessBillListReport : BaseInterfaceBLL
    {
        public GetBusinessBillListReport()
            : base()
        {

        }

        /// <summary>
        /// 查看对方城区
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public DataTable GetBillLookFujin(string EditionName, string DbName, string BillNumberID)
        {
            // The helper is chosen on each call from the edition name, and no helper is kept
            // between calls.
            BasePhoneInterface dBHelperSql = DBFactory.GetDBHelper(EditionName);
            return DALOAAssist.GetBillLookFujin(dBHelperSql, DbName, BillNumberID);
        }

        /// <summary>
        /// 采购物品统计
        /// </summary>
        /// <returns></returns>
        public HashObjectList GetProcurementGoodsStat(GetProcurementGoodsStatObject back)
        {
            BasePhoneInterface dBHelperSql = DBFactory.GetDBHelper(back.EditionName);
            DataTable dt = DALBtypeQualifStat.GetProcurementGoodsStat(dBHelperSql, back);
            // start is converted and reduced by one before paging, so a start of 1 reaches
            // GetPageTable as 0; a value Convert.ToInt32 cannot convert throws here.
            DataTable data = GetPageTable(dt, Convert.ToInt32(back.start) - 1);
            HashObjectList ContactsList = new HashObjectList();
            HashObject ContactsObject = new HashObject();
            // Totals are computed on dt, the full query result, not on the paged data, so they
            // describe every row even when only one page is returned; on an empty table Count
            // gives 0.
            ContactsObject.Add("BTypeName", dt.Compute("Count(BTypeName)", "").ToString());
            // A column name with no aggregate function makes Compute throw, so each expression
            // wraps its column in an aggregate.
            ContactsObject.Add("BNumber", dt.Compute("Sum(BNumber)", "").ToString());
            // Only the paged rows become the junor_forminfo list.
            ContactsObject.Add("junor_forminfo", new Public().GetJunorList(data));

            ContactsList.Add(ContactsObject);
            return ContactsList;
        }

        /// <summary>
        /// 供应商统计
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetProcurementSupplierStat(GetProcurementSupplierStatObject back)
        {
            BasePhoneInterface dBHelperSql = DBFactory.GetDBHelper(back.EditionName);
            DataTable dt = DALBtypeQualifStat.GetProcurementSupplierStat(dBHelperSql, back);
            // Same flow as GetProcurementGoodsStat with only the DAL query changed, so this query
            // must also return BTypeName and BNumber columns or Compute throws.
            DataTable data = GetPageTable(dt, Convert.ToInt32(back.start) - 1);
            HashObjectList ContactsList = new HashObjectList();
            HashObject ContactsObject = new HashObject();
            ContactsObject.Add("BTypeName", dt.Compute("Count(BTypeName)", "").ToString());
            ContactsObject.Add("BNumber", dt.Compute("Sum(BNumber)", "").ToString());
            ContactsObject.Add("junor_forminfo", new Public().GetJunorList(data));

            ContactsList.Add(ContactsObject);
            return ContactsList;
        }

        /// <summary>
        /// 采购统计明细
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public HashObjectList GetProcurementDetailStat(GetProcurementDetailObject back)
        {
            BasePhoneInterface dBHelperSql = DBFactory.GetDBHelper(back.EditionName);
            DataTable dt = DALBtypeQualifStat.GetProcurementDetailStat(dBHelperSql, back);
            // Detail statistics reuse the same paging and totals pattern, so the detail query
            // likewise needs BTypeName and BNumber columns.
            DataTable data = GetPageTable(dt, Convert.ToInt32(back.start) - 1);
            HashObjectList ContactsList = new HashObjectList();
            HashObject ContactsObject = new HashObject();
            ContactsObject.Add("BTypeName", dt.Compute("Count(BTypeName)", "").ToString());
            ContactsObject.Add("BNumber", dt.Compute("Sum(BNumber)", "").ToString());
            ContactsObject.Add("junor_forminfo", new Public().GetJunorList(data));

            ContactsList.Add(ContactsObject);
            return ContactsList;
        }
    }
}
