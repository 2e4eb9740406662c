/*
 * Each method opens a context from GetDBContext for the given database name and runs SQL text or a
 * stored procedure whose text comes from the CMBV_18_5 resources. Results come back as DataTables,
 * except the dispatch figures, which are written into ref arguments.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBUtility.WEBEditionName
{
	internal partial class BTypeQuery : BaseWEBEditionName
	{
		public override DataTable GetStockListByStype(string StypeID, string DBName)
		{
			using (DbContext dbContext = GetDBContext(DBName))
			{
				string cmdText = "";
				// Formatting with an empty string leaves the resource text as the procedure name,
				// and no parameters are passed.
				string procName = string.Format(Resources.CMBV_18_5.GetStockListByStype, cmdText);
				CommandType commandType = CommandType.StoredProcedure;
				int? timeout = default(int?);
				return dbContext.ExecDataTable(procName, null, null, timeout, commandType);
			}
		}

		public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
		{
			// The enabled flag is read first because it fills placeholder 0 of the query text,
			// ahead of the bill type.
			string isEnabled = GetZenmefenIsEnabled(BillType, DBName);
			string empty = string.Empty;
			empty = string.Format(Resources.CMBV_18_5.GetGraspFieldByBillTypeForZenmefen, isEnabled, BillType);
			return GetDBContext(DBName).GetDataSet(empty);
		}

		public override string GetDispatchSituation(string DBName, ref int dispatchedNum, ref int undistributedNum, ref int vehicleNum, ref int shippedNum, ref int unDistributionNum)
		{
			string result = string.Empty;
			DbContext dbContext = GetDBContext(DBName);
			try
			{
				DataTable[] array = dbContext.ExecDataSet(string.Format(Resources.CMBV_18_5.GetDispatchSituation), null, null, null, CommandType.Text);
				// With no tables the ref arguments keep their incoming values.
				if (array.Count() > 0)
				{
					// Columns 0 to 4 of the first row map in order to the five counts, and a
					// non-numeric value throws FormatException.
					dispatchedNum = Convert.ToInt32(array[0].Rows[0][0].ToString());
					undistributedNum = Convert.ToInt32(array[0].Rows[0][1].ToString());
					vehicleNum = Convert.ToInt32(array[0].Rows[0][2].ToString());
					shippedNum = Convert.ToInt32(array[0].Rows[0][3].ToString());
					unDistributionNum = Convert.ToInt32(array[0].Rows[0][4].ToString());
				}
				return result;
			}
			finally
			{
				if (dbContext != null)
				{
					dbContext.Dispose();
				}
			}
		}

		public override DataTable GetPtypeUnitList(string PtypeID, string DBName)
		{
			using (DbContext dbContext = GetDBContext(DBName))
			{
				// A non-numeric PtypeID throws before the procedure runs.
				object param = Convert.ToInt64(PtypeID);
				string cmdText = string.Format(Resources.CMBV_18_5.GetPtypeUnitList);
				CommandType commandType = CommandType.StoredProcedure;
				int? timeout = default(int?);
				return dbContext.ExecDataTable(cmdText, param, null, timeout, commandType);
			}
		}
	}
}
