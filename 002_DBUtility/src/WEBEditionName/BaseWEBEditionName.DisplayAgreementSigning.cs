/*
 * Records a dealer's signed product display agreement and returns one page of a returned-goods
 * report. SubmitSignAnCommodityDisplayAgreement first reads a count for the display bill and
 * resolves the dealer's base-data ID. It then checks the agreement period through
 * DisplayAgreementPeriod.IsFree and, when that check matches, inserts a head row, then month-stage
 * rows, then picture rows, all sharing one generated Id. GetDispatchGiveBackGoodsReport appends a
 * filter fragment for each filled-in model field, formats the filters and row bounds into one
 * query, and returns the first result table along with a total.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Singletons;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 经销商授权签署商品陈列协议
        /// </summary>
        public bool SubmitSignAnCommodityDisplayAgreement(string DBName, Model.Web_Query.SubmitSignAnCommodityDisplayAgreementMoel model, string editionName, string LoginId, ref string Message)
        {
            DispatchBillPubClass dbp = new DispatchBillPubClass();
            GraspBaseData GBD = new GraspBaseData();
            string sql = string.Empty;
            // The scalar query below overwrites num, and num then bounds the inner month-stage
            // loop, so each month stage is inserted num times.
            int num = IntConstants.GetInt(71628);
            // position is a running counter shared by every month-stage insert in this call.
            int position = IntConstants.GetInt(71632);
            // This one Id links the head row, every month-stage row and every picture row written
            // by this call.
            string Id = Guid.NewGuid().ToString();
            // Both strings combine fixed resources with DBName and are passed to
            // UploadedPicture.Save for each attachment.
            string ApproveMaterials = string.Concat(StringResources.GetString(2195959), DBName);
            string DisplayRemark = string.Concat(StringResources.GetString(2196020), DBName, StringResources.GetString(174532));
            int? commandTimeout = null;
            CommandType? commandType = null;
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                // The display bill ID is concatenated directly into the query text rather than
                // passed as a parameter.
                sql = string.Format(string.Concat(StringResources.GetString(2196081), model.DisplayBillID, StringResources.GetString(50560)), new object[IntConstants.GetInt(71636)]);
                commandTimeout = null;
                num = db.ExecuteSingle<int>(IntConstants.GetInt(71640), sql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(71644));
            }

            // The enum member is chosen by a value from IntConstants and tells GraspBaseDataID
            // which kind of base-data ID to look up for model.BTypeRecID.
            GraspBaseDataEnum gbde = (GraspBaseDataEnum)IntConstants.GetInt(71648);
            int AuditOfDeXianShangId = GBD.GraspBaseDataID(DBName, editionName, gbde, model.BTypeRecID);
            string AuditOfDeXianShangIdInfo = AuditOfDeXianShangId.ToString();
            // If the period check below does not match, this initial value is what the method
            // returns.
            bool result = IntConstants.GetInt(71652) != 0;
            //提交陈列签字信息
            if ((DisplayAgreementPeriod.IsFree(dbp, DBName, editionName, model.BeginDate, model.EndDate, AuditOfDeXianShangIdInfo, model.DisplayBillID, ref Message) ? 1 : 0) == IntConstants.GetInt(71656))
            {
                // The head row gets the period, the STypeRecID, the dealer ID as text and the
                // submitting LoginId.
                var parmData = DisplayAgreementParameters.Head(Id, model.DisplayBillID, model.BeginDate, model.EndDate, model.STypeRecID, AuditOfDeXianShangIdInfo, LoginId);
                sql = string.Format(StringResources.GetString(2196281), new object[IntConstants.GetInt(71660)]);
                using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
                {
                    commandTimeout = null;
                    commandType = null;
                    // result is overwritten by each insert, so the returned value reflects only
                    // the last statement run, whether that is the head, a month stage or a
                    // picture.
                    result = (DapperExtensions.Execute(db, sql, parmData, null, commandTimeout, commandType) > IntConstants.GetInt(71664) ? IntConstants.GetInt(71672) : IntConstants.GetInt(71668)) != 0;
                }
                if (model.MonthStageList.Count > IntConstants.GetInt(71676))
                {
                    for (int i = IntConstants.GetInt(71680); i < model.MonthStageList.Count; i += IntConstants.GetInt(71712))
                    {
                        for (int j = IntConstants.GetInt(71684); j < num; j += IntConstants.GetInt(71708))
                        {
                            // position is advanced before every insert, so successive month-stage
                            // rows receive successive values across all months and repetitions.
                            position += IntConstants.GetInt(71688);
                            // Each row carries the month number and that month's own begin and end
                            // dates from MonthStageList.
                            var parmDataResult = DisplayAgreementParameters.MonthStage(Id, model.DisplayBillID, model.MonthStageList[i].MonthNum, model.MonthStageList[i].BeginDate, model.MonthStageList[i].EndDate, position);
                            sql = string.Format(StringResources.GetString(2200867), new object[IntConstants.GetInt(71692)]);
                            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
                            {
                                commandTimeout = null;
                                commandType = null;
                                result = (DapperExtensions.Execute(db, sql, parmDataResult, null, commandTimeout, commandType) > IntConstants.GetInt(71696) ? IntConstants.GetInt(71704) : IntConstants.GetInt(71700)) != 0;
                            }
                        }
                    }
                }

                if (model.AccessoryList.Count > IntConstants.GetInt(71716))
                {
                    for (int i = IntConstants.GetInt(71720); i < model.AccessoryList.Count; i += IntConstants.GetInt(71752))
                    {
                        string nameNow = string.Empty;
                        // Names longer than the threshold are cut with Substring, and the same
                        // shortened name is used both for the saved file and for the stored row.
                        if (model.AccessoryList[i].FileName.Length > IntConstants.GetInt(71724))
                            nameNow = model.AccessoryList[i].FileName.ToString().Substring(IntConstants.GetInt(71728), IntConstants.GetInt(71732));
                        else
                            nameNow = model.AccessoryList[i].FileName.ToString();
                        // UploadedPicture.Save receives this instance, the two descriptive
                        // strings, the name and the Base64 image, and its return value becomes
                        // part of the picture row parameters.
                        var parmDataPic = DisplayAgreementParameters.Picture(Id, model.AccessoryList[i].RowNum, nameNow, UploadedPicture.Save(this, ApproveMaterials, DisplayRemark, nameNow, model.AccessoryList[i].ImageBase64));
                        sql = string.Format(StringResources.GetString(2205429), new object[IntConstants.GetInt(71736)]);
                        using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
                        {
                            commandTimeout = null;
                            commandType = null;
                            result = (DapperExtensions.Execute(db, sql, parmDataPic, null, commandTimeout, commandType) > IntConstants.GetInt(71740) ? IntConstants.GetInt(71748) : IntConstants.GetInt(71744)) != 0;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 授权经销商列表（现场退货）显示接口
        /// </summary>
        /// <param name="model">分页模型</param>
        public DataTable GetDispatchGiveBackGoodsReport(Model.Web_Query.GetDispatchGiveBackGoodsReportDataModel model, string DBName, ref int total)
        {
            // An empty table is returned when the query yields no result sets.
            DataTable firstTb = new DataTable();
            string sql = string.Empty;
            string orders = string.Empty;
            DataTable[] dt = new DataTable[IntConstants.GetInt(71756)];
            // When the begin date is empty, the outcome depends on a constant. Otherwise it
            // depends on whether the end date's emptiness matches a constant, so the date range is
            // added only in the case the constants select.
            if ((string.IsNullOrEmpty(model.GiveBackBeginDate) ? IntConstants.GetInt(71764) : ((string.IsNullOrEmpty(model.GiveBackEndDate) ? 1 : 0) == IntConstants.GetInt(71760) ? 1 : 0)) != 0)
            {
                string[] sqlS = new string[IntConstants.GetInt(71768)];
                sqlS[IntConstants.GetInt(71772)] = StringResources.GetString(2207121);
                sqlS[IntConstants.GetInt(71776)] = model.GiveBackBeginDate;
                sqlS[IntConstants.GetInt(71780)] = StringResources.GetString(212666);
                sqlS[IntConstants.GetInt(71784)] = model.GiveBackEndDate;
                sqlS[IntConstants.GetInt(71788)] = StringResources.GetString(51021);
                // Both dates are placed into the filter text verbatim, between fixed resource
                // fragments.
                orders = string.Format(string.Concat(sqlS), new object[IntConstants.GetInt(71792)]);
            }
            // Each optional filter below is appended to orders only when its field passes the same
            // emptiness test.
            if ((string.IsNullOrEmpty(model.DeliveryUserID) ? 1 : 0) == IntConstants.GetInt(71796))
            {
                orders = string.Concat(orders, string.Format(string.Concat(StringResources.GetString(2207178), model.DeliveryUserID, StringResources.GetString(51021)), new object[IntConstants.GetInt(71800)]));
            }
            if ((string.IsNullOrEmpty(model.GiveBackType) ? 1 : 0) == IntConstants.GetInt(71804))
            {
                orders = string.Concat(orders, string.Format(string.Concat(StringResources.GetString(2207227), model.GiveBackType, StringResources.GetString(51021)), new object[IntConstants.GetInt(71808)]));
            }
            if ((string.IsNullOrEmpty(model.BackPTypeMode) ? 1 : 0) == IntConstants.GetInt(71812))
            {
                // One substring of BackPTypeMode is replaced with another before the value is
                // wrapped in its filter fragment.
                orders = string.Concat(orders, string.Format(string.Concat(StringResources.GetString(2207278), model.BackPTypeMode.Replace(StringResources.GetString(102729), StringResources.GetString(102732)), StringResources.GetString(102739)), new object[IntConstants.GetInt(71816)]));
            }
            int? commandTimeout = null;
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                // The upper row bound is Page times PageSize, so Page 3 with PageSize 20 gives 60.
                // The lower bound is Page less a constant, times PageSize, plus another constant.
                sql = string.Format(string.Format(StringResources.GetString(2207339), orders, (model.Page - IntConstants.GetInt(71820)) * model.PageSize + IntConstants.GetInt(71824), model.Page * model.PageSize), new object[IntConstants.GetInt(71828)]);
                commandTimeout = null;
                // The query can return several result sets, and ResultTables.Query collects them
                // into an array of tables.
                dt = ResultTables.Query(db, sql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(71832));
            }
            if (dt.Count() > IntConstants.GetInt(71836))
            {
                // total is parsed from a fixed cell of the first table. A non-numeric value there
                // makes Convert.ToInt32 throw.
                total = Convert.ToInt32(dt[IntConstants.GetInt(71840)].Rows[IntConstants.GetInt(71844)][IntConstants.GetInt(71848)].ToString());
                firstTb = dt[IntConstants.GetInt(71852)];
            }

            return firstTb;
        }
    }
}
