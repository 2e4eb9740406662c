/*
 * Reads planning figures from a database named per call, opening a DbContext in each method and
 * disposing it before returning. One method computes the plan quantity left for an agreement,
 * display and inspection bill, attaches a BCNo looked up per row and sums those values into the
 * caller's ref counter. The other builds a product-plan query whose optional filters each add a
 * SQL clause and a matching parameter, and returns the mapped rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Dapper;
using System.Linq;
using System.Text;
using Model;

namespace DBUtility.WEBEditionName
{
	internal partial class ERPA8Top_98_3 : BaseWEBEditionName
	{
		
		public DataTable GetDisCommPlanUnitQtyConform(string AgreementBillID, string DisplayBillID, string DBName, ref int Conform, string InspectionBillID)
		{
			DataTable dataTable = new DataTable();
			string text = string.Empty;
			// The caller's incoming value is discarded; Conform ends as the sum of the numeric
			// BCNo values found.
			Conform = 0;
			DbContext dbContext = new DbContext(this.GetDbLink(), DBName);
			int? num = null;
			try
			{
				// Remaining quantity is the agreement units' PlanCount total minus the sum of
				// PlanCount × PlanArea over matching detail rows; isnull turns an empty sum into
				// 0. Example: 10 minus 2×3 gives 4, and 10 with no detail rows.
				text = @"SELECT isnull((SELECT sum(az.PlanCount)
                        FROM dbo.Cm_AgreementUnitBton az
                        WHERE az.AgreementBillID = @AgreementBillID), 0)
                      - isnull((SELECT sum(PlanCount * PlanArea)
                                FROM dbo.Cm_DisCommPlanDetailBton
                                WHERE  AgreementBillID = @AgreementBillID AND DisplayBillID = @DisplayBillID
                                       AND InspectionBillID = @InspectionBillID), 0)";
				DbContext dbContext2 = dbContext;
				string sql = text;
				dataTable = DapperExtensions.ExecuteDataTable(dbContext2, sql, new { AgreementBillID, DisplayBillID, InspectionBillID }, null, num, CommandType.Text);
				if (dataTable.Rows.Count > 0)
				{
					// BCNo is added only when rows came back, so an empty result has no such
					// column.
					DataColumn column = dataTable.Columns.Add("BCNo", typeof(string));
					IEnumerator enumerator = (IEnumerator)dataTable.Rows.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							object item = enumerator.Current;
							DataRow dataRow = (DataRow)item;
							text = @"select cw.BCNo
                          from dbo.Cm_CommPlanCull cw
                          Where cw.DisplayBillID = @DisplayBillID and cw.CommPlanCullTypeID = @CommPlanCullTypeID and cw.InspectionBillID = @InspectionBillID";
							string columnName = "BCNo";
							DbContext dbContext3 = dbContext;
							var parameters = new
							{
								DisplayBillID,
								CommPlanCullTypeID = Convert.ToString(dataRow["CommPlanCullTypeID"]),
								InspectionBillID
							};
							// Each row runs its own lookup on the same open context, keyed by the
							// display and inspection bill and the row's CommPlanCullTypeID.
							dataRow[columnName] = DapperExtensions.ExecuteSingle<string>(dbContext3, string.Empty, text, parameters, null, num, CommandType.Text);
							// A null or empty BCNo counts as 0; any other value must parse as an
							// integer or Convert.ToInt32 throws. Example: BCNo values 3 and 5
							// leave Conform at 8.
							Conform += string.IsNullOrEmpty(dataRow[columnName].ToString()) ? 0 : Convert.ToInt32(dataRow[columnName].ToString());
						}
					}
					finally
					{
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
				}
			}
			finally
			{
				// The context is disposed even when a query or conversion failed; with no catch,
				// the exception still reaches the caller.
				if (dbContext != null)
				{
					((IDisposable)dbContext).Dispose();
				}
			}
			return dataTable;
		}

		
		public override List<PTypePlanData> GetPercentagePTypePlanList(string DbName, string EditionName, string PercentageBillID, string PTypeID, string PTypeName = "", int? UsePlan = null, bool? Participate = null)
		{
			List<PTypePlanData> list = new List<PTypePlanData>();
			SqlDbParameters sqlDbParameters;
			try
			{
				sqlDbParameters = new SqlDbParameters();
				sqlDbParameters.Add("PercentageBillID", PercentageBillID);
				sqlDbParameters.Add("PTypeID", PTypeID);
				// The effective plan is the detail row's UsePlan when present, else the plan row's
				// Plan. The version string in the join is chosen from two base-class constants by
				// the bill's IsReal flag and written into the SQL text.
				StringBuilder stringBuilder = new StringBuilder(@"SELECT isnull(d.UsePlan,az.Plan) as Plan , isnull(d.Participate,0) as Participate ,az.PTypeID , az.PTypeBillID , be.PTypeBillID AS ParentPTypeBillID , bez.PTypeName,bez.FullPTypeName,b.PTypeID,b.PTypeName
                        ,b.RefFocus,b.UnitEquiv,b.UnitGroupID,b.UnitClass,b.UnitGID,e.UnitName,e.RowCode,b.PTypeUnitID
                        ,be.UnitGroupID AS AreaUnitGroupID,be.UnitClass AS AreaUnitClass,be.UnitGID AS AreaUnitGID,e2.UnitName AS AreaUnitName,e2.RowCode AS AreaRowCode
                                FROM Cm_BussinessCenterPTypePlan az
                                INNER JOIN Cm_PTypeBill b ON az.PTypeBillID = b.PTypeBillID
                                INNER JOIN Cm_PTypeClass bez
                                ON b.PTypeID = bez.PTypeID
                                LEFT JOIN Cm_PTypeBill be ON b.BaseBillID = be.BaseBillID
                                        AND be.ProductVer = (CASE WHEN b.IsReal = 1 THEN '" + BaseWEBEditionName.PROJECTVERREAL + @"' ELSE '" + BaseWEBEditionName.PROJECTVEROFFICIAL + @"' END)
                                INNER JOIN Pub_UnitInfo e ON b.UnitGroupID=e.UnitGroupID
                                    AND b.UnitClass=e.UnitClass AND b.UnitGID=e.UnitGID
                                LEFT JOIN Pub_UnitInfo e2 ON be.UnitGroupID=e2.UnitGroupID
                                    AND be.UnitClass=e2.UnitClass AND be.UnitGID=e2.UnitGID
                                LEFT JOIN Cm_DisCommPlanDetailBton d ON az.DisplayBillID=d.DisplayBillID
                                    AND az.PTypeBillID=d.TypeBillID
                                        WHERE az.DisplayBillID = @PercentageBillID
                                              AND az.PTypeID = @PTypeID AND az.IsTypeRow = 0
");
				if (!string.IsNullOrEmpty(PTypeName))
				{
					// The surrounding % makes LIKE a substring match, so "ab" matches "xaby".
					sqlDbParameters.Add("PTypeName", "%" + PTypeName + "%");
					stringBuilder.AppendLine("AND b.PTypeName like @PTypeName");
				}
				// Only a negative UsePlan adds a filter: -1 keeps rows whose effective plan is
				// below -1, while 0 or 5 filter nothing.
				if (UsePlan != null && UsePlan < 0)
				{
					sqlDbParameters.Add("UsePlan", UsePlan);
					stringBuilder.AppendLine("AND  isnull(d.UsePlan,az.Plan) < @UsePlan ");
				}
				if (Participate != null)
				{
					sqlDbParameters.Add("Participate", Participate);
					// Rows without a detail entry count as Participate 0, so false matches them.
					stringBuilder.AppendLine("AND isnull(d.Participate,0) = @Participate");
				}
				stringBuilder.AppendLine("ORDER BY az.OrderKey ASC,az.JumpCode ASC,az.RowID ASC ,az.PTypeBillID ASC");
				using (DbContext dbContext = new DbContext(base.GetDbLink(), DbName))
				{
					list = dbContext.Query<PTypePlanData>(stringBuilder.ToString(), sqlDbParameters, null, true, null, null).ToList<PTypePlanData>();
				}
			}
			catch (Exception ex)
			{
				// The error is logged under the edition name and swallowed; list is still the
				// empty list from the start, so callers see no rows.
				LogHelper.WriteLog(EditionName, "GetPercentagePTypePlanList Exception", ex);
			}
			return list;
		}

	}
}
