/*
 * Holds two database helpers of the partial DispatchBillPubClass, followed by nested
 * string-property models and the Steps enum. UpdatePtypeUnitName picks SQL CASE fragments for unit
 * names by edition and first runs one fixed parameterized statement. It then splices those
 * fragments and quote-escaped bill IDs between SQL texts from StringResources and executes the
 * result. DeleteImages reads one stored path for a bill's rows, maps it to a file path and deletes
 * that file if it exists. Each database call opens its own DbContext from ConnectionStringProvider
 * and disposes it in finally, so no connection is shared between calls.
 */
using System;
using System.Data;
using Singletons;
using System.IO;

namespace DBUtility
{
    /// <summary>
    /// DispatchBill帮助类
    /// </summary>
    public partial class DispatchBillPubClass
    {
        #region << 9.11 领料销售 - 同步产品单位信息到商品计量表 >>

        /// <summary>
        /// 更新商品计量（换算比）
        /// </summary>
        /// <param name="DBName">账套名</param>
        /// <param name="EditionName">板别名称</param>
        /// <param name="DisplayBillID">展示单号</param>
        /// <param name="AgreementBillID">处理单号</param>
        /// <returns></returns>
        public bool UpdatePtypeUnitName(string DBName, string EditionName, string DisplayBillID, string AgreementBillID, string Type)
        {
            bool result = false;
            string sqlcmd = string.Empty;
            string unitCode = string.Empty;
            string unitname1 = string.Empty;
            // The CASE fragments read columns through the aliases d and p, so every SQL text they
            // are spliced into must bind those aliases. A null EditionName also lands in default,
            // because a C# switch on a null string matches no case.
            switch (EditionName)
            {
                case MainBillType.HZHiIndRec: //生产单
                    // isnull turns a NULL d.UnitNameB into '', so NULL and empty both take the
                    // CountUnitID name. For example, UnitNameB 'box' gives
                    // f_getUnitName(p.StockType), and UnitNameB NULL gives
                    // f_getUnitName(p.CountUnitID).
                    unitCode = "case when isnull(d.UnitNameB,'') = '' THEN dbo.f_getUnitName(p.CountUnitID) ELSE dbo.f_getUnitName(p.StockType) END ";//换算商品时优先使用上传的换算方式
                    // unitname1 is the same text in all three branches: an empty or NULL
                    // d.unitnamebb falls back to the CountUnitID name, and otherwise d.unitnamebb
                    // itself is passed to f_getunitname.
                    unitname1 = "case when isnull(d.unitnamebb,'')='' then dbo.f_getUnitName(p.countunitid) else dbo.f_getunitname(d.unitnamebb) end ";
                    break;
                case MainBillType.HZHiIndSale: //领料单
                    // Unlike the other branches, a non-empty UnitNameB uses p.StockTypeName and
                    // then checks it. If StockTypeName is '' or NULL, the comparison != '' is not
                    // true, so the name again comes from CountUnitID.
                    unitCode = "CASE WHEN isnull(d.UnitNameB,'') = '' THEN dbo.f_getUnitName(p.CountUnitID) ELSE (CASE WHEN p.StockTypeName!='' THEN dbo.f_getUnitName(p.StockTypeName) ELSE dbo.f_getUnitName(p.CountUnitID) END) END ";//根据沟通结果(采购管理中不保存计量单位，只保存换算比的，且销售统一取的采购换算比),所以换算比优先取采购中的
                    unitname1 = "case when isnull(d.unitnamebb,'')='' then dbo.f_getUnitName(p.countunitid) else dbo.f_getunitname(d.unitnamebb) end ";
                    break;
                default:
                    // Same text as the HZHiIndRec branch, so editions other than the two listed
                    // behave like the production bill.
                    unitCode = "case when isnull(d.UnitNameB,'') = '' THEN dbo.f_getUnitName(p.CountUnitID) ELSE dbo.f_getUnitName(p.StockType) END ";
                    unitname1 = "case when isnull(d.unitnamebb,'')='' then dbo.f_getUnitName(p.countunitid) else dbo.f_getunitname(d.unitnamebb) end ";
                    break;
            }

            // This statement runs on its own context before DisplayBillID is checked, so it
            // executes even when no SQL is built afterwards. finally disposes the context even if
            // Execute throws, and an exception then leaves the method before the bill SQL runs.
            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                DapperExtensions.Execute(dbContext, StringResources.GetString(168468),
                  new ParameterValue<int>(IntConstants.GetInt(19276)),
                  null, null);
            }
            finally
            {
                if (dbContext != null) dbContext.Dispose();
            }

            // A null, empty or whitespace DisplayBillID skips every bill-specific statement, and
            // the method returns after the fixed statement alone.
            if (!string.IsNullOrWhiteSpace(DisplayBillID))
            {
                // The IDs are spliced into SQL text rather than passed as parameters, so each
                // single quote is doubled to stay inside a SQL string literal: O'K becomes O''K.
                DisplayBillID = DisplayBillID.Replace("'", "''");
                // The null check avoids a NullReferenceException from Replace. A null
                // AgreementBillID stays null, and string.Concat later inserts it as empty text.
                AgreementBillID = AgreementBillID == null ? null : AgreementBillID.Replace("'", "''");
                // Resource texts alternate with spliced values. The unitCode and unitname1 pair,
                // followed by DisplayBillID, appears twice in the same order, so both blocks use
                // the same unit expressions and bill.
                string[] tempSqlArray = new string[] {
                    StringResources.GetString(168515), unitCode,
                    StringResources.GetString(169089), unitname1,
                    StringResources.GetString(169100), DisplayBillID,
                    StringResources.GetString(169264), unitCode,
                    StringResources.GetString(169089), unitname1,
                    StringResources.GetString(169100), DisplayBillID,
                    StringResources.GetString(50560)
                };
                // string.Format is called with no arguments, so the concatenated text acts as a
                // format string. Any single { or } in the resources or IDs makes it throw
                // FormatException, and a doubled {{ or }} is reduced to one brace.
                sqlcmd = string.Format(string.Concat(tempSqlArray));

                // The extra block is appended only when Type matches this resource text exactly,
                // using ordinal, case-sensitive string equality.
                if (Type == StringResources.GetString(169912))
                {
                    // This block uses AgreementBillID three times and DisplayBillID once, and
                    // repeats the unit expression pair three times, so a null agreement ID leaves
                    // empty text in each of those places.
                    string[] typeSqlArray = new string[] {
                        StringResources.GetString(169935), AgreementBillID,
                        StringResources.GetString(170767), unitCode,
                        StringResources.GetString(170872), unitname1,
                        StringResources.GetString(170915), AgreementBillID,
                        StringResources.GetString(170767), unitCode,
                        StringResources.GetString(170872), unitname1,
                        StringResources.GetString(171953), unitCode,
                        StringResources.GetString(169089), unitname1,
                        StringResources.GetString(172711), DisplayBillID,
                        StringResources.GetString(172879), AgreementBillID,
                        StringResources.GetString(50560)
                    };
                    // The appended text goes through the same no-argument string.Format as the
                    // first block, with the same brace rule.
                    sqlcmd = sqlcmd + string.Format(string.Concat(typeSqlArray));
                }

                DbContext dbContext1 = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
                try
                {
                    // Both blocks travel as one command text in a single Execute call on a fresh
                    // context, disposed in finally.
                    DapperExtensions.Execute(dbContext1, sqlcmd, null, null, null, null);
                }
                finally
                {
                    if (dbContext1 != null) dbContext1.Dispose();
                }
            }
            return result;
        }

        #endregion


        #region << 9.20 委外加工首行模式适配 - 因为目前首行模式存放的是临时图片路径而不是图片类型，在单据取消、被暂存直接职位图片id为0 >>

        /// <summary>
        /// 删除单据行对应的临时图片文件
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <param name="BillID"></param>
        /// <param name="BTypeRecIDs"></param>
        /// <returns></returns>
        public bool DeleteImages(string DBName, string EditionName, string BillID, string BTypeRecIDs)
        {
            bool result = false;
            string ret = "";
            string sqlcmd = string.Empty;

            DataTable dtImg_ = new DataTable();

            // A null, empty or whitespace BillID skips the lookup and the deletion entirely.
            if (!string.IsNullOrWhiteSpace(BillID))
            {
                BillID = BillID.Replace("'", "''");
                // BTypeRecIDs may be null, which splices as empty text. Otherwise its quotes are
                // doubled like BillID, and it fills two places in the query.
                BTypeRecIDs = BTypeRecIDs == null ? null : BTypeRecIDs.Replace("'", "''");
                string[] tempSqlArray = new string[] {
                    StringResources.GetString(172968), BillID,
                    StringResources.GetString(173568), BTypeRecIDs,
                    StringResources.GetString(173603), BTypeRecIDs,
                    StringResources.GetString(174143)
                };
                // The same brace rule applies here: the concatenated query is run through
                // string.Format with no arguments.
                sqlcmd = string.Format(string.Concat(tempSqlArray));
                DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
                try
                {
                    // ExecuteSingle<string> returns one string from the query as text, and it is
                    // used below as a file path. The context is disposed in finally before any
                    // file work starts.
                    ret = DapperExtensions.ExecuteSingle<string>(dbContext, "", sqlcmd, null, null, null, System.Data.CommandType.Text);
                }
                finally
                {
                    if (dbContext != null) dbContext.Dispose();
                }
                // A null or whitespace result means no path is stored, and nothing is deleted.
                if (!string.IsNullOrWhiteSpace(ret))
                {
                    // The stored value gets a fixed prefix, and one resource substring inside it
                    // is swapped for another, turning the database value into a file-system path.
                    ret = StringResources.GetString(174527) + ret.Replace(StringResources.GetString(174532), StringResources.GetString(174535));
                    // Path.GetFullPath resolves a path that is still relative against the
                    // process's current directory, so the deleted file depends on where the
                    // process runs.
                    string imgPath = Path.GetFullPath(ret);
                    if (!string.IsNullOrWhiteSpace(imgPath))
                    {
                        try
                        {
                            // The existence check makes a missing file a silent no-op rather than
                            // an error path.
                            if (File.Exists(imgPath))
                            {
                                File.Delete(imgPath);
                            }
                        }
                        catch (Exception)
                        {
                            // throw; rethrows with the original stack trace, so any IO or
                            // permission error from Delete reaches the caller unchanged.
                            throw;
                        }
                    }
                }
            }
            return result;
        }
        #endregion


        #region << 9.23 BillBackByStep - 委外审核 >>Belrator_DispatchBillCourse

        /// <summary>
        /// 委外单相关步骤(如审核、取消审核...)
        /// </summary>
        public partial class Belrator_DispatchBillCourse
        {
            /// <summary>
            /// Dates and codes here are plain strings, and nothing in the class parses or validates
            /// them. The class only groups bill identity, a Steps value and user data for callers.
            /// </summary>
            public string BillNo { get; set; }
            public string BillStatus { get; set; }
            public string FinishDate { get; set; }
            public string PulpingLineNo { get; set; }
            public string PulpingLineName { get; set; }
            public string SubmitDate { get; set; }
            public string PlantCode { get; set; }
            /// <summary> 数据库名 </summary>
            public string DbName { get; set; }
            /// <summary> 单据类型 </summary>
            public string BillType { get; set; }
            /// <summary> 单据ID </summary>
            public string BillID { get; set; }
            /// <summary> 单据代码 </summary>
            public string BillCode { get; set; }
            /// <summary> 执行的步骤 </summary>
            public Steps StepEnum { get; set; }
            /// <summary> 用户角色 </summary>
            public string UserRole { get; set; }
            /// <summary> 用户ID </summary>
            public string UserID { get; set; }
            /// <summary> 推送类容 </summary>
            public string Content { get; set; }
            /// <summary> 推送备注 </summary>
            public string Comment { get; set; }
        }

        /// <summary>
        /// 单据步骤(如审核、取消审核)
        /// </summary>
        public enum Steps
        {
            /// <summary>
            /// 委外单-审核 DispatchByAssign
            /// </summary>
            DispatchByAssign = 0,

            /// <summary>
            /// 委外单-取消 DispatchCancel
            /// </summary>
            DispatchCancel = 1,

            /// <summary>
            /// 委外单-终止 DispatchByStop
            /// </summary>
            DispatchByStop = 2,

            /// <summary>
            /// 委外单-恢复 DispatchByRecover
            /// </summary>
            DispatchByRecover = 3,

            /// <summary>
            /// 委外单-完成 DispatchByComplete
            /// </summary>
            DispatchByComplete = 4,

            /// <summary>
            /// 委外单-非必检 DispatchByNotRequired
            /// </summary>
            DispatchByNotRequired = 5,

            /// <summary>
            /// 委外装车单-装车 CarLoadByJoin
            /// </summary>
            CarLoadByJoin = 6,

            /// <summary>
            /// 委外装车单-取消装车 CarLoadByRemove
            /// </summary>
            CarLoadByRemove = 7,

            /// <summary>
            /// 委外装车删除 CarLoadByDeleted
            /// </summary>
            CarLoadByDeleted = 8,

            /// <summary>
            /// 委外装车单-移动 CarLoadToMove
            /// </summary>
            CarLoadToMove = 9,

            /// <summary>
            /// 委外装车单-送货确认 StockDelivery
            /// </summary>
            StockDelivery = 10,

            /// <summary>
            /// 委外装车单-送货取消 StockDeliveryByCancel
            /// </summary>
            StockDeliveryByCancel = 11,

            /// <summary>
            /// 委外单-配车 DispatchByCarLoad
            /// </summary>
            DispatchByCarLoad = 12,

            /// <summary>
            /// 委外单-删除配车 DispatchByCarUnLoad
            /// </summary>
            DispatchByCarUnLoad = 13,

            /// <summary>
            /// 我方验货退回（审核） BsBillBack
            /// </summary>
            BsBillBack = 14,

            /// <summary>
            /// APP退回（审核） AppBillBack
            /// </summary>
            AppBillBack = 15,

            /// <summary>
            /// AppBillGathering
            /// </summary>
            AppBillGathering = 16,

            /// <summary>
            /// BsGathering
            /// </summary>
            BsGathering = 17,

            /// <summary>
            /// Every member has an explicit number, so reordering members keeps each value
            /// unchanged. C# accepts duplicate enum values without error, so a new member needs a
            /// number not already used, such as 31.
            /// </summary>
            Modify = 18,
            // The steps the phone edition classes record (create, arrive, to load, processing time).
            创建 = 19,
            /// <summary>
            /// These identifiers are used as they stand, and only the numbers fix each member's
            /// value.
            /// </summary>
            到达 = 20,
            待装卸 = 21,
            ProcTime = 22,
            /// <summary>
            /// Casing varies among these member names, and C# treats them as distinct identifiers,
            /// so references must match each name exactly.
            /// </summary>
            startdispatch = 23,
            SameMove = 24,
            PlanAmount = 25,
            撤单 = 26,
            追溯送货单空车出门 = 27,
            销售单自动生成调度单发货 = 28,
            /// <summary>
            /// This member reuses the name of the nested class above, with a suffix, but it is only
            /// an enum value and has no link to that type.
            /// </summary>
            Belrator_DispatchBillCourse_Second = 29,
            prepare = 30,
        }
        #endregion

        #region << 10.11 委外单审核，配车窗口调用 >>

        /// <summary>
        /// 提交委外单
        /// </summary>
        public partial class SubmitBillDispatchDataModel
        {
            /// <summary>
            /// All fields, including DispatchTime, are strings, so any conversion to dates or
            /// numbers is left to whoever reads the model.
            /// </summary>
            public string UploadType { get; set; }
            public string PublicSite { get; set; }
            public string PlantCode { get; set; }
            public string Logins { get; set; }
            public string PulpingUserID { get; set; }
            public string BillNo { get; set; }
            public string SubCardNo { get; set; }
            /// <summary>
            /// 账套名
            /// </summary>
            public string DbName { get; set; }
            /// <summary>
            /// 板别名称
            /// </summary>
            public string EditionName { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 当前操作用户
            /// </summary>
            public string LoginID { get; set; }
            /// <summary>
            /// 配车时间
            /// </summary>
            public string DispatchTime { get; set; }
            /// <summary>
            /// 单据状态（如计划龙，已提交。。。）
            /// </summary>
            public string BillStatus { get; set; }
        }

        #endregion

        #region << 10.11 委外单详情，配车窗口调用 >>

        /// <summary>
        /// 保存配置
        /// </summary>
        public class SaveBelrator_DispatchAssignmentModel
        {
            /// <summary>
            /// 账套名
            /// </summary>
            public string DbName { get; set; }

            /// <summary>
            /// 板别名称
            /// </summary>
            public string EditionName { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 当前操作用户
            /// </summary>
            public string LoginID { get; set; }
        }
        #endregion

        #region << 10.15 我方验货相关，配车窗口调用 >>

        /// <summary>
        /// 更新委外单的配车信息。
        /// </summary>
        public partial class UpdateBelratorZENMEFENBillIndexModel
        {
            /// <summary>
            /// 配车信息
            /// </summary>
            public string CarID { get; set; }
            /// <summary>
            /// 配车类型ID
            /// </summary>
            public string DispatchType { get; set; }
            /// <summary>
            /// 配车用户ID
            /// </summary>
            public string DispatchUserID { get; set; }
            /// <summary>
            /// 配车时间
            /// </summary>
            public string DispatchDate { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 账套名
            /// </summary>
            public string DbName { get; set; }
        }
        #endregion

        #region << 10.27 委外单颜色尺码， getDispatchBillBodyDetailForHZ >>

        /// <summary>
        /// 获取委外单表身
        /// </summary>
        public partial class Belrator_DispatchBillBodyDetail
        {
            /// <summary>
            /// Like the other nested models, this holds only string properties with no behavior,
            /// identifying a dispatch bill body by database, edition, bill type, bill ID and bill
            /// number ID.
            /// </summary>
            public string BillNo { get; set; }
            public string PlantCode { get; set; }
            public string PulpingLineNo { get; set; }
            /// <summary>
            /// 账套名
            /// </summary>
            public string DbName { get; set; }
            /// <summary>
            /// 板别名称
            /// </summary>
            public string EditionName { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 票号ID
            /// </summary>
            public string BillNumberID { get; set; }
        }
        #endregion
    }
}
