/*
 * Reads data for mobile clients through the DbHelper connection helpers. GetImageList picks one of
 * three image tables by the edition name and queries the image rows the user has rights to. For
 * each row it then fetches the binary content and stores it as a Base64 string in an added column.
 * GetCargoIDData compares the first free item ID above a configured threshold with a configured
 * value. GetDispatchGiveBackIndex builds optional month and barcode filters and returns a union of
 * dispatch and return records; each method opens its own connection.
 */
using System;
using System.Data;
using Dapper;
using System.Linq;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的基类
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// APP图片信息查询
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="EditionName">商业孔码</param>
        /// <param name="BillID">单据编号</param>
        /// <param name="BillTypeID">单据类型编号</param>
        /// <param name="OnlyID">单据编号</param>
        /// <returns></returns>
        public DataTable GetImageList(string DBName, string EditionName, string BillID, string BillTypeID, string GraspUserID, string OnlyID)
        {
            // Starts as an empty table so the caller gets an empty table, not null, when anything
            // in the try block throws.
            var dt = new DataTable();
            string sql = string.Empty;
            string TableName = string.Empty;
            try
            {

                // One parameter object serves all three branches; the shown SQL texts reference
                // only @OnlyID and @userId, so FID and ClassID are carried but unused by them.
                object Param = new { UserID = GraspUserID, FID = BillID, ClassID = BillTypeID, OnlyID = OnlyID };
                using (var conn = DbHelper.GetConn(dbn: DBName))
                {
                    #region  通用逻辑
                    // Only the first three characters of EditionName are tested; a null or shorter
                    // edition name throws here, and the catch then returns the empty table.
                    if (EditionName.Substring(0, 3).Contains(PelraVio.EditionName))
                    {
                        TableName = ProjecttConfig.GetTableName(Function.ImageListTable);
                        // Table names are spliced into the text while values stay parameterized;
                        // rows pass only when dbo.fn_CheckRight returns 1 for the user, newest
                        // createTime first.
                        sql = $"select {TableName}.* from {TableName} where {TableName}.FBillID=@OnlyID  and (select  dbo.fn_CheckRight({TableName}.FClassID,@userId, {TableName}.FID)=1)  order by {TableName}.createTime desc";
                        dt = conn.QueryWithRetry(sql, Param, null, null, CommandType.Text);
                        if (dt.Rows.Count > 0)
                        {
                            //图片数据是二进制数据存储在数据库中的
                            dt.Columns.Add(ProjecttConfig.GetTableName(Function.ImageListCol), typeof(string));
                            // Each image row costs one more query, so n rows mean n + 1 round
                            // trips on the same open connection.
                            for (int i = 0; i < dt.Rows.Count; i = i + 1)
                            {
                                string sql2 = $"select FContent from {ProjecttConfig.GetTableName(Function.ImageListContentTbale)} where FImageID=@Param";
                                DataTable dtContent = conn.QueryWithRetry(sql2, new { Param = dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListContentCol)].ToString() }, null, null, CommandType.Text);
                                // Expects the content query to return at least one row holding a
                                // byte array; an empty result throws, and the catch returns dt
                                // with only the earlier rows converted.
                                byte[] Content = (byte[])dtContent.Rows[0][ProjecttConfig.GetTableName(Function.ImageListCol)];

                                // Base64 grows the data by a third, for example 3 bytes become 4
                                // characters.
                                dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListCol)] = Convert.ToBase64String(Content);
                            }
                        }
                    }
                    else if (EditionName.Contains(ProjecttConfig.GetTableName(Function.ImageListPath)))
                    {
                        // This branch tests the whole edition name rather than its prefix, and it
                        // also exposes FFullNumber under the alias FNumber.
                        sql = $"select {ProjecttConfig.GetTableName(Function.ImageListPathTable)}.*,FFullNumber as FNumber from {ProjecttConfig.GetTableName(Function.ImageListPathTable)} where {ProjecttConfig.GetTableName(Function.ImageListPathID)}=@OnlyID  and (select  dbo.fn_CheckRight({ProjecttConfig.GetTableName(Function.ImageListPathTable)}.FClassID,@userId, {ProjecttConfig.GetTableName(Function.ImageListPathTable)}.FID)=1) order by {ProjecttConfig.GetTableName(Function.ImageListPathTable)}.createTime desc";
                        dt = conn.QueryWithRetry(sql, Param, null, null, CommandType.Text);

                        if (dt.Rows.Count > 0)
                        {
                            //图片数据是二进制数据存储在数据库中的
                            dt.Columns.Add(ProjecttConfig.GetTableName(Function.ImageListCol), typeof(string));
                            for (int i = 0; i < dt.Rows.Count; i = i + 1)
                            {
                                string sql2 = $"select FContent from {ProjecttConfig.GetTableName(Function.ImageListContentTbale)} where FImageID=@Param";
                                DataTable dtContent = conn.QueryWithRetry(sql2, new { Param = dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListContentCol)].ToString() }, null, null, CommandType.Text);
                                byte[] Content = (byte[])dtContent.Rows[0][ProjecttConfig.GetTableName(Function.ImageListCol)];

                                // Only this branch passes the bytes through ZipUtil.CompressImg
                                // before encoding.
                                Content = ZipUtil.CompressImg(Content);
                                dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListCol)] = Convert.ToBase64String(Content);
                            }
                        }
                    }
                    else
                    {
                        // Fallback for every edition not matched above, keyed on a different
                        // parent ID column.
                        sql = $"select {ProjecttConfig.GetTableName(Function.ImageListTableNew)}.* from {ProjecttConfig.GetTableName(Function.ImageListTableNew)} where {ProjecttConfig.GetTableName(Function.ImageListTableNewPID)}=@OnlyID  and (select  dbo.fn_CheckRight({ProjecttConfig.GetTableName(Function.ImageListTableNew)}.FClassID,@userId, {ProjecttConfig.GetTableName(Function.ImageListTableNew)}.FID)=1) order by {ProjecttConfig.GetTableName(Function.ImageListTableNew)}.createTime desc";
                        dt = conn.QueryWithRetry(sql, Param, null, null, CommandType.Text);

                        if (dt.Rows.Count > 0)
                        {
                            //图片数据是二进制数据存储在数据库中的
                            dt.Columns.Add(ProjecttConfig.GetTableName(Function.ImageListCol), typeof(string));
                            for (int i = 0; i < dt.Rows.Count; i = i + 1)
                            {
                                string sql2 = $"select FContent from {ProjecttConfig.GetTableName(Function.ImageListContentTbale)} where FImageID=@Param";
                                DataTable dtContent = conn.QueryWithRetry(sql2, new { Param = dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListContentCol)].ToString() }, null, null, CommandType.Text);
                                byte[] Content = (byte[])dtContent.Rows[0][ProjecttConfig.GetTableName(Function.ImageListCol)];

                                dt.Rows[i][ProjecttConfig.GetTableName(Function.ImageListCol)] = Convert.ToBase64String(Content);

                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
                // Errors are swallowed, so the caller cannot tell a failure from a bill with no
                // images.
                return dt;
            }
            return dt;
        }

        /// <summary>
        /// 判断 数据库是否存在条码打印的自动编码
        /// </summary>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public bool GetCargoIDData(string DBName)
        {
            // Stays false unless the query result equals Function.CargoIDNotUsed.
            bool b = false;
            string result = PelraVio.emptyString;
            using (var conn = DbHelper.GetConn(DBName))
            {
                // The threshold value is concatenated into the SQL text, and the query takes the
                // smallest FItemID above it.
                string sql = "select top 1 t.FItemID from "+ ProjecttConfig.GetTableName(SqlTable.t_ICItem) + " t where t.FItemID>"+ ProjecttConfig.GetTableName(Function.BarcodePrintFItemID);
                // Only items whose FNumber does not appear in the barcode print table's FNumberL
                // column are kept, in ascending order, so top 1 yields the lowest free ID.
                sql = sql = sql + " and  (not (FNumber in (select FNumberL from "+ ProjecttConfig.GetTableName(SqlTable.CHR_BarcodePrint) + "))) ORDER BY t.FItemID ASC";
                // The result is read as a string and compared with the configured constant by
                // string equality.
                result = conn.ExecuteSingle<string>("", sql, null, null, null, CommandType.Text);
                if (result == Function.CargoIDNotUsed)
                {
                    b = true;
                }

            }
            return b;
        }

        /// <summary>
        /// 获取派工归还记录信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDispatchGiveBackIndex(GetDispatchGiveBackIndexModel Model)
        {
            // Collects the filter text that is placed into both halves of the union through {0}.
            string SEType = "";
            // FDate is matched against the first seven characters of style 120, so it must look
            // like yyyy-MM to match a whole month.
            if (!string.IsNullOrEmpty(Model.FDate))
            {
                //查询当月
                SEType = SEType + "  AND  (convert(varchar(7),t.FDate,120) =@FDate) ";
            }

            // The barcode filter is added only when both the barcode and the IC number are
            // present.
            if (!string.IsNullOrEmpty(Model.FBarCodeNumber) && !string.IsNullOrEmpty(Model.ICNumber))
            {
                // The values are quoted into the SQL text, so single quotes are doubled; for
                // example A'1 becomes A''1. The parts are joined in the order shown, between the
                // configured fragments.
                string[] FiltrateMessage = { SEType, Function.SEItem, Model.FBarCodeNumber.Replace("'", "''"), Function.SEICNumber, Model.ICNumber.Replace("'", "''"), Ranges.RangeN1 };
                SEType = string.Concat(FiltrateMessage);
            }

            using (var conn = DbHelper.GetConn(Model.CompanyCode))
            {
                // The first half lists dispatches whose purchase state is not '已出库'. The second
                // lists returns in state '完整件' that have a matching dispatch by ICNumber and
                // FPurDeID, with '工具无条码' used for a null barcode.
                string sqllist = string.Format("select ICNumber,'派工',convert(varchar(10),FDate,120) as FDate,FBarCodeNumber from ProductionDispatch where (Select FUseState From ICPurchase where FID = FPurID) !='已出库'{0} union all select t.ICNumber,'归还',convert(varchar(10),t.FDate,120) as FDate,isnull(t.FBarCodeNumber,'工具无条码') as FBarCodeNumber from ProductionGiveBack as t where FState ='完整件' and ((select count(1) from ProductionDispatch where ICNumber = t.ICNumber and FPurDeID =t.FPurDeID)!= 0)  {0}", SEType);
                // All three values are passed as parameters, but the filter text references only
                // @FDate; the barcode values are already inlined.
                return conn.QueryWithRetry(sqllist, new { Model.FDate, Model.FBarCodeNumber, Model.ICNumber }, null, null, CommandType.Text);
            }
        }
    }
}
