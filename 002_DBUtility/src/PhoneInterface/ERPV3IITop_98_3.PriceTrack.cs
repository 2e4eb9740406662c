/*
 * Builds and runs one SQL Server batch that returns cost-tracking data for orders and their
 * components. GetPriceTrackOnLine gathers optional order ids and a product model id into one
 * shared parameter set. When a model id is given, it first opens a connection to look up separate
 * fabric and fittings model ids. It also fetches per-user column lists for a summary grid and a
 * detail grid, appends inserts, temp-table selects and stored-procedure calls to one
 * StringBuilder, and runs the text on a second connection, returning the DataTable.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using Model;
using static Model.JsonClass;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 物料跟踪单接口类
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// 物料跟踪单组件跟踪
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public override DataTable GetPriceTrackOnLine(GetPriceTrackOnLineRootObject Model)
        {
            ValidateConnection(Model, "IITop_98_年度部门全自动_002");
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            string SQLCreateProdPriceTrackSum = "";
            string SQLCreateProdPriceTrackDetail = "";
            // These three strings stay empty unless both order ids and a model id are given,
            // because they are built from the sum command set only in the order branch.
            string sqlwhere_1 = string.Empty; string sqlwhere_2 = string.Empty; string sqlwhere_3 = string.Empty;
            // Both start as the requested model id and are replaced only when the lookup below
            // returns a row.
            string Paraprodmodelid = Model.prodmodelid; string ParaprodmodelidFittings = Model.prodmodelid;
            SqlDbParameters dbParameter = new SqlDbParameters();
            dbParameter.Add("CompanyCode", Model.CompanyCode);
           //组合订单信息
            if (string.IsNullOrWhiteSpace(Model.orderid) == false)
            {
                // Split does no trimming and keeps empty entries, so "A1, B2" gives "A1" and "
                // B2"; the whole array is bound as the single OrderIDList parameter.
                string[] arrayOrder = Model.orderid.Split(',');
                // These commands stay empty when no order id is given, and the later "insert
                // into" statements built from them are then left out.
                SQLCreateProdPriceTrackSum = @"Exec SP_Create_ProdPriceTrackSum @OrderIDList";
                SQLCreateProdPriceTrackDetail = @"Exec SP_Create_ProdPriceTrackDetail @OrderIDList";
                dbParameter.Add("OrderIDList", arrayOrder);
            }
            if (string.IsNullOrWhiteSpace(Model.prodmodelid) == false)
            {
                // This connection is disposed before the main batch runs, so the lookup and the
                // batch do not share a connection.
                using (DbContext DbCon = DbProvider.GetDbContext(Model.ConnectionCode))
                {
                    string SQLProdPriceTrackSumQuery = "select FabricNotPrice, FittingsNotPrice from Plug_Create_ProdSubPriceTrack  where ProdModelID in (@ProdModelID)";
                    StringList2<string> paraValues = new StringList2<string>(Model.prodmodelid);
                    DataSet dsQueryProdSubPriceTrack = DBUtility.SqlDbHelper.Query(DbCon, SQLProdPriceTrackSumQuery, paraValues, null, null, CommandType.Text);
                    if (dsQueryProdSubPriceTrack.Tables[0].Rows.Count > 0)
                    {
                        if (dsQueryProdSubPriceTrack.Tables[0].Rows.Count > 0)
                        {
                            // Only the first row is read: column 0 is FabricNotPrice and column 1
                            // is FittingsNotPrice. With no row, all three procedure calls below
                            // get the same requested model id.
                            Paraprodmodelid = dsQueryProdSubPriceTrack.Tables[0].Rows[0][0].ToString();
                        }
                        if (dsQueryProdSubPriceTrack.Tables[0].Rows.Count > 0)
                        {
                            ParaprodmodelidFittings = dsQueryProdSubPriceTrack.Tables[0].Rows[0][1].ToString();
                        }
                    }
                }
                if (SQLCreateProdPriceTrackSum.Length > 0)
                {
                    // Example: with order ids, model M1 and a lookup row (F1, G1), this yields
                    // "Exec SP_Create_ProdPriceTrackSum @OrderIDList, @ParaprodmodelidFabric", and
                    // that parameter is bound to F1.
                    sqlwhere_1 = SQLCreateProdPriceTrackSum + ", @ParaprodmodelidFabric";
                    sqlwhere_2 = SQLCreateProdPriceTrackSum + ", @ParaprodmodelidFittings";
                    sqlwhere_3 = SQLCreateProdPriceTrackSum + ", @ProdModelID";
                }
                dbParameter.Add("ParaprodmodelidFabric", Paraprodmodelid);
                dbParameter.Add("ParaprodmodelidFittings", ParaprodmodelidFittings);
                dbParameter.Add("ProdModelID", Model.prodmodelid);
            }
            string SQL_选择列_汇总 = string.Empty;
            string SQL_选择列_明细 = string.Empty;
            // Each column list is looked up for this user by form key and grid name and spliced
            // unescaped into a select at 88 and 100.
            SQL_选择列_汇总 = PackCommonMethod.GetDefaultColumns(this, Model.ConnectionCode, "IITop_98_年度部门全自动_002", "IITop_98_DataGridView_ProdPriceTrackSum_2", Model.UserID);
            SQL_选择列_明细 = PackCommonMethod.GetDefaultColumns(this, Model.ConnectionCode, "IITop_98_年度部门全自动_002", "IITop_98_DataGridView_ProdPriceTrackDetail_2", Model.UserID);
            //组合SQL语句
            sb.Append(@"insert into #ProdPriceTrackDetail_Temp (子订单id,产品编号,总金额,成本基准,成本增组件) select OrderID, ProductID,AmountTotal ,isnull(PurchaseFabricPrice, 0) + isnull(PurchaseFittingsPrice, 0)  + isnull(SmallPartsPrice, 0) + isnull(ProcessingCost, 0) + isnull(PurchaseOtherFee, 0),(isnull(PurchasePrice,0)-isnull(PurchaseFabricPrice,0)-isnull(PurchaseFittingsPrice,0)) from Plug_View_ProdPriceTrackSum");
            sb.Append(@" select * from #ProdPriceTrackSum_Temp");
            // Keeps only rows whose plan cost is unexplained: 计划成本 100, 成本增组件 40 and four cutting
            // costs totalling 60 give 0, so the row is dropped. 产品明细数量 sums matching order and
            // model quantities, or 0 when there are none.
            sb.Append(@" select  ROW_NUMBER() OVER(order BY  槽型规格组件id) AS 序号,*,
isnull((select sum(产品明细数量)  from view_Plug_Prod pp WHERE  pp.产品明细订单号 = 订单id and pp.产品明细产品型号ID = PriceTD.产品编号),0)  as 产品明细数量
from #ProdPriceTrackSum , #ProdPriceTrackDetail as PriceTD where  PriceTD.子订单id =#ProdPriceTrackSum.订单编号   and ((isnull(计划成本,0) - isnull(成本增组件,0)- (isnull(底材成本开料,0) +isnull(成材成本开料,0) +isnull(金工成本开料,0) + isnull(胚网成本开料,0))) !=0 )");
            // Returns at most 10 summary rows, numbered in 产品型号ID order.
            sb.Append(@" select Top 10 ROW_NUMBER() OVER(order BY   sqlgetProdPriceTrackDetailAgain_.产品型号ID) AS 序号,sqlgetProdPriceTrackDetailAgain_.* from #ProdPriceTrackSum_Temp sqlgetProdPriceTrackDetailAgain_ ");
            sb.Append(@" select  ROW_NUMBER() OVER(order BY 产品型号ID,槽型规格组件id  asc) AS 序号,子订单id,sqlgetProdPriceTrackDetailAgain.产品型号ID,  sqlgetProdPriceTrackDetailAgain.槽型规格组件ID as 槽型规格组件id,sqlgetProdPriceTrackDetailAgain.槽型规格组件名称  as 槽型规格组件名称, sqlgetProdPriceTrackDetailAgain.槽型规格名称 as 槽型规格名称,sqlgetProdPriceTrackDetailAgain.槽型规格描述描述 as 槽型规格描述描述,
            sqlgetProdPriceTrackDetailAgain.辅料损耗率阀值 as 辅料损耗率阀值,sqlgetProdPriceTrackDetailAgain.量尺单位  as 量尺单位,sqlgetProdPriceTrackDetailAgain.小部件单价 as 小部件单价,sqlgetProdPriceTrackDetailAgain.标准底材单价 as 标准底材单价,sqlgetProdPriceTrackDetailAgain.标准成材单价 as 标准成材单价,sqlgetProdPriceTrackDetailAgain.标准辅料单价 as 标准辅料单价,sqlgetProdPriceTrackDetailAgain.标准包材单价  as 标准包材单价,sqlgetProdPriceTrackDetailAgain.上次底材成本开料 as 上次底材成本开料,sqlgetProdPriceTrackDetailAgain.上次成材成本开料 as 上次成材成本开料,sqlgetProdPriceTrackDetailAgain.上次五金成本开料  as 上次五金成本开料,sqlgetProdPriceTrackDetailAgain.上次胚网成本开料  as 上次胚网成本开料,sqlgetProdPriceTrackDetailAgain.下次底材成本开料  as 下次底材成本开料, 
            sqlgetProdPriceTrackDetailAgain.下次成材成本开料  as 下次成材成本开料,sqlgetProdPriceTrackDetailAgain.下次五金成本开料  as 下次五金成本开料, 
            sqlgetProdPriceTrackDetailAgain.下次胚网成本开料     as 下次胚网成本开料,sqlgetProdPriceTrackDetailAgain.量尺使用量 as 量尺使用量,sqlgetProdPriceTrackDetailAgain.最新底材成本开料     as 最新底材成本开料,sqlgetProdPriceTrackDetailAgain.最新成材成本开料  as 最新成材成本开料, 
            sqlgetProdPriceTrackDetailAgain.最新五金成本开料     as 最新五金成本开料,sqlgetProdPriceTrackDetailAgain.最新胚网成本开料  as 最新胚网成本开料,sqlgetProdPriceTrackDetailAgain.计划成本     as 计划成本,sqlgetProdPriceTrackDetailAgain.成本增组件 as 成本增组件,sqlgetProdPriceTrackDetailAgain.差异率 as 差异率,sqlgetProdPriceTrackDetailAgain.产品明细数量 as 产品明细数量 from #ProdPriceTrackSum_Temp sqlgetProdPriceTrackDetailAgain ");
            sb.Append(" select ");
            sb.Append(SQL_选择列_汇总);
            sb.Append(" from  #ProdPriceTrackDetail_明细 ");
            // True only when both order ids and a model id were supplied. The procedure runs three
            // times, once each for the fabric id, the fittings id and the requested model id.
            if (sqlwhere_1.Length > 0)
            {
                sb.Append(" insert into #ProdPriceTrackSum " + sqlwhere_1);
                sb.Append(";");
                sb.Append(" insert into #ProdPriceTrackSum " + sqlwhere_2);
                sb.Append(";");
                sb.Append(" insert into #ProdPriceTrackSum " + sqlwhere_3);
                sb.Append(";");
            }
            sb.Append(" select ");
            sb.Append(SQL_选择列_明细);
            sb.Append(" from  #ProdPriceTrackDetail_明细排序 ");
            // Needs only order ids; the model id plays no part in the detail procedure call.
            if (SQLCreateProdPriceTrackDetail.Length > 0)
            {
                sb.Append(" insert into #ProdPriceTrackDetail " + SQLCreateProdPriceTrackDetail);
                sb.Append(";");
            }
            //执行查询，返回产品成本跟踪信息
            using (DbContext DbCon_4 = DbProvider.GetDbContext(Model.ConnectionCode))
            {
                // The whole batch goes in one call with every parameter collected above; the
                // DataTable this call returns is passed back unchanged.
                dt = DbCon_4.ExecuteQuery(sb.ToString(), dbParameter, null, null, CommandType.Text);
            }
            return dt;
        }
    }
}
