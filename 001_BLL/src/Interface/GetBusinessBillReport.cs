/*
 * Serves two order-related lookups for the mobile interface, each choosing a database helper by
 * EditionName and passing the query to a DAL class.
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
    public class GetBusinessBillReport : BaseInterfaceBLL
    {
        public GetBusinessBillReport() : base()
        {

        }

        public DataTable GetCheckFillBillDetail(GetCheckFillBillDetailObject mode)
        {
            BasePhoneInterface dBHelper = DBFactory.GetDBHelper(mode.EditionName);
            // The raw table is returned as is, and any exception from helper selection or the
            // query reaches the caller.
            return DALOAAssist.GetCheckFillBillDetail(dBHelper, mode);
        }

        public HashObject GetOrderCallBodyList(GetOrderCallBodyList mode)
        {
            try
            {
                BasePhoneInterface dBHelper = DBFactory.GetDBHelper(mode.EditionName);
                DataTable data = DALTask.GetOrderCallBodyList(dBHelper, mode);
                // The full table goes through GetNewPageDataTable with an empty second argument
                // before being wrapped in an OK result.
                data = new DataTableHelper().GetNewPageDataTable(data, "");
                return new ReturnModel().GetReturnObject("OK", "", "", data);
            }
            catch (Exception)
            {
                // Any failure, including one in helper selection, becomes an Error result with no
                // data, and the exception details are dropped.
                return new ReturnModel().GetReturnObject("Error", "Error", "", "");
            }
        }

    }
}
