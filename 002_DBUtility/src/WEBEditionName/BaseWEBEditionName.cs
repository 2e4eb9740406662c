using System.Collections.Generic;
using System.Data;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
	    {
            #region 前端数据展示方案
            #region 周期促销相关 
            #endregion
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

            #endregion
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
            /// This int-returning overload matches on four identity strings, compared with the
            /// single-code string form above.
            /// </summary>
            public abstract int GetTypeIDByUserCode(string busercode, string logincode, string bfullname, string fullname, string DBName);
            /// <summary>
            /// This returns an int for one customer user code.
            /// </summary>
            public abstract int GetNumByBUserCode(string busercode, string DBName);

            #region 查询出商品详细信息，展示在小图片轮播图
            #endregion

            #region
            #endregion

            #region
            #endregion

            #region
            #endregion

            #region 客户
            #endregion

            #region
            #endregion

            #region
            #endregion

            #region
            #endregion

            #region
            #endregion


            #region
            #endregion


            #region
            #endregion

            #region
            #endregion

            #region 班组考勤
            #endregion

            #region 
            #endregion

            #region
            #endregion 


            #region
            #endregion

            #region 订单支持修改供应商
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
            #endregion

            #region 商品类表添加常用方法  生成视图： dbo.ViewPtypeInfo
            #endregion


            #region 往来单位类表添加常用方法 生成视图： dbo.ViewBtypeInfo
            #endregion


            #region 员工类表添加常用方法 生成视图： dbo.ViewEmployeeInfo
            #endregion
            #region 发起人类表添加常用方法 生成视图：dbo.viewoOiginatorSInfo
            #endregion

            #region 往来单位类表添加常用方法 生成视图： dbo.ViewBtypeInfo
            #endregion

            #region  点击客户、员工打卡分析
            #endregion

            #region 打卡管理
            #endregion

            #region 单据查询

            #endregion

            #region   库存警报查询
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
            #endregion
            #region 登录查询
            #endregion

            #region 客户报表单
            #endregion

            #region 日常报表 - 销售价格表
            #endregion
           
            #region 今日推荐促销商品
            #endregion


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

            #region 装载单打印
            #endregion
            #region 类型分析表
            #endregion

            #region 云平台
            
            #endregion

            #region 派车单查询


            #endregion
            #region 客户填报
            #region 商品管理
            #endregion
            #region 客户账号管理
            #endregion

            #endregion
            #region 物流订单下单单位管理

            #endregion

            #region 客户填报 - 权限方案设置
            #endregion

            #region 销售图表返回不同类型单据的抓取字段

            #endregion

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
            /// 获取指定价格组下商品价格
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable GetPtypePriceByPriceType(Model.Web_Query.GetPtypePriceByPriceTypeModel data, string DBName);

            /// <summary>
            /// 修改商品的体积重量
            /// </summary>
            /// <param name="data"></param>
            /// <param name="DBName"></param>
            public abstract void InsertPTypeUnitVolumeWeightByField(Model.Web_Query.UpdateVolumeWeightModel data, string DBName);
            #region 用户配送明细统计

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
            /// 获取核算方案商品列表
            /// </summary>
            /// <param name="DbName"></param>
            /// <param name="PTypeID"></param>
            /// <returns></returns>
            public abstract List<BaseWEBEditionName.PTypePlanData> GetPercentagePTypePlanList(string DbName, string EditionName, string PercentageBillID, string PTypeID, string PTypeName = "", int? UsePlan = null, bool? Participate = null);
            #region 配送退货报表

            #endregion
            /// <summary>
            /// 将指定往来单位按照客户填报顺序排序
            /// </summary>
            /// <param name="BTypeIDs"></param>
            /// <param name="DBName"></param>
            /// <returns></returns>
            public abstract DataTable SortBtypeList(string BTypeIDs, string DBName);
        }
}
