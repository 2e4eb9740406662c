/*
 * Builds and runs SQL queries for phone-facing lookups: workshop lists, business-type rows
 * filtered by in, out or transfer code, production task headers and bodies, and cost-price batch
 * data for a product. Each method fills SqlParameter values from its request model and builds the
 * SQL text, sometimes adding a WHERE fragment chosen from model fields. It passes both to
 * SQLHelper.TelreLorExecuteDataSet and returns the first table of the result. Most methods target
 * the database named by Model.dbname through SqlHelper.BuildConnectionString. The methods share no
 * state, so they can be called in any order.
 */
using static Model.JsonClass;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机应用接口逻辑处理
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        #region 根据条件获取班组列表
        /// <summary>
        /// 根据条件获取班组列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetWorkShopList(GetWorkShopList Model)
        {
            // The array is built before the null check below, so @searchtext1 holds
            // Model.searchtext1 as it was received.
            SqlParameter[] parameters = {
                    new SqlParameter("@CompanyCode", "" + Model.CompanyCode + ""),
            new SqlParameter("@searchtext1", Model.searchtext1),
            new SqlParameter("@jobnumber", Model.jobnumber)
                    };


            string where = "";
            // A null search text becomes an empty string so the comparisons below treat null and
            // empty alike.
            if (string.IsNullOrEmpty(Model.searchtext1))
            {
                Model.searchtext1 = "";
            }
            // With an empty searchtype, an empty search text gives " where 1=1", which returns all
            // rows. Any other text gives a LIKE match on name, so "A1" matches every name
            // containing "A1".
            if (Model.searchtype == "")
            {
                if (Model.searchtext1 == "")
                {
                    where += " where 1=1";
                }
                else
                {
                    where += " where name like '%'+@searchtext1+'%'";
                }
            }
            else if (Model.searchtype == "")
            {
                if (Model.searchtext2 == "")
                {
                    where += "";
                }
            }
            else if (Model.searchtype == "")
            {
                where += "Where Guid=@searchtext1";
            }
            // The constant columns and GETDATE() fill out each row with fixed values, and Id
            // repeats Guid. The where fragment goes in at {0}.
            string sql = string.Format(@"select Guid, 
WorkShopCode, 
WorkShopName,
'' as CID,
GETDATE() as CreationTime,
'' as LastUpdationTime,
'' as IsDeleted,
'' as DeleterUserId,
'' as DeletionTime,
Guid as Id
from Jbbm_WorkShop  {0}",where);

            return SQLHelper.TelreLorExecuteDataSet(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.dbname), sql, parameters).Tables[0];
        }
        #endregion
        #region 根据条件共通出入库信号列表
        public DataTable GetBillHeadBusineTypeList(GetBillHeadBusineTypeList Model)
        {
            // Both parameters are VarChar and take their values from Comm.DESEncrypt. So refcode
            // is compared with the DESEncrypt output of Model.RefTypeCode, not the raw code.
            // @CompanyCode comes from GlobalValue rather than the model.
            SqlParameter[] parameters ={
                new SqlParameter("@CompanyCode", SqlDbType.VarChar),
                new SqlParameter("@WhereRefTypeCode", SqlDbType.VarChar),
            };
            parameters[0].Value = Comm.DESEncrypt(GlobalValue.CompanyCode);
            parameters[1].Value = Comm.DESEncrypt(Model.RefTypeCode);
           
           
            string sqlwhere = "";
            if (Model.IORelateCode0.ToUpper() == "O")//出库
                sqlwhere += " and IORelateCode='o' ";
            if (Model.IORelateCode0.ToUpper() == "Z")//转库
                sqlwhere += " and IORelateCode='z' ";
            if (Model.IORelateCode0.ToUpper() == "I")//入库
                sqlwhere += " and IORelateCode='i' ";
            // The IORelateCode condition is added after the refcode condition through {0}.
            // DISTINCT collapses rows that repeat every selected column.
            string sql = string.Format(@"select distinct
Guid,
companycode,
BusineTypeCode as Code,
busineTypeName as NAME,
IORelateCode
from Jbbm_BusiTypeRelateStyle where refcode=@WhereRefTypeCode  {0}  ", sqlwhere);

            // This overload gets no connection string, unlike the other methods, which pass one
            // built from Model.dbname.
            return SQLHelper.TelreLorExecuteDataSet(sql, parameters).Tables[0];
        }
        #endregion
        #region 根据条件获取生产任务单列表
        /// <summary>
        /// 根据条件获取生产任务单列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetManufactureTaskBillQueryOfBillHead(GetManufactureTaskBillQueryOfBillHead Model)
        {
            SqlParameter[] parameters = {
            new SqlParameter("@blhguid", Model.billstatus)
                    };

            // UNION ALL stacks the three tables and tags each row with reftypecode PM, PS or MPT.
            // SELECT * here needs all three tables to have the same column count and compatible
            // types in order. @blhguid carries Model.billstatus.
            string sql = string.Format(@"select * from (select *,'PM' as reftypecode from JL_PM_SalesOrder
union all
select *,'PS' as reftypecode from JL_PS_ReviseProductSchedule
union all
select *,'MPT' as reftypecode from jl_mpt_MachinProductTask) as SalesOrder where billstatus=@blhguid");

            return SQLHelper.TelreLorExecuteDataSet(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.dbname), sql, parameters).Tables[0];
        }
        #endregion
        #region 根据条件获取生产任务单明细列表
        /// <summary>
        /// 根据条件获取生产任务单明细列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetManufactureTaskBillQueryOfBillBody(GetManufactureTaskBillQueryOfBillBody Model)
        {
            SqlParameter[] parameters = {
            new SqlParameter("@blhguid", Model.BillNo)
                    };

            // Rows are picked from JL_PM_SalesOrderBody by deledel=0 alone. Fixed empty type
            // fields and zero quantity columns are appended to each row.
            string sql = string.Format(@"Select *,'' as pTypeCode,'' as PTypeName,'' as PTypeSpec,'' as PTunit,0.00 as NOwPlQty,0.00 as CurrStkQty,0.00 as DiffQty from [dbo].[JL_PM_SalesOrderBody] where deledel=0");

            return SQLHelper.TelreLorExecuteDataSet(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.dbname), sql, parameters).Tables[0];
        }
        #endregion

        #region 根据条件产品成本取得获取成本价
        /// <summary>
        /// 根据条件产品成本取得获取成本价
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public DataTable GetPTypeCostPriceData(GetPTypeCostPriceData Model)
        {
            SqlParameter[] parameters = {
            new SqlParameter("@ProdCode", Model.ProdCode)
                    };
            string sql = "";
            // An empty DataType picks the batch-balance query. Any other value, including null,
            // picks the [jl_铝批次库存] query.
            if (Model.DataType == "")
            {
                // Window SUMs over the rows for @ProdCode put the set totals on every row. pblh
                // multiplies each total by the row count before subtracting: totals 10 and 4 over
                // 3 rows give 10*3 - 4*3 = 18. [成本暂时] is always '0'.
                sql = @"select *,'0' as [成本暂时] from (select [jl_物料结余批次表].*,howmanyarea,isusecosting from [物料计算明细表]
        left join
        (select pblh=((entirearealh*count(*) over()) - (nouseqtylh*count(*) over())),* from
        (select entirearealh=SUM(entirearea) over (),nouseqtylh=SUM(nouseqty) over (),deledellh=SUM(deledel) over (),
        * from [jl_物料结余批次表] where pcode=@ProdCode GROUP by guid,entirearea,nouseqty,deledel,workingno,totalwidth,totallength,totalqty,
        totalweig,batchno,opendate,opentype,keystor,remarks,produceline,editor,editdate,stockserial,stockbatch,ptcode,openingarea,rejection,nouseqtylh,
        rejection,thickness,specialremark,entirearealh,deledellh,costingprice,whsmanguid,pcode,ownertypeguid,groupguid,producedate,unitprice,isusecosting) as fff) as 物料计算 on [物料计算明细表].guid=[物料计算].guid
        left join [jl_物料结余批次表] on [物料计算].guid=[jl_物料结余批次表].StockInGuID where jl_物料结余批次表.deledel=0 and [jl_物料结余批次表].pcode=@ProdCode)
as [物料剩余批次]";
            }
            else
            {
                // Batches for @ProdCode with null plannedqty and [状态]=0 are joined to a cost per
                // batchno. That cost sums factqty*pzqty over result rows whose ownertypeguid
                // equals the fixed GUID (other rows add 0) and is rounded to 3 decimals. Batches
                // with no result rows get a null cost from the LEFT JOIN.
                sql = @"select * from (select [po.h],jl_铝批次库存.* from [jl_铝批次库存] left join (select *from jl_铝会审单body)
[po.h] on [jl_铝批次库存].ptcode=[po.h].ptcode where [jl_铝批次库存].plannedqty is null and [jl_铝批次库存].ptcode=@ProdCode and [jl_铝批次库存].[状态]=0)[jl_铝批次库存] left join
(select costingprice=Round(dzpzqty,3),batchno from 
(select Sum(IIF(ownertypeguid='2557870E-3A96-4B62-ADF5-E4D6ABFC1D90', IIF(group_detile.accountadherenceflag<>0,
IIF(resultinfo.oweqty=0,resultinfo.factqty*resultinfo.pzqty,
resultinfo.factqty*resultinfo.pzqty),resultinfo.factqty*resultinfo.pzqty),0)) as dzpzqty,
batchno from [JL_ProduceResultInfo] as resultinfo 
left join [jl_计产分组班组话] as group_detile on resultinfo.producegroupguid= group_detile.parentguid where resultinfo.deledel=0 and group_detile.deledel=0
 and batchno in (select batchno from [jl_铝批次库存] where plannedqty is null and [jl_铝批次库存].ptcode=@ProdCode and [jl_铝批次库存].[状态]=0) 
 group by batchno)[成本])
[成本] on [jl_铝批次库存].批次号码=[成本].batchno";
  
            }
            // Both branches run against the database named by Model.dbname and return the first
            // table.
            return SQLHelper.TelreLorExecuteDataSet(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.dbname), sql, parameters).Tables[0];
        }
        #endregion

    }
}
