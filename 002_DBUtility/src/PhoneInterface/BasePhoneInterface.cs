/*
 * Runs each query in this class as a stored procedure with the same name as the method. A method
 * builds a parameter object and hands it, with the database name, to RunProcedure. The object is
 * either an anonymous object whose property names copy the argument names or a request model
 * passed whole. The returned DataSet is then shaped by shared helpers: FirstTable picks the table
 * handed back, LastValue reads named figures into ref parameters, PageRows pages the fetched table
 * and reports a total through ref count, and FirstRow yields a single-row dictionary. Existence
 * checks return true when the first table has any rows, and abstract members leave their whole
 * implementation to each derived class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using Model;
using static Model.JsonClass;
using Model.UserMgtClassModel;
using static Model.OrderClassModel;
using static Model.GetAPARStrModel;
using RALMEVEL.HashObject;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 每页数量
        /// </summary>
        public int PageSize;
        /// <summary>
        /// Public and settable by any caller. GetLinearList declares a parameter with the same
        /// name, so inside that method the anonymous parameter object captures the argument, not
        /// this field.
        /// </summary>
        public string EditionName;
        /// <summary>
        /// Kilometres. The field is static and not readonly, so one assignment anywhere changes the
        /// value seen by every instance and every derived class.
        /// </summary>
        private static double EARTH_RADIUS = 6378.137;//地球半径

        PublicHelper pubcls;
        GraspBaseData baseData;
        public string pricelen;
        private RalmevelProductVersion wltver;
        private string redistcode;
        #region 模块配置

        /// <summary>
        /// 显示坐标地址前缀
        /// </summary>
        public string addresslbs;
        /// <summary>
        /// 虚拟库存 --负数管控
        /// </summary>
        public bool VirtualInventoryNegativeControlBool = true;
        /// <summary>
        /// 实际库存 --负数管控
        /// </summary>
        public bool InventoryNegativeCheckBool = true;
        /// <summary>
        /// 进货价高于最高进价 - 录入进货单报错 [启用，禁用]
        /// </summary>
        public bool TopBuyPriceCheckBool = true;
        /// <summary>
        /// 销售价低于最低售价 - 录入销售单报错 [启用，禁用]
        /// </summary>
        public bool LowSalePriceCheckBool = true;
        /// <summary>
        /// 销售价低于最低进价 - 录入销售单报错 [启用，禁用]
        /// </summary>
        public bool SaleBelowRecBuyPriceCheckBool = true;
        /// <summary>
        /// 销售价低于成本价 - 录入销售单报错 [启用，禁用]
        /// </summary>
        public bool SaleBelowCostPriceCheckBool = true;
        /// <summary>
        /// 进货成本价比较基数 - 录入进货单报错
        /// </summary>
        public bool BuyCostPriceAbnormalCheckBool = false;
        /// <summary>
        /// 销售成本价比较基数 - 录入销售单报错
        /// </summary>
        public bool SaleCostPriceAbnormalCheckBool = false;
        /// <summary>
        /// 销售价允许等于0 - 录入销售单报错
        /// </summary>
        public bool SaleAllowZeroPriceCheckBool = true;
        /// <summary>
        /// 允许为0价格进货单 [启用，禁用]
        /// </summary>
        public bool BuyAllowZeroPriceCheckBool = true;
        /// <summary>
        /// 允许为0价格单据 [启用，禁用]
        /// </summary>
        public bool BillAllowZeroPriceCheckBool = true;
        /// <summary>
        /// 负库存出库 成本价不能为0 - 录入销售单 保存单据报错 [启用，禁用]
        /// </summary>
        public bool BillOutZeroCostPriceCheckBool = false;
        #endregion

        #region 基础信息调用方法抽象

        /// <summary>
        /// 实物对账详细报表
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="LoginID"></param>
        /// <param name="CargoID"></param>
        /// <returns></returns>
        public virtual DataTable GetStockCargoReport(string DbName, string KTypeID_, string LoginID, string CargoID)
        {
            // An anonymous object takes its property names from the variables, so the procedure
            // inputs arrive as DbName, KTypeID_, LoginID and CargoID. Renaming a parameter here
            // therefore renames the value RunProcedure receives. DbName is passed twice: once as
            // the target database and once inside the object.
            DataSet ds = RunProcedure(DbName, "GetStockCargoReport", new { DbName, KTypeID_, LoginID, CargoID });
            // Only the table FirstTable selects is returned; any other result sets in ds are
            // dropped.
            return FirstTable(ds);
        }
        
        /// <summary>
        /// 客户分类应收统计月报
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="sumBeforeTotal"></param>
        /// <param name="sumAddTotal"></param>
        /// <param name="sumReduceTotal"></param>
        /// <param name="sumTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandYSArApSumTotal(BTypeBrandYSArApSumTotal uPback, ref string sumBeforeTotal, ref string sumAddTotal, ref string sumReduceTotal, ref string sumTotal, ref int count, int pageSize, int pageIndex)
        {
            // The whole request model goes to the procedure, so its public members are the inputs,
            // and its DbName also selects the database.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandYSArApSumTotal", uPback);
            // The four totals are fetched by name from the same DataSet and written to the ref
            // parameters before any paging. The lookup names here are lower-case (sumBeforeTotal),
            // while GetBTypeBrandYSArApTotal uses capitalised ones (SumBeforeTotal), so keep each
            // spelling when editing either method.
            sumBeforeTotal = LastValue(ds, "sumBeforeTotal");
            sumAddTotal = LastValue(ds, "sumAddTotal");
            sumReduceTotal = LastValue(ds, "sumReduceTotal");
            sumTotal = LastValue(ds, "sumTotal");
            // pageSize and pageIndex are not put into the model by this method. PageRows applies
            // them to the table already fetched and writes the total row count back through ref
            // count for the caller's pager. The four totals above do not depend on these two
            // arguments.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 客户分类应收统计分析表
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="SumBeforeTotal"></param>
        /// <param name="SumAddTotal"></param>
        /// <param name="SumReduceTotal"></param>
        /// <param name="SumTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandYSArApTotal(BTypeBrandYSArApSumTotal uPback, ref string SumBeforeTotal, ref string SumAddTotal, ref string SumReduceTotal, ref string SumTotal, ref int count, int pageSize, int pageIndex)
        {
            // Same shape as GetBTypeBrandYSArApSumTotal and the same model type, but it runs the
            // analysis procedure instead of the monthly one.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandYSArApTotal", uPback);
            // These lookup names are capitalised, unlike the monthly variant, so they are read as
            // SumBeforeTotal, SumAddTotal, SumReduceTotal and SumTotal.
            SumBeforeTotal = LastValue(ds, "SumBeforeTotal");
            SumAddTotal = LastValue(ds, "SumAddTotal");
            SumReduceTotal = LastValue(ds, "SumReduceTotal");
            SumTotal = LastValue(ds, "SumTotal");
            // Paging happens after all four totals are set, so a caller gets the same totals on
            // every page it requests.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 客户分类应收统计详情
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="beforeTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandYSArApTotalDetail(BTypeBrandYSArApTotalDetail uPback, ref string beforeTotal, ref int count, int pageSize, int pageIndex)
        {
            // The detail report takes its own model type, BTypeBrandYSArApTotalDetail, and reads
            // back only one summary figure.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandYSArApTotalDetail", uPback);
            beforeTotal = LastValue(ds, "beforeTotal");
            // beforeTotal is read from the DataSet before the page is cut, so its value does not
            // change with the pageIndex argument.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 客户分类应付账款统计表月报
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="sumBeforeTotal"></param>
        /// <param name="sumAddTotal"></param>
        /// <param name="sumReduceTotal"></param>
        /// <param name="sumTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandArApSumTotal(BTypeBrandYSArApSumTotal uPback, ref string sumBeforeTotal, ref string sumAddTotal, ref string sumReduceTotal, ref string sumTotal, ref int count, int pageSize, int pageIndex)
        {
            // Payable counterpart of GetBTypeBrandYSArApSumTotal. The model type and the
            // lower-case output names are the same; only the procedure name differs.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandArApSumTotal", uPback);
            sumBeforeTotal = LastValue(ds, "sumBeforeTotal");
            sumAddTotal = LastValue(ds, "sumAddTotal");
            sumReduceTotal = LastValue(ds, "sumReduceTotal");
            sumTotal = LastValue(ds, "sumTotal");
            // PageRows overwrites count with the total, and the returned table holds only the
            // requested page.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 客户分类应付账款统计分析表
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="SumBeforeTotal"></param>
        /// <param name="SumAddTotal"></param>
        /// <param name="SumReduceTotal"></param>
        /// <param name="SumTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandArApTotal(BTypeBrandYSArApSumTotal uPback, ref string SumBeforeTotal, ref string SumAddTotal, ref string SumReduceTotal, ref string SumTotal, ref int count, int pageSize, int pageIndex)
        {
            // Payable analysis report that mirrors GetBTypeBrandYSArApTotal, including the
            // capitalised total names.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandArApTotal", uPback);
            SumBeforeTotal = LastValue(ds, "SumBeforeTotal");
            SumAddTotal = LastValue(ds, "SumAddTotal");
            SumReduceTotal = LastValue(ds, "SumReduceTotal");
            SumTotal = LastValue(ds, "SumTotal");
            // The totals are all read before paging, in the same order as in the receivable
            // analysis method.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 客户分类应付账款统计详情
        /// </summary>
        /// <param name="uPback"></param>
        /// <param name="beforeTotal"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBrandArApTotalDetail(BTypeBrandYSArApTotalDetail uPback, ref string beforeTotal, ref int count, int pageSize, int pageIndex)
        {
            // Payable detail, built like the receivable detail: same model type and a single
            // opening figure.
            DataSet ds = RunProcedure(uPback.DbName, "GetBTypeBrandArApTotalDetail", uPback);
            beforeTotal = LastValue(ds, "beforeTotal");
            // beforeTotal is fixed before paging, and count carries the full row total back to the
            // caller.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 跨期单据是否存在 false：不存在 true:存在
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="vchcode">单据编码</param>
        /// <returns></returns>
        public virtual bool ifoverExists(string DbName, string billtype, string vchcode)
        {
            // billtype and vchcode are lower-case here and reach the procedure under exactly those
            // property names.
            DataSet ds = RunProcedure(DbName, "ifoverExists", new { DbName, billtype, vchcode });
            // Existence is judged only by row count: 1 row or 50 rows both give true, and an empty
            // first table gives false. The contents of the rows are never inspected.
            return FirstTable(ds).Rows.Count > 0;
        }
        /// <summary>
        /// 已使用单据是否存在 false：不存在 true:存在
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="vchcode">单据编码</param>
        /// <returns></returns>
        public virtual bool ifusedExists(string DbName, string billtype, string vchcode)
        {
            // Same three inputs and the same pattern as ifoverExists, run against the used-bill
            // procedure.
            DataSet ds = RunProcedure(DbName, "ifusedExists", new { DbName, billtype, vchcode });
            // True for one or more rows, false for none; the values in the rows play no part.
            return FirstTable(ds).Rows.Count > 0;
        }

        /// <summary>
        /// 作废单据是否存在 false：不存在 true:存在
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="vchcode">单据编码</param>
        /// <returns></returns>
        public virtual bool ifztExists(string DbName, string billtype, string vchcode)
        {
            // Third member of the same existence-check family. Only the procedure name differs
            // from ifoverExists and ifusedExists.
            DataSet ds = RunProcedure(DbName, "ifztExists", new { DbName, billtype, vchcode });
            // A non-empty first table means true; zero rows means false.
            return FirstTable(ds).Rows.Count > 0;
        }


 


        /// <summary>
        /// 序列号查询
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public virtual DataTable GetSerialBill(GetSerialBillRootObject UPback)
        {
            // The request model is passed whole, and its DbName picks the database the procedure
            // runs in.
            DataSet ds = RunProcedure(UPback.DbName, "GetSerialBill", UPback);
            // No paging or totals: the caller receives the first table exactly as FirstTable
            // yields it.
            return FirstTable(ds);
        }

        /// <summary>
        /// The four string arguments go into the procedure object under exactly these names,
        /// including the mixed-case KtypeId and PtypeId. The first table is returned unpaged.
        /// </summary>
        public virtual DataTable GetSerialStock(string DbName, string STypeID_, string KtypeId, string PtypeId)
        {
            DataSet ds = RunProcedure(DbName, "GetSerialStock", new { DbName, STypeID_, KtypeId, PtypeId });
            return FirstTable(ds);
        }
        /// <summary>
        /// Takes the model directly and returns its first table without paging or summary values.
        /// </summary>
        public virtual DataTable GetSerialTrackOnLine(GetSerialTrackOnLineRootObject model)
        {
            DataSet ds = RunProcedure(model.DbName, "GetSerialTrackOnLine", model);
            return FirstTable(ds);
        }



        #endregion

        #region 结构优化后的接口
        /// <summary>
        /// 进销存明细
        /// </summary>
        /// <param name="EditionName">类型</param>
        /// <param name="SortID">SortID</param>
        /// <param name="KTypeID_">仓库id</param>
        /// <param name="PTypeID_">商品id</param>
        /// <param name="STypeID_">账户id</param>
        /// <param name="j">1为整箱 0不为</param>
        /// <param name="UserId"></param>
        /// <param name="DbName"></param>
        /// <param name="NotZero"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetLinearList(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, string DbName,int NotZero, ref int count, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal)
        {
            // EditionName, j and NotZero are forwarded along with the filter IDs, but pageSize and
            // pageIndex are not in the object. The procedure therefore gets no paging input, and
            // PageRows pages whatever it returns.
            DataSet ds = RunProcedure(DbName, "GetLinearList", new { EditionName, SortID, KTypeID_, PTypeID_, STypeID_, j, UserId, DbName, NotZero });
            // SumQty and SumTotal come back as strings, unlike the decimal beforedata in
            // GetReceivableList, so callers that need numbers must parse them.
            SumQty = LastValue(ds, "SumQty");
            SumTotal = LastValue(ds, "SumTotal");
            // PageRows overwrites count through ref. SumQty and SumTotal, set above, are the same
            // whichever pageIndex is requested.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 库存统计表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetPTypeStockQty(GetPTypeStockQtyObject back)
        {
            // The model is passed whole and the first table is returned unpaged.
            DataSet ds = RunProcedure(back.DbName, "GetPTypeStockQty", back);
            return FirstTable(ds);
        }



        /// <summary>
        /// 批量库存统计表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetBatchPTypeStockQty(GetBatchPTypeStockQtyObject back)
        {
            // Batch counterpart of GetPTypeStockQty. It uses its own model type, but the result is
            // handled the same way.
            DataSet ds = RunProcedure(back.DbName, "GetBatchPTypeStockQty", back);
            return FirstTable(ds);
        }


        /// <summary>
        /// 库存统计表报表计算信息
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="SumQty"></param>
        /// <param name="SumTotal"></param>
        /// <returns></returns>
        public virtual DataTable GetXNStockReport(GetXNStockReportRootObject Model, ref string SumQty, ref string SumTotal)
        {
            // One procedure call supplies both the rows and the two totals.
            DataSet ds = RunProcedure(Model.DbName, "GetXNStockReport", Model);
            // Both totals are read by name before the table is returned and stay strings.
            SumQty = LastValue(ds, "SumQty");
            SumTotal = LastValue(ds, "SumTotal");
            // The table is returned unpaged, whereas GetLinearList returns its totals alongside a
            // single page.
            return FirstTable(ds);
        }

        /// <summary>
        /// 应收应付账款统计表
        /// </summary>
        /// <param name="model">方法的参数</param>
        /// <param name="beforedata">参数描述</param>
        /// <returns></returns>
        public virtual DataTable GetReceivableList(GetReceivableListReportRootObject model, ref decimal beforedata)
        {
            // The whole model is the procedure input; its DbName chooses the database.
            DataSet ds = RunProcedure(model.DbName, "GetReceivableList", model);
            // decimal.TryParse writes beforedata directly and its bool result is ignored. A null,
            // empty or non-numeric value therefore leaves beforedata at 0 instead of throwing; for
            // example "1250.5" gives 1250.5 and "" gives 0. Parsing uses the current culture, so
            // the decimal separator is read according to the server locale.
            decimal.TryParse(LastValue(ds, "beforedata"), out beforedata);
            // The rows go back separately from the opening figure, which the caller already has in
            // beforedata.
            return FirstTable(ds);
        }




        /// <summary>
        /// 往来单位应收应付统计统表（明细）分页1
        /// </summary>
        /// <param name="model">方法的参数</param>
        /// <param name="beforedata">参数描述</param>
        /// <returns></returns>
        public virtual DataTable GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject model)
        {
            // The whole model is passed and no summary values are read; the caller receives only
            // the first table.
            DataSet ds = RunProcedure(model.DbName, "GetBTypeAPTotalReport", model);
            return FirstTable(ds);
        }





        /// <summary>
        /// 获取待审核单据数量(新)
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="LoginID">登录用户ID</param>
        /// <returns></returns>
        public virtual DataTable GetAuditBillQty(Model.JsonClass.GetAuditBillQty model)
        {
            // The parameter type is written fully qualified as Model.JsonClass.GetAuditBillQty; it
            // shares its name with this method.
            DataSet ds = RunProcedure(model.DbName, "GetAuditBillQty", model);
            // Returned unpaged; any counts are whatever columns the procedure's first table holds.
            return FirstTable(ds);
        }

        /// <summary>
        /// 是否已审核
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="OperatorId"></param>
        /// <param name="BillNumberId"></param>
        /// <returns></returns>
        public virtual bool IsAudit(string DbName, string editionname, string STypeID_, string OperatorId, string BillNumberId, string BillType,string AudExplain)
        {
            // Seven values, including editionname and AudExplain, go to the IsAudit procedure. The
            // two-argument IsAudit overload further down calls the same procedure name with only
            // DbName and Billtype, so the inputs the procedure sees depend on which overload is
            // called.
            DataSet ds = RunProcedure(DbName, "IsAudit", new { DbName, editionname, STypeID_, OperatorId, BillNumberId, BillType, AudExplain });
            // The answer is true whenever the first table has at least one row.
            return FirstTable(ds).Rows.Count > 0;
        }

        //单据制单日期修改接口

        public virtual DataTable GetStockARTotalReport(string DbName, string stypeid, string KTypeID_, string Loginid)
        {
            // stypeid and Loginid are spelled in lower case here and pass to the procedure under
            // those exact names.
            DataSet ds = RunProcedure(DbName, "GetStockARTotalReport", new { DbName, stypeid, KTypeID_, Loginid });
            // The first table is returned without paging.
            return FirstTable(ds);
        }
        /// <summary>
        /// 首页显示查看附件
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public virtual DataTable GetBillLookFujin(string DbName, string BillNumberID)
        {
            // BillNumberID is the only filter besides the database name.
            DataSet ds = RunProcedure(DbName, "GetBillLookFujin", new { DbName, BillNumberID });
            // The caller gets the first table; an empty table means the procedure returned no
            // rows.
            return FirstTable(ds);
        }

        /// <summary>
        /// 采购统计商品分析报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetProcurementGoodsStat(GetProcurementGoodsStatObject back)
        {
            // The model goes to the procedure whole, and DbName comes from the same model.
            DataSet ds = RunProcedure(back.DbName, "GetProcurementGoodsStat", back);
            // Returned unpaged.
            return FirstTable(ds);
        }

        /// <summary>
        /// 采购统计供应商分析报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetProcurementSupplierStat(GetProcurementSupplierStatObject back)
        {
            // Same pattern as GetProcurementGoodsStat with a different model type and procedure.
            DataSet ds = RunProcedure(back.DbName, "GetProcurementSupplierStat", back);
            // First table only.
            return FirstTable(ds);
        }

        /// <summary>
        /// 采购统计详情
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetProcurementDetailStat(GetProcurementDetailObject back)
        {
            // The detail model type is GetProcurementDetailObject, while the method and procedure
            // are named GetProcurementDetailStat.
            DataSet ds = RunProcedure(back.DbName, "GetProcurementDetailStat", back);
            // No paging or totals are applied to this report.
            return FirstTable(ds);
        }
        #endregion

        #region 单据扫描重分配
        #endregion
        #region 微信调用接口

        /// <summary>
        /// 会员卡查询
        /// </summary>
        /// <param name="DbName">账套数据库</param>
        /// <param name="VipCardCode">卡号(卡号,电话,身份证号)</param>
        /// <param name="VipCardName">姓名</param>
        /// <param name="VipCardPhone">电话</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">截止日期</param>
        /// <param name="STypeID_">店铺</param>
        /// <param name="CardType">类型: 选择卡，为空时查询所有卡</param>
        /// <param name="CardZT">1 普通卡  2 计时卡  3 储值卡 </param>
        /// <param name="count" >返回总数</param>
        /// <param name="pageSize">页数</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        public virtual DataTable GetVipCard(string DbName, string VipCardCode, string VipCardName, string VipCardPhone, string BeginDate, string EndDate, string STypeID_, string CardType, string CardZT, ref int count, int pageSize, int pageIndex)
        {
            // Nine filter values go to the procedure, but none of the paging arguments does, so
            // PageRows cuts the page afterwards. CardType and CardZT are strings, so numeric codes
            // are passed as text.
            DataSet ds = RunProcedure(DbName, "GetVipCard", new { DbName, VipCardCode, VipCardName, VipCardPhone, BeginDate, EndDate, STypeID_, CardType, CardZT });
            // count receives the total row count from PageRows through ref; the returned table
            // holds one page.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }


        /// <summary>
        /// 储值卡消费查询
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="VipCardID">会员卡</param>
        /// <param name="LoginId"></param>
        /// <param name="BeginDate">起始日期</param>
        /// <param name="EndDate">截至日期</param>
        /// <param name="count"></param>
        /// <param name="pageSize">页数</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        public virtual DataTable GetVipCardConsumption(string DbName, string VipCardID, string LoginId, string BeginDate, string EndDate, ref int count, int pageSize, int pageIndex)
        {
            // BeginDate and EndDate are passed as strings without any parsing here, so their
            // format is whatever the caller supplies.
            DataSet ds = RunProcedure(DbName, "GetVipCardConsumption", new { DbName, VipCardID, LoginId, BeginDate, EndDate });
            // Paging and the total count work as in GetVipCard.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        

        /// <summary>
        /// 获取图片列表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetPhotoList(GetPhotoListObject Model, ref int count, int pageSize, int pageIndex)
        {
            // The model goes to the procedure whole, while pageSize and pageIndex stay outside it
            // and only drive PageRows.
            DataSet ds = RunProcedure(Model.DbName, "GetPhotoList", Model);
            // count is written back through ref for the caller's pager.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }



        /// <summary>
        /// 单据红冲
        /// </summary>
        /// <param name="gbram"></param>
        /// <param name="Success"></param>
        /// <param name="MsgType"></param>
        /// <param name="Detail"></param>
        public virtual void GraspBillRedAccount(GraspBillRedAccountModel gbram, ref string Success, ref string MsgType, ref string Detail)
        {
            // Outcome is reported through data, not exceptions. The procedure's result is read
            // into three ref strings, and the method itself returns nothing.
            DataSet ds = RunProcedure(gbram.DbName, "GraspBillRedAccount", gbram);
            // Success, MsgType and Detail are each read by name from the same DataSet, so callers
            // must inspect these strings to learn whether the operation took effect.
            Success = LastValue(ds, "Success");
            MsgType = LastValue(ds, "MsgType");
            Detail = LastValue(ds, "Detail");
        }
        #endregion

        #region 拜访记录相关接口



        #endregion
        #region 详细资料相关接口



        /// <summary>
        /// 综合查询的数据源（采购快进快出：5采购量、3在途采购、6采购额、4采购入库 客户快进快出：1销售量、3在途销售、2销售额、4销售出库 商品走势图：折线图）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract System.Data.DataSet GetPTypeOnlineColligateData(GetPTypeImageRootListObject model);

        /// <summary>
        /// 获取相关档案信息
        /// </summary>
        /// <param name="DbName">账套名称</param>
        /// <param name="ClassID">分类ID</param>
        /// <param name="Condition">查询条件，模糊编码名称备注</param>
        /// <param name="CountNub">条数</param>
        /// <returns></returns>
        public virtual DataTable GetDocuments(string DbName, string ClassID, string Condition, string CountNub)
        {
            // CountNub is a string and is passed unparsed, so any limit it expresses is applied by
            // the procedure.
            DataSet ds = RunProcedure(DbName, "GetDocuments", new { DbName, ClassID, Condition, CountNub });
            // First table only, with no paging here.
            return FirstTable(ds);
        }

        /// <summary>
        /// 获取单据图像
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="IsBusiness">是否业务数据 0：业务数据 1：底层数据</param>
        /// <param name="LoginID"></param>
        /// <param name="BillID">单据ID</param>
        /// <param name="BillType">单据类型（客户资料传BType.db,供应商资料传BType.db,会员卡资料传BelratorVipCardInfo.db,仓库资料传KType.db,商品资料传PTyp.db,部门资料传DType.db,职员资料传EType.db,账户资料传SType.db等）</param>
        /// <param name="BillTypeID">单据类型（销售出库：XSCK;退货入库:XSTH;进货入库:CGRK;采购退货:THCK;凭证查看：PZCK）</param>
        /// <param name="FileID">文件ID</param>
        /// <returns></returns>
        public virtual DataTable GetGraspBillFile(string DbName, string IsBusiness, string LoginID, string BillID, string BillType, string BillTypeID, string FileID)
        {
            // All seven arguments, including BillType and BillTypeID, are forwarded as strings
            // under their own names.
            DataSet ds = RunProcedure(DbName, "GetGraspBillFile", new { DbName, IsBusiness, LoginID, BillID, BillType, BillTypeID, FileID });
            // The caller receives the first table; file rows, if any, are in it.
            return FirstTable(ds);
        }
    
         /// <summary>
         /// Abstract: each concrete subclass supplies its own implementation and returns typed
         /// GetDaySalePTypeListData objects instead of a DataTable.
         /// </summary>
         public abstract List<GetDaySalePTypeListData> GetDaySaleList(GetDaySalePTypeList model);


        /// <summary>
        /// 收款统表计
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetCollectionTotalSumReport(GetCollectionTotalSumReportObj back)
        {
            // The summary report returns only the first table.
            DataSet ds = RunProcedure(back.DbName, "GetCollectionTotalSumReport", back);
            return FirstTable(ds);
        }

        /// <summary>
        /// 收款统计-明细报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataSet GetCollectionTotalDetailReport(GetCollectionTotalSumReportObj back)
        {
            // Unlike GetCollectionTotalSumReport, the whole DataSet is returned, so callers
            // receive every table the procedure produces, in order. Both methods share the
            // GetCollectionTotalSumReportObj model type.
            return RunProcedure(back.DbName, "GetCollectionTotalDetailReport", back);
        }


        /// <summary>
        /// 往来单位日销售统计报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeDaySaleSumReport(GetBTypeDaySaleModel Model)
        {
            // Summary and detail share the GetBTypeDaySaleModel type; only the procedure name
            // differs.
            DataSet ds = RunProcedure(Model.DbName, "GetBTypeDaySaleSumReport", Model);
            // First table only.
            return FirstTable(ds);
        }

        /// <summary>
        /// 往来单位日销售统计报表详情
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeDaySaleDetailReport(GetBTypeDaySaleModel Model)
        {
            // Detail counterpart of GetBTypeDaySaleSumReport with the same model.
            DataSet ds = RunProcedure(Model.DbName, "GetBTypeDaySaleDetailReport", Model);
            // Returned unpaged.
            return FirstTable(ds);
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetPtypeList(PBSGetObject Model, ref int count, int pageSize, int pageIndex)
        {
            // Only DbName from the model is used. GetPTypeCYList receives an empty string as its
            // second argument, and its table is paged by PageRows, which writes the total into
            // count.
            return PageRows(GetPTypeCYList(Model.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取仓库列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetStockList(PBSGetObject Model, ref int count, int pageSize, int pageIndex)
        {
            // Same pattern as GetPtypeList, with GetStockCYList as the source and an empty second
            // argument.
            return PageRows(GetStockCYList(Model.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetCustomerList(PBSGetObject Model, ref int count, int pageSize, int pageIndex)
        {
            // Takes rows from GetBTypeCYList with only the model's DbName and an empty string,
            // then pages them.
            return PageRows(GetBTypeCYList(Model.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取职员列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetEmployeeList(PBSGetObject Model, ref int count, int pageSize, int pageIndex)
        {
            // Rows come from GetEmployeeCYList, and paging and the count work as in the other list
            // methods.
            return PageRows(GetEmployeeCYList(Model.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetDepartmentList(PBSGetObject Model, ref int count, int pageSize, int pageIndex)
        {
            // Rows come from GetDepartmentCYList; only DbName from the model is forwarded.
            return PageRows(GetDepartmentCYList(Model.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取账户列表
        /// </summary>
        /// <param name="UPback"></param>
        /// <returns></returns>
        public virtual DataTable GetSTypeList(PBSGetObject UPback, ref int count, int pageSize, int pageIndex)
        {
            // The same as the other list methods, with GetSTypeCYList as the source; count is set
            // by PageRows.
            return PageRows(GetSTypeCYList(UPback.DbName, ""), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 获取往来单位详情信息
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeDetailInfo(GetBTypeDetailInfoObject Model)
        {
            // The whole model is passed and the first table returned.
            DataSet ds = RunProcedure(Model.DbName, "GetBTypeDetailInfo", Model);
            return FirstTable(ds);
        }



        #endregion

        #region 报表推送
        #endregion

        #region 单据审核相关接口

        /// <summary>
        /// 判断单据可否审核
        /// </summary>
        /// <param name="DbName">账套名</param>
        /// <param name="Billtype">单据类型</param>
        /// <returns></returns>
        public virtual bool IsAudit(string DbName, string Billtype)
        {
            // Overload of the seven-argument IsAudit. It calls the same procedure name with just
            // DbName and Billtype, so the result rests on which set of inputs the procedure
            // receives.
            DataSet ds = RunProcedure(DbName, "IsAudit", new { DbName, Billtype });
            // Any row means true; an empty first table means false.
            return FirstTable(ds).Rows.Count > 0;
        }
        #endregion

        #region 配送单






        #endregion

        #region 订货单

        /// <summary>
        /// 订货单详情
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public virtual DataTable GetOrderCallBodyList(GetOrderCallBodyList json)
        {
            // The model type carries the same name as the method; it is passed whole.
            DataSet ds = RunProcedure(json.DbName, "GetOrderCallBodyList", json);
            // First table only.
            return FirstTable(ds);
        }

        /// <summary>
        /// 同行业收货单报表数据
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual DataTable GetCheckFillBillList(GetCheckFillBillListObject mode, int pageSize, int pageIndex)
        {
            // pageSize and pageIndex are not put into the model here; they only drive PageRows.
            DataSet ds = RunProcedure(mode.DbName, "GetCheckFillBillList", mode);
            // count is a local that starts at 0 and is never returned, so callers receive the page
            // but not the total row count.
            int count = 0;
            // Whatever PageRows writes into the local count is discarded when the method returns.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        /// <summary>
        /// 同行查货单报表数据
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public virtual DataTable GetCheckFillBillDetail(GetCheckFillBillDetailObject mode)
        {
            // Returned unpaged, unlike GetCheckFillBillList.
            DataSet ds = RunProcedure(mode.DbName, "GetCheckFillBillDetail", mode);
            return FirstTable(ds);
        }


        /// <summary>
        /// 库位商品统计
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetCargoPTypeReport(GetCargoPTypeReportObject back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal)
        {
            // The model is passed whole; paging arguments stay outside it.
            DataSet ds = RunProcedure(back.DbName, "GetCargoPTypeReport", back);
            // Both totals are read before paging, so they are the same for every pageIndex.
            SumQty = LastValue(ds, "SumQty");
            SumTotal = LastValue(ds, "SumTotal");
            // This local count stays private to the method: the total from PageRows is dropped,
            // unlike in GetLinearList, which exposes it through ref.
            int count = 0;
            // Only the requested page is returned.
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 库存预警报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetInventoryWarnReport(GetInventoryWarnReportObject back, int pageSize, int pageIndex)
        {
            // The procedure receives only the model.
            DataSet ds = RunProcedure(back.DbName, "GetInventoryWarnReport", back);
            // The total row count is not exposed, so a caller cannot tell how many pages exist.
            int count = 0;
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }

        /// <summary>
        /// 仓库库区统计报表
        /// </summary>
        /// <param name="back"></param>
        /// <returns></returns>
        public virtual DataTable GetStockKWTypeAreaReport(GetStockKWTypeAreaReport back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal)
        {
            // Same shape as GetCargoPTypeReport: two totals and one page, against a different
            // procedure.
            DataSet ds = RunProcedure(back.DbName, "GetStockKWTypeAreaReport", back);
            // Both totals are strings read by name before paging.
            SumQty = LastValue(ds, "SumQty");
            SumTotal = LastValue(ds, "SumTotal");
            // The local count is discarded after paging.
            int count = 0;
            return PageRows(FirstTable(ds), ref count, pageSize, pageIndex);
        }
        #endregion

        #region 月结相关接口
        /// <summary>
        /// Returns the first column of the first row of the procedure's first table as a string, or
        /// an empty string when that table has no rows.
        /// </summary>
        public virtual string IsOpeningAccounts(string DbName, int STypeRecID, string EditionName, string BillType,string BillID)
        {
            // STypeRecID is the only int in the object; it is boxed into the anonymous type, and
            // the other four values are strings.
            DataSet ds = RunProcedure(DbName, "IsOpeningAccounts", new { DbName, STypeRecID, EditionName, BillType, BillID });
            // FirstTable is called twice on the same DataSet. Convert.ToString turns DBNull into
            // an empty string, so a NULL in the cell and an empty table both yield "", while a
            // value of 3 yields "3". Callers cannot tell these two empty cases apart.
            return FirstTable(ds).Rows.Count > 0 ? Convert.ToString(FirstTable(ds).Rows[0][0]) : "";
        }
        #endregion

        #region 往来单位带提交单据统计
        /// <summary>
        /// 往来单位有提交单据汇总
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeWaitBillGatherList(GetBTypeWaitBillGatherListModel model)
        {
            // The model goes to the procedure whole.
            DataSet ds = RunProcedure(model.DbName, "GetBTypeWaitBillGatherList", model);
            // First table, unpaged.
            return FirstTable(ds);
        }

        /// <summary>
        /// 获取单据日汇总数据
        /// </summary>
        /// <param name="LoginID">登录用户ID</param>
        /// <param name="DbName">账套</param>
        /// <param name="BillID">单据ID</param>
        /// <param name="BillType">单据类型</param>
        /// <returns></returns>
        public virtual DataTable GetBillGatherData(GetBillGatherData model)
        {
            // The model type shares the method's name and is passed whole.
            DataSet ds = RunProcedure(model.DbName, "GetBillGatherData", model);
            // The caller receives the first table.
            return FirstTable(ds);
        }
        #endregion

        #region 老板看板报表

        #endregion

        #region 订货单报表


        #endregion

        #region 系统报表监控









        #endregion

        #region 按双单位启用基础资料
        #region 同步价格类型资料至SQLite
        #endregion














        #endregion
        #region  抓取单据云打印(抓取旧接口ARAPTotal)
        #endregion

        #region  抓取单据云打印(抓取新接口ARAPTotal) subModel:子单据JSON

        #endregion
        #region
        /// <summary>
        /// 考勤单据数据源
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetUserSignDataUserList(GetUserSignDataUserListObject model)
        {
            // The whole model is the procedure input.
            DataSet ds = RunProcedure(model.DbName, "GetUserSignDataUserList", model);
            // Unpaged result.
            return FirstTable(ds);
        }

        /// <summary>
        /// 获取单个考勤详情数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="SignCounts"></param>
        /// <returns></returns>
        public virtual DataTable GetOneUserSignData(GetOneUserSignDataObject model, ref string SignCounts)
        {
            // Rows and one named figure come from a single procedure call.
            DataSet ds = RunProcedure(model.DbName, "GetOneUserSignData", model);
            // SignCounts is a string read by name, so callers parse it if they need a number.
            SignCounts = LastValue(ds, "SignCounts");
            return FirstTable(ds);
        }
        /// <summary>
        /// 获取往来单位分布地图上 GPS
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetAllCustomerGps(Model.JsonClass.PubInterModel model)
        {
            // The model type is written with its full Model.JsonClass namespace.
            DataSet ds = RunProcedure(model.DbName, "GetAllCustomerGps", model);
            // First table only.
            return FirstTable(ds);
        }
        #endregion

        #region 完成产品生成单据云打印



        /// <summary>
        /// 单据报表表头详情数据
        /// </summary>
        public virtual DataTable GetBillReportOfBillHead(GetBillReportOfBillHeadObject model)
        {
            // Head and body use separate model types and procedures; each model's DbName selects
            // the database.
            DataSet ds = RunProcedure(model.DbName, "GetBillReportOfBillHead", model);
            // Returned unpaged.
            return FirstTable(ds);
        }

        /// <summary>
        /// 单据报表表体详情数据
        /// </summary>
        public virtual DataTable GetBillReportOfBillBody(GetBillReportOfBillBodyObject model)
        {
            // Body counterpart of GetBillReportOfBillHead.
            DataSet ds = RunProcedure(model.DbName, "GetBillReportOfBillBody", model);
            // First table only.
            return FirstTable(ds);
        }
        #endregion

        #region 单据二维码查询单据详情

        /// <summary>
        /// 单据二维码查询单据详情
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetBillListByQCode(GetBillListByQCodeModel Model)
        {
            // The model is passed whole, and the matching rows come back in the first table.
            DataSet ds = RunProcedure(Model.DbName, "GetBillListByQCode", Model);
            // An empty table means the procedure found nothing for the given input.
            return FirstTable(ds);
        }
        #endregion

        #region 抓取商品成本价


        #endregion
        #region 生成单据管理查询


        /// <summary>
        /// 生成单据管理查询单据表头数据源
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetManufactureBillQueryOfBillHead(GetManufactureBillQueryOfBillHead Model)
        {
            // The head query has its own model type, which shares the method's name.
            DataSet ds = RunProcedure(Model.DbName, "GetManufactureBillQueryOfBillHead", Model);
            // First table only.
            return FirstTable(ds);
        }

        /// <summary>
        /// 生成单据管理查询单据表体数据源
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetManufactureBillQueryOfBillBody(GetManufactureBillQueryOfBillBody Model)
        {
            // Body counterpart of the head query, built the same way.
            DataSet ds = RunProcedure(Model.DbName, "GetManufactureBillQueryOfBillBody", Model);
            // Unpaged result.
            return FirstTable(ds);
        }
        #endregion

        #region 完工产品生成单据云打印
        /// <summary>
        /// 提交配料生成领料单
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable SubmitPickBillData(SubmitPickBillData Model)
        {
            // Returns the first table from a submit procedure without checking it, so any success
            // or failure shown in the rows is for the caller to read.
            DataSet ds = RunProcedure(Model.DbName, "SubmitPickBillData", Model);
            // No exception is raised here on a reported failure.
            return FirstTable(ds);
        }
        /// <summary>
        /// 提交完成生成产品入库
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable SubmitCompletionBillData(SubmitCompletionBillData Model)
        {
            // Same pattern as SubmitPickBillData with its own model and procedure.
            DataSet ds = RunProcedure(Model.DbName, "SubmitCompletionBillData", Model);
            // The caller inspects the returned rows for the outcome.
            return FirstTable(ds);
        }
        #endregion

        #region 实物对账报表（新）
        /// <summary>
        /// 实物对账报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetStockReport(GetStockReportRootObject model, ref string ReferencePriceType, ref string ReferencePriceName)
        {
            // The model is the procedure input; two named values come back with the rows.
            DataSet ds = RunProcedure(model.DbName, "GetStockReport", model);
            // ReferencePriceType and ReferencePriceName are read as strings before the table is
            // returned.
            ReferencePriceType = LastValue(ds, "ReferencePriceType");
            ReferencePriceName = LastValue(ds, "ReferencePriceName");
            return FirstTable(ds);
        }
        #endregion
        #region 实物对账报表(库区)
        /// <summary>
        /// 实物对账报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetStockAreaReport(GetStockAreaReportRootObject model, ref string SumAuxUnitQty)
        {
            // The area variant takes its own model type.
            DataSet ds = RunProcedure(model.DbName, "GetStockAreaReport", model);
            // SumAuxUnitQty is read by name and returned as a string.
            SumAuxUnitQty = LastValue(ds, "SumAuxUnitQty");
            return FirstTable(ds);
        }
        #endregion
        #region 客户结账


        #endregion
        #region 商品销售统计报表




        #endregion

        #region 自有-外协生产派工计划表
        /// <summary>
        /// 获取自有-外协生产派工计划表数据
        /// </summary>
        /// <param name="back"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public virtual DataTable GetTaskScheduleReport(GetTaskScheduleReportObject back, string begindate, string enddate)
        {
            // The model alone is handed to RunProcedure, and its DbName chooses the database.
            DataSet ds = RunProcedure(back.DbName, "GetTaskScheduleReport", back);
            // First table, unpaged.
            return FirstTable(ds);
        }
        #endregion

        #region 跑动客户报表
        /// <summary>
        /// 跑动客户报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable LossCustomerReport(LossCustomerReportObject model)
        {
            // The model is passed whole.
            DataSet ds = RunProcedure(model.DbName, "LossCustomerReport", model);
            // The caller receives the first table.
            return FirstTable(ds);
        }
        #endregion

        #region 往来单位往来总额汇总(合计行)
        #endregion

        #region 销售劳务费报表

        #endregion

        #region 序列号录入
        /// <summary>
        /// 序列号录入 查询商品信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable BillHeadGetPTypeBySerial(BillHeadGetPTypeBySerialRootObject model)
        {
            // The model is passed whole, and the product rows return in the first table.
            DataSet ds = RunProcedure(model.DbName, "BillHeadGetPTypeBySerial", model);
            return FirstTable(ds);
        }

        /// <summary>
        /// 序列号录入 检查序列号是否存在
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable BillBodyPTypeCheckSerial(BillBodyPTypeCheckSerialObject back)
        {
            // The caller decides from the returned rows whether the serial is present, since no
            // bool is produced here.
            DataSet ds = RunProcedure(back.DbName, "BillBodyPTypeCheckSerial", back);
            // First table only.
            return FirstTable(ds);
        }

        #endregion

        #region 库区批号查询
        /// <summary>
        /// 库区批号查询
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetPTypeStockCargoQty(GetPTypeStockCargoQtyObject model)
        {
            // The model goes to the procedure unchanged.
            DataSet ds = RunProcedure(model.DbName, "GetPTypeStockCargoQty", model);
            // Unpaged result.
            return FirstTable(ds);
        }

        /// <summary>
        /// 有库存库区
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public virtual DataTable GetStockHasQtyCargoList(GetStockHasQtyCargoList model)
        {
            // The model type shares the method's name.
            DataSet ds = RunProcedure(model.DbName, "GetStockHasQtyCargoList", model);
            // First table only.
            return FirstTable(ds);
        }
        #endregion

        #region 客户分类进出统计报表
        /// <summary>
        /// 客户分类进出统计报表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetBTypeBusinessReport(GetBTypeBusinessReportObject model)
        {
            // The result is a single row as a dictionary built by FirstRow, not a table, so any
            // further rows are not exposed.
            DataSet ds = RunProcedure(model.DbName, "GetBTypeBusinessReport", model);
            // Keys in the dictionary are the names FirstRow uses for the row's columns.
            return FirstRow(ds);
        }

        /// <summary>
        /// 客户服务关怀30天贸易明细报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetBTypeBusinessThirtyDayReport(GetBTypeBusinessReportObject model)
        {
            // Uses the same model type as GetBTypeBusinessReport but returns a table.
            DataSet ds = RunProcedure(model.DbName, "GetBTypeBusinessThirtyDayReport", model);
            return FirstTable(ds);
        }
        #endregion

        #region 工作台往来单位综合数据
        /// <summary>
        /// 工作台往来单位综合数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="count"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetWorkBenchBTypeColligateData(GetWorkBenchBTypeColligateDataObject model)
        {
            // Returns one row as a dictionary through FirstRow.
            DataSet ds = RunProcedure(model.DbName, "GetWorkBenchBTypeColligateData", model);
            // Callers look values up by key instead of iterating rows.
            return FirstRow(ds);
        }
        #endregion

        #region 往来单位商品借用统计报表接口
        /// <summary>
        /// 往来单位商品借用统计报表接口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetBTypeLendPTypeReport(GetBTypeLendPTypeReportObject model)
        {
            // Single-row dictionary result, like GetBTypeBusinessReport.
            DataSet ds = RunProcedure(model.DbName, "GetBTypeLendPTypeReport", model);
            return FirstRow(ds);
        }
        #endregion

        #region 派单退单接口

        #region 获取调度单列表
        /// <summary>
        /// 获取调度单列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetSaleBillDispatchData(GetSaleBillDispatchData model)
        {
            // The model type shares the method's name.
            DataSet ds = RunProcedure(model.DbName, "GetSaleBillDispatchData", model);
            // First table only.
            return FirstTable(ds);
        }
        #endregion

        #region  更改调度单状态
        /// <summary>
        /// 更改调度单状态
        /// </summary>
        /// <param name="model"></param>
        public abstract void UpdateBIllDispatchState(GetDispatchBillListModel model);
        #endregion

        #endregion

        #region 会员资料
        /// <summary>
        /// 会员资料
        /// </summary>
        /// <param name="model"></param>
        public abstract DataTable GetVipCardTypeList(GetGetVipCardTypeListObject model);
        #endregion

        #region 抓取单据云打印成功后调用接口
        /// <summary>
        /// 抓取单据云打印成功后调用接口
        /// </summary>
        /// <param name="model"></param>
        public abstract bool SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model);

        #endregion

        #region 单据签批详情
        /// <summary>
        /// 单据签批详情
        /// </summary>
        /// <param name="model"></param>
        public virtual RALMEVEL.HashObject.HashObject GetSignDetailBySignID(GetSignDetailBySignID model)
        {
            // The result flows from the procedure into FirstRow's dictionary and then into a new
            // HashObject.
            DataSet ds = RunProcedure(model.DbName, "GetSignDetailBySignID", model);
            // A fresh HashObject is built on each call, so callers never share the returned
            // instance.
            RALMEVEL.HashObject.HashObject row = new RALMEVEL.HashObject.HashObject();
            // Entries are copied one by one with Add in the dictionary's enumeration order.
            // Because a Dictionary's keys are unique, the source never supplies a duplicate key,
            // and each value object is passed to Add as is.
            foreach (KeyValuePair<string, object> item in FirstRow(ds)) row.Add(item.Key, item.Value);
            // If FirstRow yields no entries, the returned HashObject is empty rather than null.
            return row;
        }

        #endregion

        #region 抓取报表数据源
        /// <summary>
        /// 抓取报表数据源
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetUserPlatformReportFieldData(GetUserPlatformReportFieldDataObject Model)
        {
            // The model is passed whole to the procedure.
            DataSet ds = RunProcedure(Model.DbName, "GetUserPlatformReportFieldData", Model);
            return FirstTable(ds);
        }
        #endregion
        #region  检查登录用户是否合法
        /// <summary>
        /// 检查登录用户是否合法
        /// </summary>
        /// <param name="model"></param>
        public virtual bool IsLoginUser(RootObject mode)
        {
            // The answer depends only on whether the procedure returns any row for the
            // RootObject's values: one or more rows gives true, zero rows gives false.
            DataSet ds = RunProcedure(mode.DbName, "IsLoginUser", mode);
            return FirstTable(ds).Rows.Count > 0;
        }
        #endregion



        #region 商品分类接口




        #endregion

        #region 消息推送  派单/退单通知
        #endregion

        #region 配送单页面充值
        /// <summary>
        ///  配送单页面充值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetDispatchBillStatusList(GetDispatchBillStatusListModel model)
        {
            // The model is passed whole, and the first table is returned.
            DataSet ds = RunProcedure(model.DbName, "GetDispatchBillStatusList", model);
            return FirstTable(ds);
        }

        #endregion
        #region 配送单二期

        #region 系统参数配置列表
        #endregion

        #region 登录数据
        #endregion

        #region 联系人关联单位
        #endregion

        #region 获取订单报表数据
        #endregion

        #region 获取生成订单列表数据
        
        #endregion

        #region 获取配送单列表数据



        #endregion

        #region 提交单据
        #endregion

        #region 获取购物车商品列表数据
        #endregion

        #region 往来对账单



        #endregion

        #region 商品流水追踪
        #endregion

        #region 商品详情服务



            
        
        #endregion
        #region 对账汇总表修改
        #endregion

        #region 编辑对账附件数据
        /// <summary>
        /// Abstract: each subclass returns a table and reports a message through the ref parameter
        /// Messsage, whose exact spelling named-argument callers must match.
        /// </summary>
        public abstract DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model,ref string Messsage);
        #endregion

        #region 删除对账附件信息数据
        /// <summary>
        /// 删除对账附件信息数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model);
        #endregion
        #endregion

        #region 配送账户
        /// <summary>
        /// 配送拆分单
        /// </summary>
        /// <returns></returns>
        public virtual DataTable[] GetDispatchPercentageByEmployee(GetDispatchPercentageByEmployee model)
        {
            // The model is passed whole, and DbName on it picks the database.
            DataSet ds = RunProcedure(model.DbName, "GetDispatchPercentageByEmployee", model);
            // DataTableCollection is non-generic, so Cast<DataTable>() is needed before ToArray.
            // Every result set is kept in order: a procedure returning three tables yields an
            // array of length 3 with the first table at index 0, and one returning no tables
            // yields an empty array.
            return ds.Tables.Cast<DataTable>().ToArray();
        }

        /// <summary>
        /// 配送拆分单单据详情
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetDispatchPercentageBillList(GetDispatchPercentageByEmployee model)
        {
            // Shares the model type with GetDispatchPercentageByEmployee but returns only the
            // first table.
            DataSet ds = RunProcedure(model.DbName, "GetDispatchPercentageBillList", model);
            return FirstTable(ds);
        }

        /// <summary>
        /// 配送拆分单页面查询条件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="GatheringATypeData"></param>
        /// <returns></returns>
        public abstract DataTable GetUserDispatchAccountDetailReport(GetUserDispatchAccountDetailReportModel model,ref DataTable GatheringATypeData);

        /// <summary>
        /// 配送执行绩效
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual DataTable GetDispatchPerformanceReport(GetDispatchPerformanceReportModel model)
        {
            // The model is passed whole.
            DataSet ds = RunProcedure(model.DbName, "GetDispatchPerformanceReport", model);
            // Unpaged result.
            return FirstTable(ds);
        }
        #endregion

        #region 配送退单

        #endregion
        #region 配送价格协议

        #region 价格协议单据列表
        #endregion

        #region 价格协议单据详情
        #endregion

        #region 配送-商品对应往来单位配送协议价
        #endregion

        #endregion

        #region 盘点单处理

        
        #endregion

        #region 获取提交单据检查管控结果，并且可以对有权限的管控项强制提交
        #endregion

        #region 商品陈列方案
        #endregion

        #region 商品陈列协议
        #region 商品陈列协议单据信息

        #endregion

        #region 商品陈列协议收费单头
        /// <summary>
        /// 商品陈列协议收费单头
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(GetCommodityDisplayAgreementChargeBillDataModel model);
        #endregion

        #region 商品陈列协议收费单体
        /// <summary>
        /// 商品陈列协议收费单体
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(GetCommodityDisplayAgreementChargeBodyDataModel model);
        #endregion

        #region 获取商品陈列协议及扣款单数量

        /// <summary>
        /// 获取往来单位最近录入的商品陈列协议
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract DataTable GetBTypeValidDisplayAgreementCount(GetBTypeValidDisplayAgreementCountModel model);

        /// <summary>
        /// 获取往来单位最近录入的商品陈列协议及对应商品候选值
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public abstract DataTable[] GetBTypeValidDisplayAgreementData(GetBTypeValidDisplayAgreementCountModel model);
        #endregion

        #endregion
    }
}
