/*
 * Builds and runs SQL Server queries for dispatch reports: user collection status rows, a paged
 * list of authorised users with a total count, and dispatch bill detail rows with a per-CtCode
 * coupon summary. Each querying method opens its own DbContext with DBHelper.CreateContext for the
 * given database name and disposes it in a finally block, so the connection is released even when
 * a query throws. Filter values are either embedded with single quotes doubled or passed as named
 * parameters. Two methods only return UPDATE text, and the caller binds @userid and runs it.
 */
using Model;
using static Model.Web_Query;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace DBUtility.WEBEditionName
{
	internal partial class ERPA8Top_98_3 : BaseWEBEditionName
	{
		/// <summary>
		/// Each optional filter adds an " AND ..." fragment after "WHERE 1=1" in the inner select
		/// on EUserInfo. Embedded values have single quotes doubled. Rows are kept when
		/// UIsCollection is 'true' or e.Info0 &lt;= 0, and 状态 shows '未回款' for the first case and
		/// '未录入金额' otherwise.
		/// </summary>
		public override DataTable GetCollectionAtypeData(GetUserDispatchAccountReportModel model, string DBName)
		{
			DataTable result = new DataTable();
			string text = string.Empty;
			string empty = string.Empty;
			// The filter is added only when both Collection and CollectionType are non-empty, but
			// only Collection is written into the SQL.
			if (!string.IsNullOrEmpty(model.Collection) && !string.IsNullOrEmpty(model.CollectionType))
			{
				empty += string.Format(" AND ISNULL(u.Collection,'') = '{0}'", model.Collection.Replace("'", "''"), model.CollectionType.Replace("'", "''"));
			}
			if (!string.IsNullOrEmpty(model.UserOrgID))
			{
				empty += string.Format(" AND u.Orgid in(SELECT item FROM dbo.fn_StringSplit_1(u.Path,'/') WHERE item<>'{0}')", model.UserOrgID.Replace("'", "''"));
			}
			if (!string.IsNullOrEmpty(model.OilCategory))
			{
				empty += string.Format(" AND u.IsOilCard = '{0}'", model.OilCategory.Replace("'", "''"));
			}
			if (!string.IsNullOrEmpty(model.ZenmefenID))
			{
				// The value is written back onto the caller's model, so the caller sees the
				// changed ZenmefenID after the call.
				model.ZenmefenID = GetChildZenmefenIDs(true, "ZenmefenID", model.ZenmefenID);
			}
			// 序号 numbers the rows by 姓名. For 单号, a NULL 主键 gives BillSnumber when BarCode is
			// empty, or else the last four characters of the trimmed BarCode. A non-NULL 主键 gives
			// the last four characters of 外键. The inner select supplies '' literals for most
			// columns.
			text = $"SELECT ROW_NUMBER() OVER (ORDER BY t1.姓名) AS 序号,t1.姓名,t1.外键,t1.主键, CASE WHEN t1.主键 IS NULL THEN (CASE WHEN t1.BarCode='' THEN t1.BillSnumber ELSE RIGHT(RTRIM(t1.BarCode), 4) END) ELSE RIGHT(RTRIM(t1.外键), 4) END AS 单号,tO.Name2 AS 挂靠单位,tI.ItemName AS 物料名称,CASE WHEN t1.UIsCollection='true' THEN '未回款' ELSE '未录入金额' END AS 状态 FROM (SELECT u.RealName AS 姓名,'' AS 外键,'' AS 主键,'' AS 单号,'' AS GoodsCode,'' AS ManageId,u.UidCompany AS Id1,'0' AS Id2,u.IsCollection AS UIsCollection,'' AS IsCollection,'' AS AType,'' AS BarCode,'' AS BillSnumber FROM dbo.EUserInfo u WHERE 1=1{empty}) t1 LEFT JOIN ECommoditySales e ON e.BillSnumber=t1.单号 LEFT JOIN ItemInfoBasic tI ON tI.ItemCode=t1.GoodsCode LEFT JOIN OrganalizationInfo tO ON tO.Id=t1.Id1 LEFT JOIN EUserCompanyInfo uc ON uc.UidCompanyId=t1.Id1 LEFT JOIN ECompanyData k ON k.Id=k.Id WHERE (isnull(t1.UIsCollection,'')='true' OR e.Info0<=0) ";
			int? commandTimeout = null;
			DbContext dbContext = DBHelper.CreateContext(DBName);
			try
			{
				result = dbContext.ExecuteDataTable(text, null, null, commandTimeout, CommandType.Text);
				return result;
			}
			finally
			{
				dbContext?.Dispose();
			}
		}

		public override string GetRemoveEtypeInfoForUpdate(string where)
		{
			return $"UPDATE dbo.EUserInfo set IsAllowWXGetCode = 0 WHERE dbo.EUserInfo.Uid = @userid {where}";
		}

		public override string GetRemoveEtypeInfoForCancelCarLoad(string where)
		{
			return $"UPDATE dbo.EUserInfo SET IsAllowWXGetCode = 0 WHERE dbo.EUserInfo.Uid = @userid {where}";
		}

		/// <summary>
		/// Returns one page of rows and sets Total through the ref parameter from a separate COUNT
		/// query with the same joins and filters.
		/// </summary>
		public override DataTable GetCopyZenmefenLimitData(string ZenmefenUserID, string Search, int Page, int PageSize, ref int Total, string DBName)
		{
			DbContext dbContext = DBHelper.CreateContext(DBName);
			int? commandTimeout = null;
			try
			{
				string text = "";
				if (!string.IsNullOrEmpty(ZenmefenUserID))
				{
					// The wta.type = '42' condition is applied only together with the user filter.
					text += " AND wai.UidMain = @ZenmefenUserID AND wta.type = '42' ";
				}
				if (!string.IsNullOrEmpty(Search))
				{
					// Search stays a bound parameter and is wrapped in '%' inside SQL, giving a
					// contains match on three columns.
					text += " AND (wa.Name1 like '%' + @Search + '%' or wa.Code like '%' + @Search + '%' or wai.NameCode like '%' + @Search + '%')";
				}
				object param = new
				{
					ZenmefenUserID,
					Search
				};
				string text2 = string.Format(" SELECT COUNT(*) FROM (SELECT wa.Id FROM Web_Authentication_User wai INNER JOIN Web_Authentication wa ON wai.UidMain = wa.uid LEFT JOIN web_zenmefen_authorise wta ON wai.UidMain = wta.userid WHERE wai.Status = 1{0}) temp", text);
				Total = dbContext.ExecuteSingle<int>(0, text2, param, null, commandTimeout, CommandType.Text);
				// Page is 1-based. For example, Page=3 and PageSize=20 give RowNumber BETWEEN 41
				// AND 60, and Page=0 gives -19 to 0, which matches no rows.
				string text3 = string.Format("SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY wta.id DESC) AS RowNumber, wa.Name1 AS 企业名称, wa.Code AS 企业编码, wta.id AS 企业ID, wa.Id AS 组织ID, wai.NameCode AS 用户名称, wai.NameCode AS 登录账号, CONVERT(varchar, wai.UidMain, 120) AS 用户ID FROM Web_Authentication_User wai INNER JOIN Web_Authentication wa ON wai.UidMain = wa.uid LEFT JOIN web_zenmefen_authorise wta ON wai.UidMain = wta.userid WHERE wai.Status = 1{0}) temp WHERE RowNumber BETWEEN {1} AND {2}", text, (Page - 1) * PageSize + 1, Page * PageSize);
				return dbContext.ExecuteDataTable(text3, param, null, commandTimeout, CommandType.Text);
			}
			finally
			{
				dbContext?.Dispose();
			}
		}

		/// <summary>
		/// Returns the detail rows of one voucher and fills dtSum with coupon totals per CtCode.
		/// These are two queries run in order on the same context.
		/// </summary>
		public override DataTable GetDispatchBillDetailData(string Vchcode, string BillType, string BillTypeID, ref DataTable dtSum, string DBName)
		{
			int? commandTimeout = null;
			string text = "S01";
			string text2 = "1=1";
			// "发货单" and any unlisted value select SSType 'S01'. The other four cases select 'S99'.
			// Only "换货单" adds a condition on IsNonlinearDiscount.
			switch (BillType)
			{
			case "发货单":
				text = "S01";
				text2 = "1=1";
				break;
			case "发货换货退货单":
				text = "S99";
				text2 = "1=1";
				break;
			case "换货单":
				text = "S99";
				text2 = "RTRIM(isnull(Base.IsNonlinearDiscount,''))<>'true'";
				break;
			case "退货单":
				text = "S99";
				text2 = "1=1";
				break;
			case "400":
				text = "S99";
				text2 = "1=1";
				break;
			default:
				text = "S01";
				text2 = "1=1";
				break;
			}
			DbContext dbContext = DBHelper.CreateContext(DBName);
			try
			{
				// The PublicBaseData CTE limits the header to @Vchcode and @BillTypeID. The final
				// WHERE on vDetailC.SSType drops the rows of the right joins that have no detail
				// match.
				string api = "WITH PublicBaseData AS " +
					"(SELECT Wa.Code CtCode,Wa.Name1 CtName,Wai.UidMain UserId,Wai.NameCode ZenmefenUserName,Wai.SendMode," +
					"Departmen.DeptExtend1,Odata.Name PackagesName,Wai.Extend2,0 AddType,Odata.IsSales,Base.VchDate,'' PStatus," +
					"Base.VchCode,Base.BillCode,Base.TotalBeforeTax,Base.TotalAfterTax,Departmen.Name DepartmentName," +
					"1 BillType,'发货单' BillName,Base.Flow0 OrderCategory,Wai.UIDToken " +
					"FROM DispatchListHC Base " +
					"LEFT JOIN Web_Authentication Wa ON Wa.Code = Base.SvrCode " +
					"LEFT JOIN Web_Authentication_User Wai ON Wai.NameCode = Base.CusCode " +
					"LEFT JOIN OrganalizationInfo Departmen ON Departmen.code = Base.DeptCode " +
					"LEFT JOIN OrganalizationInfo Odata ON Odata.Code = Wai.Extend3 " +
					"WHERE Base.VchCode = @Vchcode AND Base.BillType = @BillTypeID) " +
					"SELECT t_Tmp1.UIDToken,t_Tmp1.OrderCategory,vDetailC.SSType,vDetailC.CtCode,vDetailC.ItemCode,vDetailC.SupCode ManufacturerId,vDetailC.SupName Manufacture,vDetailC.BomCode BarCode,vDetailC.Price RestrictedPrice1,vDetailC.Quantity QuantityOrder," +
					"vDetailC.SalUnit,vDetailC.UnitFactor OrderRation,vDetailC.POrgQty OrderQty,vDetailC.Data0 GiftsArrears,vDetailC.RealRetailPrice,vDetailC.Quantity SalesQuantity," +
					"vDetailC.Unit SUName,vDetailC.UnitFactor SalesRatio,vDetailC.POrgQty SalesVolume,vDetailC.RealRetailPrice RetailPrice," +
					"vDetailC.RealPrice DealPrice,vDetailC.TaxRate Tax,vDetailC.RealSubVatAmt TaxAmount,vDetailC.RealJmVatAmt TaxRebateAmount," +
					"vDetailC.ListPrice InitialPrice,vDetailC.RealAmt RetailAmount,vDetailC.RealPrice NotTaxPrice,vDetailC.SubSoAmtB SaleNotTaxAmount," +
					"vDetailC.NoVatAmount NotTaxSaleAmount,vDetailC.SubPoAmt SaleTaxAmount,vDetailC.RealSoAmt TaxDealAmount,vDetailC.BomCode JXItemCode," +
					"vDetailC.ItemDCoupon0,vDetailC.ItemDCoupon1 " +
					"FROM DispatchSoDetailHC vDetailC " +
					"RIGHT JOIN PublicBaseData t_Tmp1 ON t_Tmp1.VchCode = vDetailC.VchCode " +
					"RIGHT JOIN IC_Inventory_Base_CodeView Base ON Base.ItemCode = vDetailC.ItemCode " +
					"WHERE {0} AND vDetailC.SSType = '{1}'";
				string sql = string.Format(api, text2, text);
				DataTable dataTable = dbContext.ExecuteDataTable(sql, new
				{
					Vchcode,
					BillTypeID
				}, null, commandTimeout, CommandType.Text);
				// The seed row fixes the column types for the UNION ALL. Its empty CtCode removes
				// it again in the closing filter.
				string text3 = "SELECT t_Tmp1.CtCode,SUM(t_Tmp1.Subsidies) Subsidies,SUM(t_Tmp1.ItemBackRate) ItemBackRate FROM (SELECT '' UIDToken,'' CtCode,'' ItemCode,'' SalUnit,CAST(0 AS DECIMAL(18,4)) Subsidies,CAST(0 AS DECIMAL(18,4)) ItemBackRate";
				string text4 = "";
				string text5 = "";
				IEnumerator enumerator = dataTable.Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DataRow dataRow = (DataRow)enumerator.Current;
						text4 = ConvertHelper.ToString(dataRow["ItemDCoupon0"]);
						text5 = ConvertHelper.ToString(dataRow["ItemDCoupon1"]);
						// Empty coupon values become "0" so that CAST(... AS DECIMAL(18,4)) does
						// not fail on ''.
						if (string.IsNullOrEmpty(text4))
						{
							text4 = "0";
						}
						if (string.IsNullOrEmpty(text5))
						{
							text5 = "0";
						}
						// Each detail row becomes one literal UNION ALL row, so the query grows
						// linearly with the number of detail rows.
						text3 += string.Format(" UNION ALL SELECT '{0}','{1}','{2}','{3}',CAST('{4}' AS DECIMAL(18,4)),CAST('{5}' AS DECIMAL(18,4))", Convert.ToString(dataRow["UIDToken"]).Replace("'", "''"), Convert.ToString(dataRow["CtCode"]).Replace("'", "''"), Convert.ToString(dataRow["ItemCode"]).Replace("'", "''"), Convert.ToString(dataRow["SalUnit"]).Replace("'", "''"), text4.Replace("'", "''"), text5.Replace("'", "''"));
					}
				}
				finally
				{
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
				// This sums both coupon columns per CtCode. For example, two rows with CtCode "A"
				// and ItemDCoupon0 values 1.5 and 2 give Subsidies 3.5.
				text3 += ") t_Tmp1 WHERE t_Tmp1.CtCode <> '' GROUP BY t_Tmp1.CtCode";
				// dtSum is assigned only after the detail query has succeeded. A failure here
				// leaves dtSum as the caller passed it.
				dtSum = dbContext.ExecuteDataTable(text3, null, null, commandTimeout, CommandType.Text);
				return dataTable;
			}
			finally
			{
				dbContext?.Dispose();
			}
		}
	}
}
