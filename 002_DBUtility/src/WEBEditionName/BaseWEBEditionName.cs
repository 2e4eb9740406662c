using System.Collections.Generic;
using System.Data;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
	    {
            #region 前端数据展示方案
            /// <summary>
            /// The five promotion-rule reads that follow all take the same BillNumberID and DBName
            /// pair, and each returns one part of a single promotion. Callers that build one screen
            /// should pass the same bill number to every call so that the parts match.
            /// </summary>
            public abstract DataTable GetPromoRule_List(string BillNumberID, string DBName);
            /// <summary>
            /// This is the product part of the promotion identified by BillNumberID.
            /// </summary>
            public abstract DataTable GetPromoRulePtype(string BillNumberID, string DBName);
            /// <summary>
            /// This is the customer part of the same promotion. It uses the same key as the other
            /// rule reads.
            /// </summary>
            public abstract DataTable GetPromoRuleBtype(string BillNumberID, string DBName);
            /// <summary>
            /// This is the warehouse part of the same promotion.
            /// </summary>
            public abstract DataTable GetPromoRuleStock(string BillNumberID, string DBName);
            /// <summary>
            /// This is the staff part of the same promotion.
            /// </summary>
            public abstract DataTable GetPromoRuleEmployee(string BillNumberID, string DBName);
            /// <summary>
            /// count is passed by ref so that a row total can come back with the returned table.
            /// The four Belrator selector reads share this shape and take their filters from one
            /// BelratorSelector model.
            /// </summary>
            public abstract DataTable GetBelratorEmployeeTable(Model.Web_Query.BelratorSelector model, ref int count, string DBName);
            /// <summary>
            /// This has the same ref count contract as the staff selector above, applied to
            /// warehouses.
            /// </summary>
            public abstract DataTable GetBelratorStockTable(Model.Web_Query.BelratorSelector model, ref int count, string DBName);
            /// <summary>
            /// This has the same ref count contract, applied to customers.
            /// </summary>
            public abstract DataTable GetBelratorBtypeTable(Model.Web_Query.BelratorSelector model, ref int count, string DBName);
            /// <summary>
            /// This has the same ref count contract, applied to products.
            /// </summary>
            public abstract DataTable GetBelratorPtypeTable(Model.Web_Query.BelratorSelector model, ref int count, string DBName);
            /// <summary>
            /// Each of the four ByUserSelect reads takes one id string and no paging, so the whole
            /// result comes back as one table.
            /// </summary>
            public abstract DataTable GetEmployeeByUserSelect(string etypeid, string DBName);
            public abstract DataTable GetStockByUserSelect(string ktypeid, string DBName);
            public abstract DataTable GetBTypeByUserSelect(string btypeid, string DBName);
            public abstract DataTable GetPTypeByUserSelect(string ptypeid, string DBName);
            #region 周期促销相关 
            /// <summary>
            /// 导入符合条件的周期促销方案
            /// </summary>
            /// <param name="staDate"></param>
            /// <param name="endDate"></param>
            /// <param name="btypeids"></param>
            /// <returns></returns>
            public abstract bool ImportCMPeriodPromotionData(string staDate, string endDate, string btypeids, string LoginId, string DBName, string EditionName);
            #endregion
            /// <summary>
            /// Like every member of this contract, this takes DBName. An override must run against
            /// the company database named there and no other.
            /// </summary>
            public abstract DataTable GetDepartmentSelect(string DBName);
            /// <summary>
            /// where is a raw condition string passed straight into the query contract. Callers
            /// build the filter text themselves.
            /// </summary>
            public abstract DataTable GetImagesZipFromBtype(string where, string DBName);
            /// <summary>
            /// Here page and pageSize come after the ref count argument. Argument order varies
            /// between members of this class, so each call should be checked against its own
            /// signature.
            /// </summary>
            public abstract DataTable GetBelratorWorkBenchUnfinishedBody(Model.Web_Query.WorkBenchUnfinishedBody wufb, ref int count, int page, int pageSize, string DBName);
            /// <summary>
            /// This uses the same paging order as the unfinished-body read above: count first, then
            /// page and pageSize.
            /// </summary>
            public abstract DataTable GetBelratorWorkBenchUnfinishedIndex(Model.Web_Query.WorkBenchUnfinishedIndex wufi, ref int count, int page, int pageSize, string DBName);
            /// <summary>
            /// 装载单表头查询
            /// </summary>
            /// <param name="billid"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillBody(string billid, string DBName, ref DataTable Data);
            /// <summary>
            /// 装载单明细导出excel专用
            /// </summary>
            /// <param name="billid"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillBodyDetailExcel(string billid, string DBName);
            /// <summary>
            /// 装载单导出excel专用
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillDetailExcel(string billid, string DBName);
            /// <summary>
            /// 装载单列表展示
            /// </summary>
            /// <param name="clbi"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillIndex(Model.Web_Query.Query_CarLoadBillIndex clbi, int page, int pageSize, ref int count, string DBName);

            #endregion
            /// <summary>
            /// 获取可冲正单据号(冲正)
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetRemoveAndRedWord(string DBName);
            /// <summary>
            /// dispatchBillType is an extra selector alongside a raw where string. Both shape the
            /// rows returned.
            /// </summary>
            public abstract DataTable GetDlySaleAndBakDlyOrderN(string where, string DBName, string dispatchBillType);
            /// <summary>
            /// 订单中获取商品信息(包含产出单位)
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStockSelectN(string DBName, string stypeId);
            /// <summary>
            /// 查询仓库列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStockSelect(string STypeID, string DBName);
            /// <summary>
            /// 修改地址
            /// </summary>
            /// <param name="address"></param>
            /// <param name="btypeid"></param>
            /// <returns></returns>
            public abstract int UpdateBtypeAddress(string address, string btypeid, string DBName);
            /// <summary>
            /// 商品线
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetTree(string DBName, string TypeT, string id);
            /// <summary>
            /// 订单/销售统计
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetTodayBillTotalWithMap(string btypeid, string DBName);
            /// <summary>
            /// 订单/销售统计（提交）数据
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetTodayBillTotalWithMapSubmit(string btypeid, string DBName, string submitDate);
            /// <summary>
            /// 客户信息从地图数据获取
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerInfoWithMap(string btypeid, string DBName);
            /// <summary>
            /// 查询在付款单当中商品
            /// </summary>
            /// <param name="billnumberid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPromoPtype(string billnumberid, string DBName);
            /// <summary>
            /// 根据商品ID,查询商品信息
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeByPtypeID(string PtypeID, string DBName);
            /// <summary>
            /// 兑赠管理看报表
            /// </summary>
            /// <param name="sgb"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetExchangePrizeReportSummary(Model.Web_Query.Query_SaleGiftExchangeGiveBackReport sgb, string DBName);
            /// <summary>
            /// This is the paged form of the summary above. Here pageSize comes before page, and
            /// because both are int, swapping them still compiles and only shows up as wrong rows.
            /// </summary>
            public abstract DataTable GetExchangePrizeReport(Model.Web_Query.Query_SaleGiftExchangeGiveBackReport sgb, int pageSize, int page, ref int count, string DBName);
            /// <summary>
            /// 业务员表 (已重写)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetEmployeeSelect(string DBName);
            /// <summary>
            /// 业务员表 (已重写)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetEmployeeSelectN(string DBName);
            /// <summary>
            /// 客户列表 (已重写)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetBtypeSelect(string DBName);
            /// <summary>
            /// 客户列表 (已重写)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetBtypeSelectN(string DBName);
            /// <summary>
            /// 兑赠管理 看明细(已重写)
            /// </summary>
            /// <param name="qsg"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetSaleGiftExchangeGiveBackReportDetails(Model.Web_Query.Query_SaleGiftExchangeGiveBackReport qsg, string DBName);
            /// <summary>
            /// This is the paged companion to the details read above. It also takes pageSize before
            /// page, so it needs the same care with argument order.
            /// </summary>
            public abstract DataTable GetSaleGiftExchangeGiveBackReport(Model.Web_Query.Query_SaleGiftExchangeGiveBackReport qsg, int pageSize, int page, ref int count, string DBName);
            /// <summary>
            /// 商品列表(已重写)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetPtypeSelect(string DBName);
            /// <summary>
            /// 本表弹出框
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetBelrator_LotteryTicketType(int pageSize, int page, string ticketType, string DBName);
            /// <summary>
            /// 获取全部收款账户
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCollectionAccount(string TypeID, string DBName);
            /// <summary>
            /// 费用科目
            /// </summary>
            /// <param name="TypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetExpenseSubject(string TypeID, string DBName);
            /// <summary>
            /// 通过单据ID，查询单据商品表
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="BillId"></param>
            /// <returns></returns>
            public abstract DataTable GetBillBodyByBillId(string DBName, string BillId);
            /// <summary>
            /// 仓库查询
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStypeSelect(string DBName);
            /// <summary>
            /// 获取员工任务计划列表
            /// </summary>
            /// <param name="DBName">数据库连接</param>
            /// <param name="page">页数</param>
            /// <param name="pageSize">页大小</param>
            /// <param name="count">总记录数</param>
            /// <param name="qt">查询条件结构类</param>
            /// <returns></returns>
            public abstract DataTable GetTaskScheduleEmployeeTarget(string DBName, int page, int pageSize, ref int count, Model.Web_Query.Query_TaskSchedule qt);
            /// <summary>
            /// 获取权限方案人员列表
            /// </summary>
            /// <param name="DBName">数据库连接</param>
            /// <param name="STypeID">各单位类型id</param>
            /// <returns></returns>
            public abstract DataTable GetEmployeeCheckBoxGroup(string DBName, string STypeID);
            /// <summary>
            /// This paged read uses page and then pageSize, and returns the total through ref
            /// count.
            /// </summary>
            public abstract DataTable GetUploadImages(Model.Web_Query.Query_UploadImages qu, int page, int pageSize, ref int count, string DBName);
            /// <summary>
            /// One string is matched as either a code or a name, as the parameter name shows.
            /// </summary>
            public abstract DataTable GetBtypeByCodeOrName(string name_code, string DBName);
            /// <summary>
            /// This returns a plain int count for the given date string rather than a table.
            /// </summary>
            public abstract int GetNewCustomerCount(string date, string DBName);
            /// <summary>
            /// This pages by start and length instead of page and pageSize. Callers must pass a row
            /// offset here, not a page number.
            /// </summary>
            public abstract DataTable GetDispatchBill(int start, int length, ref int count, Model.Web_Query.Query_DispathBillSet db, string DBName);
            /// <summary>
            /// This pages by start and length as well, using the same query model as the dispatch
            /// bill read.
            /// </summary>
            public abstract DataTable GetDispatchRate(int start, int length, ref int count, Model.Web_Query.Query_DispathBillSet db, string DBName);
            /// <summary>
            /// data is typed as object, so its shape is set only by the callers and the override.
            /// The compiler checks nothing about it.
            /// </summary>
            public abstract string GetDispatchAutoContent(object data, string LoginId, string DBName, string EditionName);
            /// <summary>
            /// This is an overload of GetBtypeSelect. It is paged and filtered by a Query_Btype
            /// model, and is told apart from the parameterless form by its arguments alone.
            /// </summary>
            public abstract DataTable GetBtypeSelect(int page, int pagesize, ref int count, Model.Web_Query.Query_Btype qb, string DBName);
            /// <summary>
            /// This pages in the same way as the customer overload above, with a Query_Etype
            /// filter.
            /// </summary>
            public abstract DataTable GetEtypeSelect(int page, int pagesize, ref int count, Model.Web_Query.Query_Etype qe, string DBName);
            /// <summary>
            /// This pages in the same way, with a Query_Ktype filter.
            /// </summary>
            public abstract DataTable GetKtypeSelect(int page, int pagesize, ref int count, Model.Web_Query.Query_Ktype qk, string DBName);
            /// <summary>
            /// This has the same parameters as GetTree. It is a separate member, so changing one
            /// does not affect the other.
            /// </summary>
            public abstract DataTable GetTreeSelect(string DBName, string TypeT, string id);
            /// <summary>
            /// This pages by start and length, like the dispatch reads, and not by page number.
            /// </summary>
            public abstract DataTable GetBillCheckSourceList(int start, int length, ref int count, Model.Web_Query.Query_BillCheck qbc, string DBName);
            /// <summary>
            /// cusinfo is typed as object. The result comes back as a string rather than a bool or
            /// a count.
            /// </summary>
            public abstract string ToExamineCustomer(object cusinfo, string loginid, string DBName, string EditionName);
            /// <summary>
            /// The bool answers whether mobile can be used for the customer btypeid.
            /// </summary>
            public abstract bool CheckMobileWhenUpdateBtype(string btypeid, string mobile, string DBName);
            /// <summary>
            /// This takes a list of customer update models in one call and returns a string result.
            /// An empty list is still a valid argument to the signature.
            /// </summary>
            public abstract string BatchSave(List<Model.Web_Query.UpdateCustomerModel> TableList, string loginId, string dBName, string EditionName);
            /// <summary>
            /// This takes no filter, so the whole warehouse list for the database comes back.
            /// </summary>
            public abstract DataTable GetStockAll(string DBName);
            /// <summary>
            /// From is an extra string that selects a variant of the staff list, on top of loginID.
            /// </summary>
            public abstract DataTable GetEmployeeAll(string DBName, string loginID, string From);
            /// <summary>
            /// This takes a long run of filter strings in a fixed order and then page, pagesize and
            /// ref count. They are all strings, so a misplaced argument still compiles.
            /// </summary>
            public abstract DataTable GetMoneyBillTableList(string beginbilldate, string endbilldate, string beginusedate, string endusedate, string loginid, string btypeid, string moneyname, string ExplainName, string billtypeid, string state, string atypeid, string accountid, int page, int pagesize, ref int count, string DBName);
            /// <summary>
            /// This overload returns a string id for one user code. The int overload below is told
            /// apart only by its argument count, so an extra argument switches the return type.
            /// </summary>
            public abstract string GetTypeIDByUserCode(string usercode, string DBName);
            /// <summary>
            /// This takes two tables, plan and dt, and returns an int. Both tables must be supplied
            /// in that order.
            /// </summary>
            public abstract int ExcelCallPlanning(DataTable plan, DataTable dt, string loginid, string EditionName, string DBName);
            /// <summary>
            /// This int-returning overload matches on four identity strings, compared with the
            /// single-code string form above.
            /// </summary>
            public abstract int GetTypeIDByUserCode(string busercode, string logincode, string bfullname, string fullname, string DBName);
            /// <summary>
            /// This returns an int for one customer user code.
            /// </summary>
            public abstract int GetNumByBUserCode(string busercode, string DBName);
            /// <summary>
            /// 销售分析
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetSalesReturnAnalysisList(string type, string DBName);
            /// <summary>
            /// 账款分析
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetAccountList(string sql, string beginDate, string endDate, string DBName);
            /// <summary>
            /// 账款分析-获取最近7天数据--右侧数据
            /// </summary>
            /// <param name="beginDate"></param>
            /// <param name="endDate"></param>
            /// <param name="userID"></param>
            /// <param name="ktypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAccountListData(string beginDate, string endDate, string userID, string ktypeID, ref DataTable dtSum, ref int total, int page, int pageSize, string DBName);
            /// <summary>
            /// 生命线管理
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetCheckTableList(string sql, string DBName);
            /// <summary>
            /// 生命线管理-数据
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetCheckTableListData(Model.Web_Query.GetCheckTableDataModel data, string DBName);

            #region 查询出商品详细信息，展示在小图片轮播图
            /// <summary>
            /// 查询出商品详细信息，展示在小图片轮播图
            /// </summary>
            /// <param name="numcount"></param>
            /// <param name="ptypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPhotosList(string numcount, string ptypeid, string DBName);
            #endregion

            #region
            /// <summary>
            /// 查询轮播图数据
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPhotosWallList(string ptypeid, string DBName);
            /// <summary>
            /// 轮播图表格数据
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetWallShowPhotoes(string numcount, string ptypeid, string DBName);
            /// <summary>
            /// 查询出单位名字
            /// </summary>
            /// <param name="typeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetUnitName(string typeid, string DBName);
            #endregion

            #region
            /// <summary>
            /// 删除支付宝或者微信图片
            /// </summary>
            /// <param name="typename"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int DelAliOrWeChat(string typename, string DBName);
            /// <summary>
            /// 更新支付宝或者微信图片
            /// </summary>
            /// <param name="type"></param>
            /// <param name="imagebyte"></param>
            /// <param name="src"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdateAliOrWeChat(string type, byte[] imagebyte, string src, string DBName);
            /// <summary>
            /// 保存库存上下限
            /// </summary>
            /// <param name="value1"></param>
            /// <param name="value2"></param>
            /// <param name="typeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int SaveStockStandard(string value1, string value2, string typeid, string DBName);
            #endregion

            #region
            /// <summary>
            /// 查询商品信息
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="parid"></param>
            /// <param name="typeid"></param>
            /// <param name="contion"></param>
            /// <param name="fullname"></param>
            /// <param name="code"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCommoditiesInfo(int page, int pagesize, ref int count, string parid, string typeid, string contion, string fullname, string code, string tag, string hasimg, string ShowNoVW, string DBName);
            /// <summary>
            /// 查询树
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRALMEVELCommoditiesTreeList(string DBName, string TypeID);
            /// <summary>
            /// 删除图片
            /// </summary>
            /// <param name="PTypeRecID"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int DeleteCommoditiesPhotoes(int PTypeRecID, string count, string DBName);
            #endregion

            #region 客户
            /// <summary>
            /// This takes no filter, so it returns the full table for the export.
            /// </summary>
            public abstract DataTable GetBtypecuslodeExcel(string DBName);
            /// <summary>
            /// 查询树
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRALMEVELCustomersTreeList(string DBName,string TypeID);
            /// <summary>
            ///  查询客户列表数据
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="typeid"></param>
            /// <param name="leveal"></param>
            /// <param name="begindate"></param>
            /// <param name="enddate"></param>
            /// <param name="fullname"></param>
            /// <param name="tel"></param>
            /// <param name="address"></param>
            /// <param name="lodeid"></param>
            /// <param name="btypeclass"></param>
            /// <param name="levelid"></param>
            /// <param name="bfbegindate"></param>
            /// <param name="bfenddate"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomersInfo(int page, int pagesize, ref int count, string typeid, string leveal, string begindate,
                string enddate, string fullname, string tel, string address, string lodeid, string btypeclass,
            string levelid, string bfbegindate, string bfenddate, string beginVisitOfMonth, string endVisitOfMonth, 
                string areaID,string etypeID, string DBName, string showNoneLngAndLat,string showNoneLode);
            /// <summary>
            /// 上传照片分辨率
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int RemoveResolution(string btypeid, ref int count, string DBName);
            /// <summary>
            /// 查询线路(下拉列表框专用)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetAllLinesForSelect(string DBName);
            /// <summary>
            /// 是否存在拓展表数据 == 0不存在
            /// </summary>
            /// <param name="btypeid"></param>
            /// <returns></returns>
            public abstract int ExistBtypeExtendInfo(string btypeid, string DBName);
            /// <summary>
            /// 修改客户的业务员
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int SetCustomerEmployee(string employeeid, string customerids, string DBName);
            /// <summary>
            /// 逾期拜访客户列表
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetOverdueVisitList(int page, int pagesize, ref int count,string DBName);
            #endregion

            #region
            /// <summary>
            /// 查询指定客户的时间表或备注信息
            /// </summary>
            /// <param name="type"></param>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPlanOrNote(string type, string btypeid, string DBName);
            #endregion

            #region
            /// <summary>
            /// 修改客户的供应商
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int SetProducer(string btypeid, string fullname, string DBName);
            #endregion

            #region
            /// <summary>
            /// 查询用户权限列表
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="where"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRALMEVELUserRightsList(int page, int pagesize, ref int count, string where, string DBName);
            #endregion

            /// <summary>
            /// 查询注销的用户列表
            /// </summary>
            /// <param name="typeid"></param>
            /// <param name="VirualName"></param>
            /// <returns></returns>
            public abstract DataTable GetisstopUserRegister(string typeid, string VirualName, string DBName);
            /// <summary>
            /// This binds a guid to loginid and returns whether it succeeded.
            /// </summary>
            public abstract bool updateBindingPnoneMode(string loginid, string guid, string DBName);
            /// <summary>
            /// This is the counterpart of the binding update above and takes only loginid.
            /// </summary>
            public abstract bool delBindingPnoneMode(string loginid, string DBName);
            /// <summary>
            /// 人员导入
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="fullName"></param>
            /// <param name="typeid"></param>
            /// <param name="EditionName"></param>
            /// <returns>导入状态SUSS、EXBtypeid、EXUsercode、EXLoginid</returns>
            public abstract int PLImportEmploee(string DBName, ref string fullName, string typeid, string EditionName);
            /// <summary>
            /// 获取业务员账户组列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRightsGroup(string DBName, int pagesize, int page, ref int count);
            /// <summary>
            /// 权限方案设置
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="LimitId"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetLimitGroupSet(int pagesize, int page, string LimitId, ref int count, string DBName);
            //查询树形图(权限设置)
            public abstract DataTable GetTreeTabel(string DBName, string sql);
            /// <summary>
            /// 获取权限类型
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBelrator_UserLimitType(string sort, string DBName, ref int count, int pagesize, int page, string LimitId);
            /// <summary>
            /// 账户查重
            /// </summary>
            /// <param name="limitCode"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool ExistLimitGroup(string limitCode, string limitName, string DBName);
            /// <summary>
            /// 新增账户组
            /// </summary>
            /// <param name="limitName"></param>
            /// <param name="comment"></param>
            /// <param name="DBName"></param>
            /// <param name="LoginID"></param>
            /// <returns></returns>
            public abstract bool AddLimitGroup(string limitCode, string limitName, string comment, string DBName, string LoginID);
            /// <summary>
            /// 先查重
            /// </summary>
            /// <param name="LimitId"></param>
            /// <param name="limitCode"></param>
            /// <param name="limitName"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool ExistEditLimitGroup(string LimitId, string limitCode, string limitName, string DBName);
            /// <summary>
            /// 编辑账户组
            /// </summary>
            /// <param name="limitName"></param>
            /// <param name="comment"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool EditLimitGroup(string LimitId, string limitCode, string limitName, string comment, string DBName);
            /// <summary>
            /// 往来单位下拉框
            /// </summary>
            /// <param name="fullNameOrUserCode"></param>
            /// <param name="parid"></param>
            /// <param name="count"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="dBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeSelect(string fullNameOrUserCode, string parid, ref int count, int page, int pageSize, string dBName);
            /// <summary>
            /// 删除账户组
            /// </summary>
            /// <param name="LimitId"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelLimitGroup(string LimitId, string DBName);
            /// <summary>
            /// 权限方案设置 修改账户组限制
            /// </summary>
            /// <param name="LimitValue"></param>
            /// <param name="LimitId"></param>
            /// <param name="Sort"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool UpdateLimitGroupSet(string LimitValue, string LimitId,string Sort, string LimitType, string DBName);
            /// <summary>
            /// 获取商组列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeGroup(int pagesize, int page, ref int count, string DBName);
            /// <summary>
            /// 获取商品设置列表
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="PtypeCode"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeGroupSet(string PtypeCode, int pagesize, int page, ref int count, string DBName);
            /// <summary>
            /// 新增商品组
            /// </summary>
            /// <param name="ptypeCode"></param>
            /// <param name="ptypeName"></param>
            /// <param name="comment"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool AddPtypeGroup(string ptypeCode, string ptypeName, string comment, string DBName);
            /// <summary>
            /// 检查商组是否存在
            /// </summary>
            /// <param name="ptypeCode"></param>
            /// <param name="ptypeName"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool InsertCheckPtypeCode(string ptypeCode, string ptypeName, string DBName);
            /// <summary>
            /// 编辑验证
            /// </summary>
            /// <param name="ptypeId"></param>
            /// <param name="ptypeCode"></param>
            /// <param name="ptypeName"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool EditCheckPtypeCode(string ptypeId, string ptypeCode, string ptypeName, string DBName);
            /// <summary>
            /// 编辑商组
            /// </summary>
            /// <param name="ptypeId"></param>
            /// <param name="ptypeCode"></param>
            /// <param name="ptypeName"></param>
            /// <param name="comment"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool EditPtypeGroup(string ptypeId, string ptypeCode, string ptypeName, string comment, string DBName);
            /// <summary>
            /// 删除商品组
            /// </summary>
            /// <param name="ptypeId"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelPtypeGroup(string ptypeId, string DBName);
            /// <summary>
            /// 给商品组添加商品ID
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="commodityBtypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool AddPtypeGroupSet(string ptypeid, string commodityBtypeid, string DBName);
            /// <summary>
            /// 删除商组明细
            /// </summary>
            /// <param name="ptypeId"></param>
            /// <param name="typeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelPtypeGroupSet(string ptypeId, string typeid, string DBName);
            /// <summary>
            /// This has the same purpose as UpdateLimitGroupSet but takes no Sort argument, so
            /// callers without a sort value use this form.
            /// </summary>
            public abstract bool UpdateLimitGroupSetList(string LimitValue, string LimitId, string LimitType, string DBName);
            /// <summary>
            /// 获取常用权限组
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetFastSetRightsGroup(string DBName);
            /// <summary>
            /// 根据快捷方案ID查询账户组是否被使用
            /// </summary>
            /// <param name="id"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRightsByRightsGroupId(string id, string DBName);
            /// <summary>
            /// 快捷设置账户权限
            /// </summary>
            /// <param name="userid"></param>
            /// <param name="limitType"></param>
            /// <param name="limitValue"></param>
            /// <returns></returns>
            public abstract string AddFastSetRightsGroup(string userid, string limitType, string limitValue);
            /// <summary>
            /// 执行快捷设置账户权限
            /// </summary>
            /// <param name="sql"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdateFastSetRightsGroup(string sql, string DBName);
            #region
            /// <summary>
            /// 查询用户价格权限列表表格
            /// </summary>
            /// <param name="userid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRALMEVELPriceRightsList(string userid, string DBName);
            /// <summary>
            /// 更新用户价格权限列表
            /// </summary>
            /// <param name="userid"></param>
            /// <param name="pricetypeid"></param>
            /// <param name="pricetypename"></param>
            /// <param name="operation"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdateRALMEVELPriceRights(string userid, string pricetypeid, string pricetypename, string operation, string DBName);
            /// <summary>
            /// 查询复制权限列表
            /// </summary>
            /// <param name="where"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRALMEVELCopyRightsList(string where, string DBName);
            /// <summary>
            /// 复制权限列表
            /// </summary>
            /// <param name="_LoginID"></param>
            /// <param name="FromID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdateRALMEVELPriceRights(string _LoginID, string FromID, string DBName);
            #endregion


            #region
            /// <summary>
            /// 查询常用商品信息
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetFastCommodities(string DBName);
            #endregion


            #region
            /// <summary>
            /// 查询指定路线下的客户
            /// </summary>
            /// <param name="lodeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCusByLodeList(string lodeid, string where, string DBName);
            /// <summary>
            /// 客户季拜访计划复制路由
            /// </summary>
            /// <param name="etypeid"></param>
            /// <param name="str"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int CopyeCustomerLodes(string etypeid, string str, string linenums, string DBName);
            /// <summary>
            /// 根据路由查询客户
            /// </summary>
            /// <param name="strWhere"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomeresByLode(string strWhere, string DBName);
            /// <summary>
            /// 删除历史计划数据
            /// </summary>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int DelNoSaveSimpleCallPlanning(string count, string issave, string DBName);
            /// <summary>
            /// 根据客户Id查询客户
            /// </summary>
            /// <param name="customerid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetSimpleCustomeres(string customerid, string DBName);
            /// <summary>
            /// 客户拜访顺序调整
            /// </summary>
            /// <param name="lodeid"></param>
            /// <param name="sort"></param>
            /// <param name="num"></param>
            /// <param name="operation"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpOrDownCustomersByLode(string lodeid, string sort, string num, string operation, string DBName);
            #endregion

            #region
            /// <summary>
            /// 添加文档文件夹或者人员
            /// </summary>
            /// <returns></returns>
            public abstract int NewDocumentClassOrFiles(string type, string typeid, string parid, string classid, string loginid, string fileid, double filesize, string fileurl, string leveal, string fullname, string namepy, string DBName);
            /// <summary>
            /// 更新文件夹或者人员
            /// </summary>
            /// <param name="type"></param>
            /// <param name="typeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdateDocumentClass(string type, string operation, string typeid, string newname, string DBName);
            /// <summary>
            /// 更具文件路径查找文件
            /// </summary>
            /// <param name="src"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDocumentBySrc(string type, string src, string fullname, string leveal, string DBName);
            /// <summary>
            /// 文件文件夹重命名
            /// </summary>
            /// <param name="fileid"></param>
            /// <param name="newname"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int RenameDocumentClassOrFile(string type, string fileid, string newname, string DBName);
            #endregion

            /// <summary>
            /// 删除班组
            /// </summary>
            /// <param name="num"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int DelTeam(string num, string DBName);

            #region 班组考勤
            /// <summary>
            /// 获取班组考勤区间列表
            /// </summary>
            /// <param name="teamid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAttenIntervalList(string teamid, string DBName);
            #endregion

            #region 
            /// <summary>
            /// typeids is plural, so one string carries several ids.
            /// </summary>
            public abstract DataTable GetCusBySelect(string typeids, string DBName);
            #endregion

            #region
            /// <summary>
            /// 移入组员
            /// </summary>
            /// <param name="empids"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int ImportEmployee(string empids, string DBName);
            #endregion 

            /// <summary>
            /// This is paged by page, pagesize and ref count. state and typeid narrow the list
            /// further.
            /// </summary>
            public abstract DataTable GetMemoList(int page, int pagesize, ref int count, string begindate, string enddate, string userid, string fullname, string state, string typeid, string DBName);
            /// <summary>
            /// This is paged notes for one customerid.
            /// </summary>
            public abstract DataTable GetCusNoteList(int page, int pagesize, ref int count, string customerid, string DBName);
            /// <summary>
            /// This is paged schedules filtered by a date range and a user.
            /// </summary>
            public abstract DataTable GetScheduleList(int page, int pagesize, ref int count, string begindate, string enddate, string userid, string fullname, string DBName);
            /// <summary>
            /// count here is a DataTable passed by ref, not an int, so a table rather than a number
            /// comes back through it.
            /// </summary>
            public abstract DataTable GetBtypeFinishTableList(int page, int pagesize, ref DataTable count, string begindate, string enddate, string loginid, string lode, string DBName);
            /// <summary>
            /// This takes no paging, so the whole filtered result comes back in one table.
            /// </summary>
            public abstract DataTable GetSaleDataTableList(string begindate, string enddate, string btypeid, string loginid, string lode, string showtype, string parid, string dotype, string DBName);
            /// <summary>
            /// This takes no filter and returns the full selection list.
            /// </summary>
            public abstract DataTable GetBtypeidToSelect(string DBName);
            /// <summary>
            /// This is filtered by a date range, STypeID and OperatorID.
            /// </summary>
            public abstract DataTable GetBossOneTable(string beginDate, string endDate, string STypeID, string OperatorID, string DBName);
            /// <summary>
            /// The int returned is tied to whether LoginID is already taken.
            /// </summary>
            public abstract int RepeatLoginID(string LoginID, string DBName);
            /// <summary>
            /// where is a raw condition string. Paging goes through page, pagesize and ref count.
            /// </summary>
            public abstract DataTable GetNewAutoCheckInPersonList(int page, int pagesize, ref int count, string where, string DBName);

            #region
            /// <summary>
            /// 获取人员列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetUserList(string DBName);
            /// <summary>
            /// 获取通知用户配置列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAlertUserConfiguration(string DBName);
            /// <summary>
            /// 获取用户配置
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetUserConfiguration(string DBName);
            /// <summary>
            /// 获取全局配置信息表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetFrontDeskGlobalConfiguration(string DBName);
            /// <summary>
            /// 配置设置保存
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="setData"></param>
            /// <returns></returns>
            public abstract bool SaveSetting(string DBName, string[] setData);
            /// <summary>
            /// This takes only DBName and returns the default price data as a table.
            /// </summary>
            public abstract DataTable GetDefPriceID(string DBName);
            #endregion

            #region 订单支持修改供应商
            /// <summary>
            /// 获取申请修改订单信息
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetModifyCustomerList(string datatype, string uploadliginid, string shnehezt, string uploadzt, string stardate, string enddate, string customerId, string loginUser, string DBName);
            /// <summary>
            /// 审核未通过
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public abstract int DeleteModifyBtype(string id, string DBName);
            /// <summary>
            /// 判断修改单是否审核状态
            /// </summary>
            /// <param name="typeid"></param>
            /// <returns></returns>
            public abstract DataTable UpdateBtypeModify(string typeid, string DBName);
            /// <summary>
            /// 修改客户信息
            /// </summary>
            /// <returns></returns>
            public abstract int SaveModifyBtype(string typeid, string newPerson, string newTel, string newPhone, string newAddress, string btypeName, string btypeClass, string btypeArea, string Etypeid, string VisitDay, string ARCredit, string DBName);
            /// <summary>
            /// 修改供应商审核/查询列表
            /// </summary>
            /// <param name="userValue">用户</param>
            /// <param name="submitValue">提交人查询</param>
            /// <param name="auditValue">审核人查询</param>
            /// <param name="typeValue">审核状态</param>
            /// <param name="startDate">开始时间</param>
            /// <param name="endDate">结束时间</param>
            /// <param name="btypeID">往来单位ID</param>
            /// <param name="dBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetModifyCustomerTableList(string userValue, string submitValue, string auditValue, string typeValue, string startDate, string endDate, string btypeID, int page, int pageSize, string dBName, ref int total);
            #endregion

            /// <summary>
            /// 获取所有登录人信息列表
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetLoginUserList(string DbName);

            #region 供应商类表添加常用总类 生成视图： dbo.ViewBelrator_btypeSelect
            /// <summary>
            /// 查询业务员的客户列表
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetcustomerSelect(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 点击客户选择查询客户列表(新建简单客户拜访计划弹出框)
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetSimpleCallPlanBtype(string selectType, string search, string parid, int pageSize, int page, ref int total, string DBName);
            /// <summary>
            /// 业务员客户列表总数
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetcustomerSelect(string selType, string nameORcode, string parid, string DBName);
            /// <summary>
            /// 查询账款管理业务员客户
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBackcustomerSelect(int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 查询账款管理业务员客户总数
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetBackcustomerSelect(string parid, string DBName);
            #endregion

            /// <summary>
            /// 客户签到统计
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="bdate"></param>
            /// <param name="edate"></param>
            /// <param name="userid"></param>
            /// <param name="loginid"></param>
            /// <param name="EditionName"></param>
            /// <returns></returns>
            public abstract string CustomerVisitCount(string DBName, string bdate, string edate, string userid, string loginid, string EditionName);
            /// <summary>
            /// 营业员客户拜访轨迹列表
            /// </summary>
            /// <param name="loginid"></param>
            /// <param name="EtypeId"></param>
            /// <param name="BtypeId"></param>
            /// <param name="BeginTime"></param>
            /// <param name="EndTime"></param>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <param name="maxAccuracy"></param>
            /// <param name="minAccuracy"></param>
            /// <param name="signType"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeSignList(string loginid, string EtypeId, string BtypeId, string BeginTime, string EndTime, int page, int pagesize, ref int count, string DBName,  string maxAccuracy, string minAccuracy, string signType, string SysType);
            /// <summary>
            /// 业务员拜访轨迹统计
            /// </summary>
            /// <param name="LoginId"></param>
            /// <param name="model"></param>
            /// <param name="dBName"></param>
            /// <param name="total"></param>
            /// <param name="btypetotal"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeVisitTripList(string LoginId, Model.Web_Query.GetBtypeVisitTripListModel model, string dBName, ref int total, ref int btypetotal);
            /// <summary>
            /// 客户字段统计
            /// </summary>
            /// <param name="model"></param>
            /// <param name="DBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetCollectionData(Model.Web_Query.GetCollectionModel model, string DBName, ref int total);
            /// <summary>
            /// 查询客户签名图片
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="begindate"></param>
            /// <param name="enddate"></param>
            /// <param name="btypeid"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerSignBillImage(string btypeid, string etypeid, string begindate, string enddate, string zero, int page, int pagesize, ref int count, string DBName);
            /// <summary>
            /// 查询往来单位路线表
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="where"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetTableBtypeLode(int page, int pagesize, ref int count, string where, string DBName);
            /// <summary>
            /// 点击路线，路线相关客户
            /// </summary>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="strWhere"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable Getlodecus(int page, int pagesize, ref int count, string strWhere, string DBName);
            /// <summary>
            /// 客户未拜访列表
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetViewCusBaiFangList(int page, int pagesize, ref int count, string userid, string begindate, string enddate, string DBName);
            /// <summary>
            /// 业务员拜访轨迹
            /// </summary>
            /// <param name="page"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetVisiTableList(string userID, int page, int pageSize, string startTime, string endTime, ref int total, string DBName);
            /// <summary>
            /// 拜访记录详细/查询
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetVisitDetailList(int page, int pagesize, ref int count, string state, string billid, string DBName);
            /// <summary>
            /// 拜访计划列表 -- 拜访计划详情
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public abstract DataTable VisitPlanInfo(string selectType, string userID, int page, int pageSize, string startTime, string endTime, ref int total, string dBName);
            /// <summary>
            /// 查询明细
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCallPlanningDetailList(int page, int pagesize, ref int count, string billid, string DBName);

            #region 商品类表添加常用方法  生成视图： dbo.ViewPtypeInfo
            /// <summary>
            /// 查询商品类别视图， 含底部上传按钮
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetPtypeList(string aSel, string aCondition, string parid, string DBName);
            /// <summary>
            /// 通过父节点获取到父节点的父节点(商品)
            /// </summary>
            /// <param name="parid"></param>
            /// <returns></returns>
            public abstract string GetPtypeParid(string parid,string DBName);
            #endregion


            #region 往来单位类表添加常用方法 生成视图： dbo.ViewBtypeInfo
            /// <summary>
            /// 查询供应商含路线树
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetStore(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 供应商列表条数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetStoreCount(string selType, string nameORcode, string parid, string DBName);
            /// <summary>
            /// 查询业务员供应商
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStoreBack(int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 查询业务员供应商总数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetStoreCountBack(string parid, string DBName);
            /// <summary>
            /// 查询分销机构
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetBranch(string selType, string nameORcode, int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 分销机构列表条数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetBranchCount(string selType, string nameORcode, string parid, string DBName);
            /// <summary>
            /// 查询业务员分销机构
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBranchBack(int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 查询业务员分销机构总数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetBranchCountBack(string parid, string DBName);
            #endregion


            #region 员工类表添加常用方法 生成视图： dbo.ViewEmployeeInfo
            /// <summary>
            /// 查询员工树形图
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetEmployeeList(string aSel, string aCondition, string parid, string DBName);
            /// <summary>
            /// 查询员工树形图（不包含供应商列表框）
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetEmployeeListReturn(string aSel, string aCondition, string parid, string DBName);
            #endregion
            #region 发起人类表添加常用方法 生成视图：dbo.viewoOiginatorSInfo
            /// <summary>
            /// 查询发起人列表(OA)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetOriginatorSList(string aSel, string aCondition, string DBName);
            #endregion

            /// <summary>
            /// 电子考勤查询
            /// </summary>
            /// <param name="starttime"></param>
            /// <param name="endtime"></param>
            /// <param name="employee"></param>
            /// <param name="zt"></param>
            /// <param name="rg"></param>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="cusname"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAttendanceList(string starttime, string endtime, string employee, string zt, string rg,
                int pagesize, int page, ref int count, string cusname, string DBName);
            /// <summary>
            /// 客户考勤
            /// </summary>
            /// <param name="starttime"></param>
            /// <param name="endtime"></param>
            /// <param name="loginid"></param>
            /// <param name="btypeid"></param>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable ShowCusAttendanceList(string starttime, string endtime, string loginid, string btypeid, int pagesize, int page, ref int count, string DBName, string EditionName);
            /// <summary>
            /// 图片
            /// </summary>
            /// <param name="employee"></param>
            /// <param name="btypeid"></param>
            /// <param name="starttime"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAttendanceStatLat(string employee, string btypeid, string starttime, string DBName, string EditionName);
            /// <summary>
            /// 电子考勤图片查询
            /// </summary>
            /// <param name="bdate"></param>
            /// <param name="edate"></param>
            /// <param name="etypeid"></param>
            /// <param name="btypeid"></param>
            /// <param name="imagetype"></param>
            /// <param name="chk1"></param>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPhotoQueryList(string bdate, string edate, string etypeid,
                string btypeid, string imagetype, string chk1, int pagesize, int page, ref int count, string DBName);
            /// <summary>
            /// 客户图片
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="begindate"></param>
            /// <param name="enddate"></param>
            /// <param name="btypeid"></param>
            /// <param name="loginid"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable ShowCusPhotoList(int pagesize, int page,
                string begindate, string enddate, string btypeid, string loginid, ref int count, string DBName);
            /// <summary>
            /// 电子考勤图片查询
            /// </summary>
            /// <param name="bdate"></param>
            /// <param name="edate"></param>
            /// <param name="etypeid"></param>
            /// <param name="btypeid"></param>
            /// <param name="imagetype"></param>
            /// <param name="chk1"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPhotoQueryUrl(string bdate, string edate, string etypeid,
                string btypeid, string imagetype, string chk1, string DBName);
            #region 往来单位类表添加常用方法 生成视图： dbo.ViewBtypeInfo
            /// <summary>
            /// 查询往来单位列表
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomer(string btypeid, string name, int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 往来单位列表条数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetCustomerCount(string btypeid, string name, string parid, string DBName);
            /// <summary>
            /// 查询业务员客户
            /// </summary>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerBack(int pagesize, int page, string parid, string DBName);
            /// <summary>
            /// 查询业务员客户总数
            /// </summary>
            /// <param name="parid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int GetCustomerCountBack(string parid, string DBName);
            #endregion

            #region  点击客户、员工打卡分析
            /// <summary>
            /// 客户打卡统计
            /// </summary>
            /// <param name="begindate"></param>
            /// <param name="enddate"></param>
            /// <param name="btypeid"></param>
            /// <param name="loginid"></param>
            /// <param name="pageSize"></param>
            /// <param name="page"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerCard(string begindate, string enddate, string btypeid, string loginid, int pageSize, int page, ref int count, string DBName);
            /// <summary>
            /// 客户打卡统计-颜色
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerCardStat(string contion, ref DataTable dtTitle, string DBName);
            #endregion

            #region 打卡管理
            /// <summary>
            /// 获取某个单据数据
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDetails(string billnumberid, string DBName);
            /// <summary>
            /// This takes billid and returns detail rows without paging.
            /// </summary>
            public abstract DataTable GetSimpleCallPlanningDetailList(string billid, string DBName);
            /// <summary>
            /// 根据单据Id查询明细
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetNewSimpleCallPlanningList(string billid, string DBName);
            /// <summary>
            /// 根据路线查询客户
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetLodeCusListByLodeid(string where, string billid, string DBName);
            /// <summary>
            /// 查询添加选中的客户
            /// </summary>
            /// <param name="customerid"></param>
            /// <param name="billid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetSelectCustomersToSimple(string customerid, string billid, string DBName);
            /// <summary>
            /// 根据客户拜访打卡查询数据
            /// </summary>
            /// <param name="contion"></param>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract DataTable GetDataByCus(string contion, string DbName);
            /// <summary>
            /// 详细拜访打卡查询
            /// </summary>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract List<Model.Belrator_UpimageModel> GetDataByCusDetail(string bTypeid, string dateType, string pagetype, string DbName);
            /// <summary>
            /// 获取打卡图片数据集
            /// </summary>
            /// <param name="BTYPEID"></param>
            /// <param name="choosetype"></param>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract DataTable GetImageByCusDETAIL(string BTYPEID, string choosetype, string DbName);
            /// <summary>
            /// 根据拜访打卡DetailId来查询图片路径
            /// </summary>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract DataTable GetPhotoDetailDataUrl(string id, string dateType, string pagetype, string DbName);
            #endregion

            #region 单据查询
            /// <summary>
            /// 添加促销商品
            /// </summary>
            /// <param name="btypeid">往来单位Id</param>
            /// <param name="page">页码</param>
            /// <param name="pagesize">分页大小</param>
            /// <param name="count">总数</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPromoStock(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string BillType, string TypeUseruuID);
            /// <summary>
            /// 添加客户
            /// </summary>
            /// <param name="btypeid">往来单位Id</param>
            /// <param name="page">页码</param>
            /// <param name="pagesize">分页大小</param>
            /// <param name="count">总数</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPromoBtype(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string BillType, string TypeUseruuID);
            /// <summary>
            /// 添加员工
            /// </summary>
            /// <param name="btypeid">往来单位Id</param>
            /// <param name="page">页码</param>
            /// <param name="pagesize">分页大小</param>
            /// <param name="count">总数</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPromoEtype(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string BillType, string TypeUseruuID);
            /// <summary>
            /// 保存赠品方式
            /// </summary>
            /// <param name="count"></param>
            /// <param name="btypeid"></param>
            /// <param name="billNid"></param>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable SavePromoGive(ref int count, string btypeid, string billNid, int pagesize, int page, string DBName, string BillType, string TypeUseruuID);
            /// <summary>
            /// 修改周期促销
            /// </summary>
            /// <param name="check"></param>
            /// <param name="pmStartDate"></param>
            /// <param name="pmEndDate"></param>
            /// <param name="strdatename"></param>
            /// <param name="enddatename"></param>
            /// <param name="txtbfullname"></param>
            /// <param name="rsRemark"></param>
            /// <param name="billNid"></param>
            /// <param name="billnumberId"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool EditSavePeriod(string check, string pmStartDate, string pmEndDate, string strdatename, string enddatename, string txtbfullname, string rsRemark, string billNid, string billnumberId, string LoginId, string DBName, string billType, string TypeUseruuID, string PtypeData);
            /// <summary>
            /// 添加周期促销
            /// </summary>
            /// <param name="check"></param>
            /// <param name="pmStartDate"></param>
            /// <param name="pmEndDate"></param>
            /// <param name="strdatename"></param>
            /// <param name="enddatename"></param>
            /// <param name="txtbfullname"></param>
            /// <param name="rsRemark"></param>
            /// <param name="billNid"></param>
            /// <param name="billnumberId"></param>
            /// <param name="loginid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool AddSavePeriod(string check, string pmStartDate, string pmEndDate, string strdatename, string enddatename, string txtbfullname, string rsRemark, string billNid, string billnumberId, string loginid, string DBName, string billType, string TypeUseruuID, string PtypeData);
            /// <summary>
            /// The total comes back through ref counts, and pageSize comes before page.
            /// </summary>
            public abstract DataTable GetPromoGive(string ptypeId, string strDateLD, string endDateLD, string strDateCX, string endDateCX, string saleitemid, string promoName, int pageSize, int page, ref int counts, string DBName);
            /// <summary>
            /// 促销赠送-赠送管理明细页
            /// </summary>
            /// <param name="model">查询的条件数据实体类</param>
            public abstract DataTable GetGiftMainInfo(Model.Web_Query.GetGiftModel model, ref int total, string DBName);
            /// <summary>
            /// 导入店铺规则-店铺赠送方式
            /// </summary>
            /// <param name="LoginId"></param>
            /// <param name="staDate"></param>
            /// <param name="endDate1"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool ImportWaysOfGivingData(string LoginId, string staDate, string endDate1, string DBName);

            /// <summary>
            /// 导入符合条件的周期促销方案
            /// </summary>
            /// <param name="staDate"></param>
            /// <param name="btypeids"></param>
            /// <returns></returns>
            public abstract bool ImportPeriodPromotionData(string billCode, string staDate, string endDate1, string btypeids, string LoginId, string DBName);
            /// <summary>
            /// 添加货量达标方案
            /// </summary>
            /// <param name="check"></param>
            /// <param name="pmStartDate"></param>
            /// <param name="pmEndDate"></param>
            /// <param name="strdatename"></param>
            /// <param name="enddatename"></param>
            /// <param name="saleitem"></param>
            /// <param name="txtbfullname"></param>
            /// <param name="rsRemark"></param>
            /// <param name="billNid"></param>
            /// <param name="billnumberId"></param>
            /// <param name="loginid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool AddSavePromoGive(string check, string pmStartDate, string pmEndDate, string strdatename, string enddatename, string saleitem, string txtbfullname, string rsRemark, string billNid, string billnumberId, string loginid, string DBName, string sumqty, string giveqty, string billType, string TypeUseruuID);
            /// <summary>
            /// 更新货量达标方案
            /// </summary>
            /// <param name="check"></param>
            /// <param name="pmStartDate"></param>
            /// <param name="pmEndDate"></param>
            /// <param name="strdatename"></param>
            /// <param name="enddatename"></param>
            /// <param name="saleitem"></param>
            /// <param name="txtbfullname"></param>
            /// <param name="rsRemark"></param>
            /// <param name="billNid"></param>
            /// <param name="billnumberId"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool EditSavePromoGive(string check, string pmStartDate, string pmEndDate, string strdatename, string enddatename, string saleitem, string txtbfullname, string rsRemark, string billNid, string billnumberId, string loginid, string DBName, string sumqty, string giveqty, string billType, string TypeUseruuID);
            /// <summary>
            /// 编辑窗体-商品列表
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPromoPtype(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string BillType, string TypeUseruuID);
            /// <summary>
            /// 加载商品表BelratorPromoPtype
            /// </summary>
            /// <param name="billNumberID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool InsertIntoPromo(string billNumberID, string DBName, string billType, string TypeUseruuID);
            /// <summary>
            /// The bool answers a question about products for billNumberId. billType and
            /// TypeUseruuID must match those used when the rows were inserted.
            /// </summary>
            public abstract bool BoolPtomoPtype(string billNumberId, string DBName, string billType, string TypeUseruuID);
            /// <summary>
            /// 获取给定单据类型的自动排序号
            /// </summary>
            /// <param name="type"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetMaxBIllcode(string type, string DBName);
            #endregion

            /// <summary>
            /// 查询员工外勤打卡列表
            /// </summary>
            /// <param name="aLoginID"></param>
            /// <param name="aStrDate"></param>
            /// <param name="aEndDate"></param>
            /// <param name="aType"></param>
            /// <param name="DBName"></param>
            /// <returns>dt</returns>
            public abstract DataTable GetPunchListByUser(string aLoginID, string aStrDate, string aEndDate, string aType, int pageSize, int page, ref int recordCount, string order, string teamid, string DBName);
            /// <summary>
            /// 导出员工外勤打卡列表
            /// </summary>
            /// <param name="aLoginID"></param>
            /// <param name="aStrDate"></param>
            /// <param name="aEndDate"></param>
            /// <param name="aType"></param>
            /// <param name="DBName"></param>
            /// <returns>dt</returns>
            public abstract DataTable GetExcelPunchListByUser(string aLoginID, string aStrDate, string aEndDate, string aType, string order, string teamid, string DBName);
            #region   库存警报查询
            /// <summary>
            /// 查询库存分组中库存警报值设置
            /// </summary>
            /// <param name="StartTime"></param>
            /// <param name="EndTime"></param>
            /// <param name="page"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeStock(string StartTime, string EndTime, string cusid, string empid, int pageSize, int page, ref int count, string DBName);
            /// <summary>
            /// 删除库存警报
            /// </summary>
            /// <param name="DBName"></param>
            public abstract bool DelPtypeAlarmSetNull(string DBName);
            /// <summary>
            /// 查询自定义库存预警商品值
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCusPtypeAlarmSet(string btypeid, string ptypeid, string DBName, string EditionName);
            /// <summary>
            /// 查询自定义库存预警商品是否为空
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable CheckCusPtypeAlarmSet(string btypeid, string DBName);
            /// <summary>
            /// 删除自定义库存预警商品值
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelCusPtypeAlarmSet(string ptypeid, string billnumberid, string DBName, string EditionName);
            /// <summary>
            /// 更新库存警报字段
            /// </summary>
            /// <param name="ptypeid"></param>
            /// <param name="fieldValue"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int UpdatePtypeAlarmSetValue(string ptypeid, string fieldValue, string fieldValue2, string type,string billnumberid, string DBName, string EditionName);
            #endregion
            #region 考勤查询
            /// <summary>
            /// 电子考勤 考勤图片
            /// </summary>
            /// <param name="loginID"></param>
            /// <param name="aQDate"></param>
            /// <param name="timeID"></param>
            /// <param name="aFlag"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetInOutImg(string loginID, string aQDate, string timeID, string aFlag, string DBName);
            #endregion
            #region 登录查询
            /// <summary>
            /// 获取价格优先级数据集
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPricePriority(string DBName);
            /// <summary>
            /// 业务员登录 - 获取当前登录人下客户数量
            /// </summary>
            /// <param name="parid">查询周期</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetCustomerAdds(string parid, string DBName, string showNoneLode);
            /// <summary>
            /// 单张图片查询 已重写
            /// </summary>
            /// <param name="typeId">表中的ID</param>
            /// <param name="DBName">数据库</param>
            /// <returns>图片数据集</returns>
            public abstract DataTable GetPtypeById(string typeId, string DBName);
            /// <summary>
            /// Word转Html后，HTML印章图保存到服务器
            /// </summary>
            /// <param name="imgsrc"></param>
            /// <param name="imgimageBytes"></param>
            /// <returns></returns>
            public abstract bool UploadImageSeals(string imgsrc, byte[] imgimageBytes, string DBName);
            /// <summary>
            /// Word转Html后，HTML赏花印章图保存到服务器
            /// </summary>
            /// <param name="imgsrc"></param>
            /// <param name="imgimageBytes"></param>
            /// <returns></returns>
            public abstract bool UploadImageSealsGy(string imgsrc, byte[] imgimageBytes, string DBName);
            #endregion
            /// <summary>
            /// 删除客户单据
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool delHttpBill(string billid, string DBName);

            #region 客户报表单
            /// <summary>
            /// 复制单据
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="LoginID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool CopyHttpbill(string btypeid, string billNid, string LoginID, string DBName);
            /// <summary>
            /// 复制的单据是否已经存在
            /// </summary>
            /// <param name="BillID"></param>
            /// <param name="BtypeID"></param>
            /// <param name="DBName"></param>
            public abstract DataTable CopyHttpBillExistSame(string BillID, string BtypeID, string DBName);
            /// <summary>
            /// 查单据中的商品情况
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetHttpBillindex(string btypeid, string date, string endate, string name, int pageSize, int page, ref int count, string DBName);
            /// <summary>
            /// 查询指定客户下商品信息
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="page"></param>
            /// <param name="pagesize"></param>
            /// <param name="count"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetHttpPtype(string btypeid, string billNid, int pagesize, int page, ref int count, string DBName, string TypeuseruuID);
            /// <summary>
            /// 查询指定客户，指定时间区间销售数量
            /// </summary>
            /// <param name="btypeid"></param>
            /// <param name="staDate"></param>
            /// <param name="endDate"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string GetHttpPtypeSaleNum(string btypeid, string staDate, string endDate, string DBName);
            /// <summary>
            /// 商品存在修改直接修改价格和数量
            /// </summary>
            /// <param name="price"></param>
            /// <param name="qty"></param>
            /// <param name="billNid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SethttpPricQty(string price, string qty, string billNid, string DBName, string TypeuseruuID);
            /// <summary>
            /// 添加商品(目前是指数量和价格)修改
            /// </summary>
            /// <param name="value"></param>
            /// <param name="field"></param>
            /// <param name="tyepid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SetPriceOrQtyOrComment(string value, string field, string tyepid, string DBName, string TypeUseruuID);
            /// <summary>
            /// The bool answers a question about the customer on billnumberId.
            /// </summary>
            public abstract bool BoolHttpBillBtype(string billnumberId, string DBName);
            /// <summary>
            /// 添加单据
            /// </summary>
            /// <param name="billnumberId"></param>
            /// <param name="httpBillName"></param>
            /// <param name="btypeid"></param>
            /// <param name="staDate"></param>
            /// <param name="endDate"></param>
            /// <param name="LoginID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SaveAddHttpBill(string billnumberId, string httpBillName, string btypeid, string staDate, string endDate, string LoginID, string DBName, string TypeUseruuID, string EditionName);
            /// <summary>
            /// 查询本次生成的单据号是否已经存在
            /// </summary>
            /// <param name="billId"></param>
            /// <param name="newBillId"></param>
            public abstract bool BoolSameHttpBill(string billId, string newBillId, string DBName);
            /// <summary>
            /// 修改单据
            /// </summary>
            /// <param name="billnumberId"></param>
            /// <param name="httpBillName"></param>
            /// <param name="btypeid"></param>
            /// <param name="staDate"></param>
            /// <param name="endDate"></param>
            /// <param name="LoginID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SaveUpdateHttpBill(string billnumberId, string httpBillName, string btypeid, string staDate, string endDate, string LoginID, string DBName, string TypeUseruuID, string EditionName);
            /// <summary>
            /// 添加客户商品
            /// </summary>
            /// <param name="billNid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SavePromoHttpPtpype(string billNid, string DBName, string typeuseruuID);
            /// <summary>
            /// 清空客户商品列表
            /// </summary>
            /// <param name="typeid"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelHttpPtype(string typeid,string billnid, string DBName, string typeuseruuID);
            /// <summary>
            /// 清空上个客户商品
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool ClearHttpPromoPtype(string DBName, string typeuseruuID);
            /// <summary>
            /// 新建客户商品
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool CreateHttpPromoPtype(string DBName);
            /// <summary>
            /// 修改前查询/新建前查询填充商品表
            /// </summary>
            /// <param name="staDate"></param>
            /// <param name="endDate"></param>
            /// <param name="btypeid"></param>
            /// <param name="billNid"></param>
            /// <param name="DBName"></param>
            public abstract bool IntoHttpBill(string staDate, string endDate, string btypeid, string billNid, string DBName, string TypeUseruuID);
            /// <summary>
            /// 保存单据
            /// </summary>
            /// <param name="ptypeId"></param>
            /// <param name="billNid"></param>
            /// <param name="DBName"></param>
            public abstract bool SaveHttpPtype(string ptypeId, string billNid, string DBName, string TypeuseruuID);
            #endregion

            #region 日常报表 - 销售价格表
        /// <summary>
        /// 是否部署高级版
        /// </summary>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public abstract bool isHighModle(string DbName);
            /// <summary>
            /// 销售价格表-获取单据
            /// </summary>
            /// <param name="stardate"></param>
            /// <param name="enddate"></param>
            /// <param name="userid"></param>
            /// <param name="btypeId"></param>
            /// <param name="pagesize"></param>
            /// <param name="page"></param>
            /// <param name="count"></param>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract DataTable GetSaleReportPriceList(string stardate, string enddate, string userid, string btypeId, int pagesize,
                int page, ref int count, string DbName);
            /// <summary>
            /// 销售价格表 - 商品明细
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract DataTable GetSaleReportPriceDetail(string billid, string DbName);
            /// <summary>
            /// 检查给定的销售单据是否为核查单
            /// </summary>
            /// <param name="billid"></param>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract bool IsCheckReport(string billid, string DbName);
            #endregion

            /// <summary>
            /// 对应新增
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DelImageSealsGy(string DBName);
            /// <summary>
            /// 将印章二进制数据插入到数据库
            /// </summary>
            /// <param name="DbName"></param>
            /// <returns></returns>
            public abstract int BytePtypeImg(string DbName, string ptypeId);
           
            #region 今日推荐促销商品
            /// <summary>
            /// 根据今日推荐查询公布商品
            /// </summary>
            /// <param name="DbName"></param>
            /// <param name="line">推荐路线</param>
            /// <param name="loginUser">用户ID</param>
            /// <returns></returns>
            public abstract DataTable GetLinesPtypeBySome(string DbName, string line, string loginUser, string submitDate);
            /// <summary>
            /// 查询今日完成进度
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="loginUser">用户ID</param>
            /// <param name="line">推荐路线</param>
            /// <returns></returns>
            public abstract string GetCompleteDegree(string DBName, string loginUser, string line, string submitDate);
            #endregion


            /// <summary>
            /// 查询拜访资料概要
            /// </summary>
            /// <param name="pagetype">图片类型</param>
            /// <param name="beginDate">开始日期</param>
            /// <param name="endDate">结束日期</param>
            /// <param name="btypeID">客户ID</param>
            /// <param name="imgType">打卡类型</param>
            /// <param name="userID">业务员ID</param>
            /// <param name="page">第几页</param>
            /// <param name="pageSize">每页数量</param>
            /// <param name="count">总数量</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPhotoSummaryDataList(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, int page, int pageSize, ref int count, string DBName);

            /// <summary>
            /// 查询拜访资料
            /// </summary>
            /// <param name="pagetype">图片类型</param>
            /// <param name="beginDate">开始日期</param>
            /// <param name="endDate">结束日期</param>
            /// <param name="btypeID">客户ID</param>
            /// <param name="imgType">打卡类型</param>
            /// <param name="userID">业务员ID</param>
            /// <param name="page">第几页</param>
            /// <param name="pageSize">每页数量</param>
            /// <param name="count">总数量</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPhotoDataList(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, int page, int pageSize, ref int count, string DBName);

            /// <summary>
            /// 查询拜访资料地址
            /// </summary>
            /// <param name="pagetype">图片类型</param>
            /// <param name="beginDate">开始日期</param>
            /// <param name="endDate">结束日期</param>
            /// <param name="btypeID">客户ID</param>
            /// <param name="imgType">打卡类型</param>
            /// <param name="userID">业务员ID</param>
            /// <param name="billID">单据ID数组，逗号隔开</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetPhotoUrl(string pagetype, string beginDate, string endDate, string btypeID, string imgType, string userID, string billID, string DBName);

            /// <summary>
            /// 从客户拜访查询客户
            /// </summary>
            /// <param name="searchData">查询内容</param>
            /// <param name="cusData">客户数据</param>
            /// <param name="areaData">地区数据</param>
            /// <param name="levelData">级别数据</param>
            /// <param name="visitPersonData">拜访人数据</param>
            /// <param name="stateData">状态数据</param>
            /// <param name="page">第几页</param>
            /// <param name="pageSize">每页数量</param>
            /// <param name="count">总数量</param>
            /// <param name="DBName">数据库</param>
            /// <returns></returns>
            public abstract DataTable GetCustomerVisitData(string searchData, string cusData, string areaData, string levelData, string visitPersonData, string stateData, int page, int pageSize, ref int count, string DBName, ref DataTable dataTable, string loginid, string SysType);

            /// <summary>
            /// 获取指定单据当中的已抓取的字段及其表头
            /// </summary>
            /// <param name="type"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAllGraspFieldByBillType(string type, string DBName);
            
            /// <summary>
            /// 获取当前使用的单据用户自定义字段
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string GetDifBillUserField(string DBName);

            /// <summary>
            /// Excel装载单信息
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetCarLoadBillInfoExcel(string carloadbillid, string LoginID, string DBName);

            /// <summary>
            /// 获取删除该装载单中的供应商sql
            /// </summary>
            /// <returns></returns>
            public abstract string GetRemoveEtypeInfoForUpdate(string where);
            /// <summary>
            /// 制单装载(保存单据)生成整车转送顺序表（BelratorCarLoadSourceBillSort）
            /// </summary>
            /// <param name="billType">单据类型</param>
            /// <param name="billID">装载单ID</param>
            /// <returns></returns>
            public abstract string InsertIntoCLSBS(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight);
            /// <summary>
            /// This is the same as InsertIntoCLSBS with loginid and billcode added. Both return
            /// strings and take no DBName, so the caller runs the result against the right
            /// database.
            /// </summary>
            public abstract string InsertIntoCLSBSN(string billType, string accountBill, string billID, string guid, int priority, int rowNum, string volume, string weight, string loginid, string billcode);
            /// <summary>
            /// 根据装载单ID查询路线的信息
            /// </summary>
            /// <param name="billType"></param>
            /// <param name="billID"></param>
            /// <returns></returns>
            public abstract DataTable GetCarLoadLode(string billType, string billID, string DBName);
            /// <summary>
            /// 通过传入的送货单(实际送货单)和装载单获取装载单关联的订单
            /// </summary>
            /// <param name="BillID"></param>
            /// <param name="BillType"></param>
            /// <param name="BillTypeID"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillTypeID(string BillID, string BillType, ref string BillTypeID, string DBName);
            /// <summary>
            /// 判断是否该单子的所有的送货单已经都生成对应的整车装载单(采用新的逻辑)
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetCarLoadSourceBillStatusInfo(string CarLoadBillID, string DBName);
            /// <summary>
            /// 设置派车状态和对应生成的派车单
            /// </summary>
            /// <param name="billID"></param>
            /// <param name="billType"></param>
            /// <param name="carLoadBillID"></param>
            /// <returns></returns>
            public abstract void SetDispatchField(string billID, string billType, string carLoadBillID, string DBName);

            #region 装载单打印
            /// <summary>
            /// 查询装载单详情
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="carLoadBillID"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillBodyPrint(string type, string carLoadBillID, int page, int pageSize, ref int total, string DBName);
            /// <summary>
            /// 查询装载单头部
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="carLoadBillID"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillPrint(string carLoadBillID, int page, int pageSize, ref int total, string DBName);
            /// <summary>
            /// 查询配送清单表明细表
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="carLoadBillID"></param>
            /// <returns></returns>
            public abstract DataTable GetBelratorCarLoadBillBodyDetailPrint(string type, string carLoadBillID, int page, int pageSize, ref int total, string DBName);
            #endregion
            #region 类型分析表
            /// <summary>
            /// 查询对应的数据
            /// </summary>
            /// <param name="beginDate"></param>
            /// <param name="endDate"></param>
            /// <param name="ptypeName"></param>
            /// <param name="saleTypeID"></param>
            /// <param name="parID"></param>
            /// <param name="dbName"></param>
            /// <returns></returns>
            public abstract Dictionary<string, object> GetSaleTypeReport(bool lastLevel, string graspField, string beginDate, string endDate, string ptypeName, string saleTypeID, string parID, int pageIndex, int pageSize, string dbName, bool isPage);
            #endregion

            #region 云平台
            /// <summary>
            /// 获取银行账户信息
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAtypeBankList(string DBName);
            /// <summary>
            /// 处理还未分配科目ID的抓取数据
            /// </summary>
            /// <param name="SysID"></param>
            /// <param name="DBName"></param>
            public abstract void DealWithGraspPayInfoNoAtypeID(string SysID, string DBName);
            /// <summary>
            /// 判断配送模式
            /// </summary>
            /// <param name="DispatchMode"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool JudgeHaveUnComDispatchBill(string DispatchMode, string DBName);
            
            /// <summary>
            /// 获取销收付管理数据
            /// </summary>
            /// <param name="Business_ID">单据ID</param>
            /// <param name="STypeID"></param>
            /// <param name="ATypeID"></param>
            /// <param name="UserID"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <param name="EditionName"></param>
            /// <returns></returns>
            public abstract DataTable GetGraspPayData(string Business_ID, string STypeID, string ATypeID, string UserID, int page, int pageSize, ref int total, string DBName, string EditionName);
            /// <summary>
            /// 账户管理 - 账款收取查询
            /// </summary>
            /// <param name="Business_ID"></param>
            /// <param name="BeginDate"></param>
            /// <param name="EndDate"></param>
            /// <param name="ShareUser"></param>
            /// <param name="BtypeID"></param>
            /// <param name="PayStatus"></param>
            /// <param name="total"></param>
            /// <param name="dtSum"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <param name="ContainsZENMEFENBill">是否包含客户填报单</param>
            /// <returns></returns>
            public abstract DataTable GetShareAccountData(string Business_ID, string BeginDate, string EndDate, string ShareUser, string BtypeID, string PayStatus, ref int total, ref DataTable dtSum, int page, int pageSize, string DBName, bool ContainsZENMEFENBill);
            #endregion

            #region 派车单查询
            /// <summary>
            /// 获取派车单数据
            /// </summary>
            /// <param name="dispatchDate_begin"></param>
            /// <param name="dispatchDate_end"></param>
            /// <param name="userid"></param>
            /// <param name="dispatchState"></param>
            /// <param name="dispatchUnCom"></param>
            /// <param name="total"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDetailDispatchBillList(string dispatchDate_begin, string dispatchDate_end, string userid, string dispatchState, string dispatchUnCom, ref int total, int page, int pageSize, string DBName, string dispatchBilltype, string BillDocument);

            /// <summary>
            /// 获取卸货退货派车单列表
            /// </summary>
            /// <param name="dispatchDate_begin"></param>
            /// <param name="dispatchDate_end"></param>
            /// <param name="userid"></param>
            /// <param name="total"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDetailDispatchBillBackList(string dispatchDate_begin, string dispatchDate_end, string userid, ref int total, int page, int pageSize, string DBName);


            /// <summary>
            /// 获取派车单据单个商品详情
            /// </summary>
            /// <param name="dispatchDate_begin"></param>
            /// <param name="dispatchDate_end"></param>
            /// <param name="userid"></param>
            /// <param name="dispatchState"></param>
            /// <param name="total"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDetailDispatchPtypeList(string dispatchDate_begin, string dispatchDate_end, string userid, string dispatchState, string dispatchBilltype, ref int total, int page, int pageSize, string DBName);

            /// <summary>
            /// 获取派车单详情
            /// </summary>
            /// <param name="Vchcode"></param>
            /// <param name="BillCode"></param>
            /// <param name="BillTypeID"></param>
            /// <param name="total"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBillDetailDataList(string Vchcode, string BillCode, string BillTypeID, ref int total, int page, int pageSize, string DBName);
            #endregion
            #region 客户填报
            #region 商品管理
            /// <summary>
            /// 获取填报商品管理数据
            /// </summary>
            /// <param name="model"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZENMEFENPtype(Model.RalmevelZenmefenModel.GetZENMEFENPtypeModel model, ref int Total, string DBName);
            #endregion
            #region 客户账号管理
            /// <summary>
            /// 查询客户的单列
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetOrderingUnit(string DBName, string PTypeID);
            #endregion
            /// <summary>
            /// 填报管理 - 单据管理
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZENMEFENUser(Model.RalmevelZenmefenModel.GetZENMEFENUserModel data, ref int Total, string DBName);
            /// <summary>
            /// This returns a string rather than a bool for whether ParID has child items. From
            /// selects the variant.
            /// </summary>
            public abstract string BoolZENMEFENPtypeHaveSon(string ParID, string From, string DBName);
            /// <summary>
            /// 填报管理 - 账号管理
            /// </summary>
            /// <param name="model"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZENMEFENUserPtype(Model.RalmevelZenmefenModel.GetZENMEFENUserPtypeModel model, ref int Total, string DBName);
            /// <summary>
            /// 填报管理 - 账号管理导入功能
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string ImportZENMEFENUser(string BtypeID, string WeChatAppID, ref string sameMobile, ref int noMobile, string Registcode, string ZTCode, string DBName);

            /// <summary>
            /// 根据搜索内容查询登录人
            /// </summary>
            /// <param name="searchUserName"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetLoginData(string searchUserName, int page, int pageSize, ref int total, string DBName);

            /// <summary>
            /// 获取单据列表
            /// </summary>
            /// <param name="Model"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable ZENMEFENGetOrderOfBillList(Model.RalmevelZenmefenModel.ZENMEFENGetOrderOfBillListModel Model, string DBName, ref int PageCount);
            /// <summary>
            /// 获取单据详情
            /// </summary>
            /// <param name="Model"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable ZENMEFENGetOrderOfBillBody(Model.RalmevelZenmefenModel.ZENMEFENGetOrderOfBillBodyModel Model, string DBName);
            #endregion
            #region 物流订单下单单位管理
            /// <summary>
            /// 获取业务员下拉选择列表数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeList(Model.Belrator_Select_Model.BtypeListModel data, ref int Total, string DBName);

            /// <summary>
            /// 获取员工下拉选择列表数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetEmployeeList(Model.Belrator_Select_Model.EmployeeListModel data, ref int Total, string DBName);

            /// <summary>
            /// 商品线列表数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStockList(Model.Belrator_Select_Model.StockListModel data, ref int Total, string DBName);

            /// <summary>
            /// 获取商品线下拉选择列表数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeList(Model.Belrator_Select_Model.PtypeListModel data, ref int Total, string DBName);

            /// <summary>
            /// 获取派车单设置数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDispatchBillSetData(Model.Web_Query.GetDispatchBillSetDataModel data, ref int Total, string DBName);
            #endregion

            /// <summary>
            /// 获取商品销量统计数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeSaleData(Model.Web_Query.GetPtypeSaleDataModel data, ref int Total, ref DataTable dtSum, string DBName);

            /// <summary>
            /// This has no paging or total, so all rows matching the model come back.
            /// </summary>
            public abstract DataTable GetLineBtypeData(Model.Web_Query.GetLineBtypeDataModel data, string DBName);
            /// <summary>
            /// 获取往来单位层级结构
            /// </summary>
            /// <param name="BtypeIDs"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeLine_BtypeID(string[] BtypeIDs, string DBName);
            /// <summary>
            /// 客户线路模板导入EXCEL
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string LodeTemplateImportExcel(Model.Web_Query.LodeTemplateImportExcelModel data, string DBName);
            /// <summary>
            /// 根据帐号和姓名判断往来单位的ID是否存在
            /// </summary>
            /// <param name="UserCode"></param>
            /// <param name="FullName"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string GetBtypeID_CodeAndName(string UserCode, string FullName, string DBName);
            /// <summary>
            /// 远程更改 - 员工授权査询
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRightInfoSelectList(Model.Web_Query.GetRightInfoSelectListModel data, ref int Total, string DBName);

            /// <summary>
            /// 仓库信息同步
            /// </summary>
            /// <param name="KtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract void DiffKtypeInfo(string KtypeID, string DBName);

            /// <summary>
            /// 库房信息 - 获取仓库信息数据列表
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetKtypeInfoList(Model.Web_Query.GetKtypeInfoListModel data, ref int total, string DBName);
            /// <summary>
            /// 修改或保存经纬度信息
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SetBelrator_StockExtendInfo(Model.Web_Query.SetBelrator_StockExtendInfoModel data, string DBName);

            /// <summary>
            /// 查询商品线经纬度信息
            /// </summary>
            /// <param name="KtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetLatitudeAndLongitude(string KtypeID, string DBName);
            /// <summary>
            /// 查询订单列表没有经纬度的物流订单
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetNoLngLatBillList(Model.Web_Query.GetNoLngLatBillListModel data, ref int Total, string DBName);
            /// <summary>
            /// 装载单列表数据，按照排序字段进行排序
            /// </summary>
            /// <param name="BillID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCarLoadBillIndexSortInfo(string BillID, string DBName);

            /// <summary>
            /// 派车完成率报表
            /// </summary>
            /// <param name="dispatchDate_Begin"></param>
            /// <param name="dispatchDate_End"></param>
            /// <param name="dispatchUserID"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="dBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetDispatchPercentageList(string dispatchDate_Begin, string dispatchDate_End, string dispatchUserID, int page, int pageSize, string dBName, ref int total);
            #region 客户填报 - 权限方案设置
            /// <summary>
            /// 客户填报 - 权限方案设置
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZENMEFENRightInfoSelectList(Model.Web_Query.GetZENMEFENRightInfoSelectListModel data, ref int Total, string DBName);
            #endregion

            #region 销售图表返回不同类型单据的抓取字段
            /// <summary>
            /// 销售图表返回不同类型单据的抓取字段
            /// </summary>
            /// <param name="billType"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract List<string[]> GetBillSaleSelect(string billType, string DBName);
            /// <summary>
            /// 获取客户列表 - 供应商
            /// </summary>
            /// <param name="STypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetKtypeSelect(string STypeID, string DBName);
            /// <summary>
            /// 物流辅销 - 购单汇总
            /// </summary>
            /// <param name="ktypeID"></param>
            /// <param name="stypeID"></param>
            /// <param name="total"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="DBName"></param>
            /// <param name="begindate"></param>
            /// <param name="enddate"></param>
            /// <returns></returns>
            public abstract DataTable GetRalmevelQuariMexByBuyOrderGathering(string ktypeID, string stypeID, ref int total, int page, int pageSize, string DBName, string begindate, string enddate);

            /// <summary>
            /// 单据回单数据查询
            /// </summary>
            /// <param name="BillCode"></param>
            /// <param name="Total"></param>
            /// <param name="Page"></param>
            /// <param name="PageSize"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRalmevelQuariMexByBillBackEntryData(string BillCode, ref int Total, int Page, int PageSize, string DBName);

            /// <summary>
            /// 单据回单提交
            /// </summary>
            /// <param name="model"></param>
            /// <param name="BillData"></param>
            /// <returns></returns>
            public abstract string GetRalmevelQuariMexByBillBackEntry(Model.Web_Query.SubmitBSBillBackModel model, ref List<Model.JsonClass.DispatchData> BillData);

            /// <summary>
            /// 通过单据号获取单据信息
            /// </summary>
            /// <param name="BillCode"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetQuariMexBillByBillCode(string BillCode, ref int total, int Page, int PageSize, string DBName);
            #endregion

            /// <summary>
            /// 判断是否使用某一配送模式
            /// </summary>
            /// <param name="WorkflowID"></param>
            /// <param name="DispatchMode"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool JudgeHaveUnComDispatchBillForWorkflow(string WorkflowID, string DispatchMode, string DBName);
            /// <summary>
            /// 保存标签打印设置
            /// </summary>
            /// <param name="data"></param>
            /// <returns></returns>
            public abstract int SaveTagSetting(Model.Web_Query.SaveTagSettingModel data);
            /// <summary>
            /// 获取客户列表
            /// </summary>
            /// <param name="StypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetKtypeList(string StypeID, string DBName);
            /// <summary>
            /// 获取员工列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetEtypeList(string DBName);
            /// <summary>
            /// 获取制单人列表
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBillCreatorList(string DBName);
            /// <summary>
            /// 查询往来单位
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeListPar(string DBName);
            /// <summary>
            /// 库存现况
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZenmefenPtypeStockStandard(Model.Web_Query.GetZenmefenPtypeStockStandardModel data, ref int Total, string DBName);
            /// <summary>
            /// 库存现况 - 仓库查询列表
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZenmefenStockSelectList(Model.Web_Query.GetZenmefenStockSelectListModel data, ref int Total, string DBName);
            /// <summary>
            /// 保存库存信息状态
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SaveStockSituationData(string PtypeID, string DBName);
            /// <summary>
            /// 保存库存信息状态
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SaveStockSituationDataPtype(Model.Web_Query.SaveStockSituationDataPtypeModel data, string DBName);
            /// <summary>
            /// 保存商品图片
            /// </summary>
            /// <param name="FileList"></param>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool SaveZenmefenPtypeImage(List<Model.Web_Query.FileData> FileList, string PtypeID, string DBName);
            /// <summary>
            /// 获取商品的单位信息
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetZenmefenPtypeUnit(string PtypeID, string DBName);
            /// <summary>
            /// 根据SysID和BtypeName判断是否存在相同的往来单位
            /// </summary>
            /// <param name="SysID"></param>
            /// <param name="BtypeName"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int JudgeHaveSameBtypeName(string SysID, string BtypeName, string DBName);
            /// <summary>
            /// 删除商品的全部标签
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract bool DeletePtypeAllTag(string PtypeID, string DBName);
            #region 客户批量更新
            /// <summary>
            /// 客户批量更新-客户列表
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCustomerLineBtypeData(Model.Web_Query.CustomerLineBtype data, ref int Total, ref int ErrorCode, ref string Error, string DBName);
            #endregion
            #region 简单拜访管理
            /// <summary>
            /// 简单拜访管理-客户列表查询
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetBtypeDataForCallPlanning(Model.Web_Query.GetBtypeDataForCallPlanningModel data, ref int Total, string DBName);
            /// <summary>
            /// 简单拜访管理-查询
            /// </summary>
            /// <param name="data"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCallPlanningByBillID(Model.Web_Query.GetCallPlanningByBillIDModel data, ref int Total, string DBName);
            /// <summary>
            /// This returns an int for a customer code and name pair.
            /// </summary>
            public abstract int GetNumByUserCode(string BtypeCode, string BtypeName, string DBName);
            /// <summary>
            /// 简单拜访管理-体系数据Excel导入
            /// </summary>
            /// <param name="data"></param>
            /// <param name="LoginID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract void CallPlanningExcelData(List<Model.Web_Query.CallPlanningExcelDataModel> data, string LoginID, string DBName);
            /// <summary>
            /// This returns staff information for one CarBillID.
            /// </summary>
            public abstract DataTable GetEtypeInfo(string CarBillID, string DBName);
            /// <summary>
            /// 查询Excel导入到单据中的数据
            /// </summary>
            /// <param name="CarBillID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetEtypeInfoFromCreateCarLoadBillIndex(string CarBillID, string DBName);
            #endregion
            /// <summary>
            /// 仓库查询
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStypeList(string DBName);
            /// <summary>
            /// 查询指定仓库下的供应商
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStockListByStype(string StypeID, string DBName);
            /// <summary>
            /// 客户填报返回指定单据类型的可抓取字段
            /// </summary>
            /// <param name="BillType"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName);
            /// <summary>
            /// 库存现况 - 获取商品单位信息
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypeUnitList(string PtypeID, string DBName);
            /// <summary>
            /// 获取撤销供应商的SQL快捷键SQL语句
            /// </summary>
            /// <param name="where"></param>
            /// <returns></returns>
            public abstract string GetRemoveEtypeInfoForCancelCarLoad(string where);
            /// <summary>
            /// 获取派车情况
            /// </summary>
            /// <param name="DBName"></param>
            /// <param name="dispatchedNum"></param>
            /// <param name="undistributedNum"></param>
            /// <param name="vehicleNum"></param>
            /// <param name="shippedNum"></param>
            /// <param name="unDistributionNum"></param>
            /// <returns></returns>
            public abstract string GetDispatchSituation(string DBName, ref int dispatchedNum, ref int undistributedNum, ref int vehicleNum, ref int shippedNum, ref int unDistributionNum);
            /// <summary>
            /// 新增用户账户信息
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetAtypeListForNewUser(string DBName);
            /// <summary>
            /// 查询商品图片
            /// </summary>
            /// <param name="PtypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string GetZenmefenPtypeImage(string PtypeID, string DBName);
            /// <summary>
            /// 获取指定价格组下商品价格
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypePriceByPriceType(Model.Web_Query.GetPtypePriceByPriceTypeModel data, string DBName);
            /// <summary>
            /// 获取仓库列表 - 加入独立价格权限的仓库
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetStypeListIndependentPrice(string DBName);
            /// <summary>
            /// 周期促销导出图片
            /// </summary>
            /// <param name="cusData"></param>
            /// <param name="where"></param>
            /// <param name="DBName"></param>
            /// <param name="EditionName"></param>
            /// <returns></returns>
            public abstract DataTable DownloadImagesZip(string cusData, string where, string DBName, string EditionName);
            /// <summary>
            /// 派车完成率报表
            /// </summary>
            /// <param name="data"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPerformanceReportData(Model.Web_Query.GetPerformanceReportDataModel data, ref int total, string DBName);
            /// <summary>
            /// 查询派车完成率详情
            /// </summary>
            /// <param name="data"></param>
            /// <param name="dBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetPerformanceReportDetailData(Model.Web_Query.GetPerformanceReportDataModel data, ref int total, string dBName);
            /// <summary>
            /// 物流数据运营 - 派车完成率总表
            /// </summary>
            /// <param name="data"></param>
            /// <param name="total"></param>
            /// <param name="dBName"></param>
            /// <param name="dataTable"></param>
            /// <returns></returns>
            public abstract DataTable GetRalmevelDataBoardByDispatchPerformance(Model.Web_Query.GetRalmevelDataBoardByDispatchPerformanceModel data, ref int total, string dBName, ref DataTable dataTable);

            /// <summary>
            /// 体积重量EXCEL导入
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract string VolumeWeightTemplateImportExcel(List<Model.Web_Query.VolumeWeightImportModel> data, string DBName);
            /// <summary>
            /// 修改商品的体积重量
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            public abstract void InsertPTypeUnitVolumeWeightByField(Model.Web_Query.UpdateVolumeWeightModel data, string DBName);
            #region 用户配送明细统计
            /// <summary>
            /// 获取用户配送单数据
            /// </summary>
            /// <param name="model"></param>
            /// <param name="dBName"></param>
            /// <returns></returns>
            public abstract DataTable GetUserDispatchAccountDetailReportdata(Model.Web_Query.GetUserDispatchAccountReportModel model, string dBName, ref int totalCount, ref DataTable atypeData, ref DataTable dtSum);

            /// <summary>
            /// 获取指定单据下的收款数据
            /// </summary>
            /// <returns></returns>
            public abstract DataTable GetCollectionAtypeData(Model.Web_Query.GetUserDispatchAccountReportModel model, string DBName);
            #endregion
            #region 客户填报账号权限功能
            /// <summary>
            /// 客户填报的权限复制功能 - 获取权限限制列表
            /// </summary>
            /// <param name="ZenmefenUserID"></param>
            /// <param name="Search"></param>
            /// <param name="Page"></param>
            /// <param name="PageSize"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCopyZenmefenLimitData(string ZenmefenUserID, string Search, int Page, int PageSize, ref int Total, string DBName);
            /// <summary>
            /// 复制当前用户权限
            /// </summary>
            /// <param name="ZenmefenUserID"></param>
            /// <param name="Search"></param>
            /// <param name="CopyPtype"></param>
            /// <param name="CopyAction"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract int CopyAllZenmefenUserLimit(string ZenmefenUserID, string Search, string CopyPtype, string CopyAction, ref string ErrorMessage, string DBName);
            #endregion
            /// <summary>
            /// 获取单据详情信息
            /// </summary>
            /// <param name="Vchcode"></param>
            /// <param name="BillTypeID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDispatchBillDetailData(string Vchcode, string BillType, string BillTypeID, ref DataTable dtSum, string DBName);
            /// <summary>
            /// 获取收款详情
            /// </summary>
            /// <param name="BillCode"></param>
            /// <param name="SysID"></param>
            /// <param name="Page"></param>
            /// <param name="PageSize"></param>
            /// <param name="Total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDataBoardByGatheringConfirmData(string BillCode, string SysID, int Page, int PageSize, ref int Total, string DBName);
            /// <summary>
            /// 获取客户签到记录
            /// </summary>
            /// <param name="data"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetRalmevelCusPhoneSign(Model.Web_Query.GetRalmevelCusPhoneSignModel data, ref int total, string DBName);
            /// <summary>
            /// This is paged sign-in data, with the total returned through ref.
            /// </summary>
            public abstract DataTable GetCusSignData(Model.Web_Query.GetCusSignDataModel data, ref int total, string DBName);
            /// <summary>
            /// This is paged sign-in image data, with the total returned through ref.
            /// </summary>
            public abstract DataTable GetCusSignImageData(Model.Web_Query.GetCusSignImageDataModel data, ref int total, string DBName);
            /// <summary>
            /// 刷新体积重量数据
            /// </summary>
            /// <param name="CarLoadBillID"></param>
            /// <param name="DBName"></param>
            public abstract void RefreshVolumeWeight(string CarLoadBillID, string DBName);
           /// <summary>
            /// 陈展明细
            /// </summary>
            /// <param name="data"></param>
            /// <param name="total"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCommodityDisplayPlanData(Model.Web_Query.GetCommodityDisplayPlanDataModel data, ref int total, string DBName);
            /// <summary>
            /// 获取资金账户现金类型群
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetMoneyBillAtypeList(string DBName);
            /// <summary>
            /// 获取可执行陈列方案的账户数据
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetCashAtypeList(string DBName);
            /// <summary>
            /// 获取可执行陈列方案的商品数据
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDisplayPlanPtypeData(Model.Web_Query.GetDisplayPlanPtypeDataModel data, string DBName);
            /// <summary>
            /// 获取联营方案指定账户商品
            /// </summary> 
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDisplayPlanAtypePtypeData(Model.Web_Query.GetDisplayPlanAtypePtypeDataModel data, string DBName);
            /// <summary>
            /// 陈列方案-客户查询
            /// </summary>
            /// <param name="DisplayBillID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetDisplayPlanOfBTypeData(string DisplayBillID, string DBName);
            /// <summary>
            /// 陈列协议单 - 获取陈列协议单数据
            /// </summary>
            /// <param name="model"></param>
            /// <param name="total"></param>
            /// <param name="dBName"></param>
            /// <returns></returns>
            public abstract Dictionary<string, object> GetCommodityDisplayAgreementList(Model.Web_Query.GetCommodityDisplayAgreementListModel model, ref int total, string dBName);
            /// <summary>
            /// 导出图片
            /// </summary>
            /// <param name="agreementBillID"></param>
            /// <param name="dBName"></param>
            /// <returns></returns>
            public abstract DataTable ExportImages(string agreementBillID, string dBName);
            /// <summary>
            /// 获取指定陈展协议单详情
            /// </summary>
            /// <param name="AgreementBillID"></param>
            /// <param name="DisplayBillID"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract Dictionary<string, object> GetCommodityDisplayAgreementData(string AgreementBillID, string DisplayBillID, string DBName);

            /// <summary>
            /// 获取核算方案商组数据
            /// </summary>
            /// <param name="DbName"></param>
            /// <param name="PTypeID"></param>
            /// <returns></returns>
            public abstract List<BaseWEBEditionName.PTypePlanData> GetPercentagePTypePlanClassList(string DbName, string EditionName, string PercentageBillID, bool IsParent, string PTypeID = "");
            /// <summary>
            /// 获取核算方案商品列表
            /// </summary>
            /// <param name="DbName"></param>
            /// <param name="PTypeID"></param>
            /// <returns></returns>
            public abstract List<BaseWEBEditionName.PTypePlanData> GetPercentagePTypePlanList(string DbName, string EditionName, string PercentageBillID, string PTypeID, string PTypeName = "", int? UsePlan = null, bool? Participate = null);
            /// <summary>
            /// 物流云获取物流运营消息数据
            /// </summary>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetGeneralWeChatMessage(string DBName, string LoginID);
            #region 配送退货报表
            /// <summary>
            /// 配送退货报表 - 商品详情
            /// </summary>
            /// <param name="ptypeID"></param>
            /// <param name="page"></param>
            /// <param name="pageSize"></param>
            /// <param name="dBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetDispatchGiveBackGoodsReportPtypeDetail(string ptypeID, int page, int pageSize, string dBName, ref int total, string BillID, ref DataTable Sum);

            /// <summary>
            /// 配送退货报表 - 派车单明细
            /// </summary>
            /// <param name="data"></param>
            /// <param name="dBName"></param>
            /// <param name="total"></param>
            /// <returns></returns>
            public abstract DataTable GetDispatchGiveBackGoodsReportBillDetail(Model.Web_Query.GetDispatchGiveBackGoodsReportBillDetailModel data, string dBName, ref int total, ref DataTable sum);
            #endregion
            /// <summary>
            /// This returns the type id for billType as a string.
            /// </summary>
            public abstract string GetBillTypeID(string billType, string DBName);
            /// <summary>
            /// 将指定往来单位按照客户填报顺序排序
            /// </summary>
            /// <param name="BTypeIDs"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable SortBtypeList(string BTypeIDs, string DBName);
        }
}
