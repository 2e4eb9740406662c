/*
 * Overrides two members of ERPV3IITop_99_0. The bill method saves the edited bill through
 * ERPInterface, then runs a store command with the returned bill code and reports success or
 * failure codes. The stock report method runs two queries that share one parameter set. The first
 * query's single value goes out through BeforeData, and the second query returns the report table,
 * ordered by the sort that the model's Type picks.
 */
using System;
using System.Data;
using System.Text;
using DBUtility;
using System.Web;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Data.SqlClient;
using RALMEVEL.HashObject;
using Singletons;

namespace DBUtility.PhoneInterface
{
	class ERPV3IITop_99_1 : ERPV3IITop_99_0
    {

public override String SubmitEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model)
{
string erpDataBaseName = "";
object _billCode = null;
string funcNo = string.Empty;
string returnStr = string.Empty;
// Only the first bill in AccountBillList is read: BillType "2" selects function 3320201 and any
// other value selects 500648. This line and the data-source lookup sit outside the try, so an
// empty list throws to the caller.
if (model.AccountBillList[0].BillType.Equals("2"))
   {
     funcNo = "3320201";
   }else funcNo = "500648";
  erpDataBaseName=ERPInterface.GetErpDataSource(model.DBID, model.SessionID);
  try
  {
   // The bill code returned by the update becomes the first argument of the store command below.
   _billCode = ERPInterface.SubmitEditBillSummaryByAccountBillUpdate(model.AccountBillList[0], erpDataBaseName, model.SysID, model.UserID);
   DbContext dbContext = ERPInterfaceHelper.GetDbContext(model.SysID);
   try
   {   
      string strSignParam = string.Format(StringResources.GetString(9856158), funcNo);
 
       // The function number is formatted into the command text. Any affected-row count above zero
       // returns SUCCESS_C, and zero or less returns FAILURE_C.
       int i = dbContext.ExecuteStoreCommand(strSignParam, _billCode, null, null, null);
      if(  i> 0)
        returnStr = CommonReturnParams.SUCCESS_C;
      else  returnStr = CommonReturnParams.FAILURE_C;
   }
   finally { if (dbContext != null)dbContext.Dispose(); }
  }
  catch(Exception e)
    {
     // Any exception from the update, the context creation or the command is returned as a message
     // instead of propagating.
     returnStr = ERPInterfaceHelper.GetPhoneInterfaceCatchErrorMessage(e);
    }
  return  returnStr;
}


public override DataTable GetStockDetailReport(GetStockDetailReportRootObject m, ref string BeforeData)
{           
            string SQLString = string.Empty;
            string sWhere2 = string.Empty;
            string strSort = string.Empty;
            // Both queries use this same array. Every value from ProdName onward gets the same
            // resource suffix appended.
            SqlParameter[] sqlparams = new SqlParameter[7];
            sqlparams[0] = new SqlParameter("@StorageName", m.Areaname);
            sqlparams[1] = new SqlParameter("@ProdCode", m.Prodcode);
            sqlparams[2] = new SqlParameter("@ProdName", m.Prodname + StringResources.GetString(187638));
            sqlparams[3] = new SqlParameter("@Model", m.Model + StringResources.GetString(187638));
            sqlparams[4] = new SqlParameter("@MinQty", m.QuantityMin + StringResources.GetString(187638));
            sqlparams[5] = new SqlParameter("@MaxQty", m.QuantityMax + StringResources.GetString(187638));
            sqlparams[6] = new SqlParameter(StringResources.GetString(5791302), m.UnitCostMin + StringResources.GetString(187638));
            // The permission filter is built for alias "B" and fills the placeholder in the second
            // query.
            sWhere2 = sWhere2 + this.GetSqlWhere(m.SysID, "B", StringResources.GetString(5791319), m.UserID);
            // Four Type values each map to their own sort text; any other value, null included,
            // uses the last one.
            string t = m.Type;
            if (t == StringResources.GetString(44253))
                strSort = StringResources.GetString(5791344);
            else if (t == StringResources.GetString(152958))
                strSort = StringResources.GetString(5791385);
            else if (t == StringResources.GetString(152997))
                strSort = StringResources.GetString(5791416);
            else if (t == StringResources.GetString(46131))
                strSort = StringResources.GetString(5791467);
            else
                strSort = StringResources.GetString(5791508);
            SQLString = string.Format(StringResources.GetString(9359831));
            // Only the first cell of the first row is kept, so a result with no rows throws.
            BeforeData = SqlHelper.ExecuteDataSet(SqlHelper.BuildConnectionString(PubConstant.GetConnectionString(), m.SysID), SQLString, sqlparams).Tables[0].Rows[0][0].ToString();
            // strSort is appended after Format runs, so only sWhere2 fills a placeholder.
            SQLString = string.Format(StringResources.GetString(9863430) + strSort, sWhere2);
            return SqlHelper.ExecuteDataSet(SqlHelper.BuildConnectionString(PubConstant.GetConnectionString(), m.SysID), SQLString, sqlparams).Tables[0];
        }


}
	

	
}
