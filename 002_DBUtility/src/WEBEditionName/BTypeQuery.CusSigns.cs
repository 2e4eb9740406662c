/*
 * Returns paged customer sign records and paged sign images, and refreshes the loading figures for
 * a car load bill, each on the database named by DBName. Each method opens its own DbContext and
 * disposes it in a using block. Both paged readers build one anonymous parameter object and an
 * optional WHERE suffix. The same suffix and parameters feed a count query, whose result goes into
 * the ref total, and then a ROW_NUMBER page query, so the count and the page always apply the same
 * filters.
 */
using System;
using System.Data;

using Model;
using static Model.Web_Query;


namespace DBUtility.WEBEditionName {
    partial class BTypeQuery : BaseWEBEditionName {

        #region 签名记录

        /// <summary>
        /// 获取签名记录列表
        /// </summary>
        /// <param name="data"></param>
        /// <param name="total"></param>
        /// <param name="DBName"></param>
        public override DataTable GetCusSignData(GetCusSignDataModel data, ref int total, string DBName) {
            DbContext dbcontext = new DbContext(DataBaseName.NameString(), DBName);
            using (dbcontext) {
                string sWhere = "";
                string status = "";
                // A null Status becomes an empty string, so the parameter always holds a string
                // even when the Status filter below is added only because Phone is "1".
                if (!string.IsNullOrEmpty(data.Status)) status = data.Status;
                object @params = new {
                    CusId = data.CusId,
                    Status = status,
                    phone = data.UserPhone,
                    UserType = data.UserType
                };
                // The base clause already contains CusId=@CusId, so when CusId is set this adds
                // the same condition a second time. When CusId is empty, the base clause still
                // compares against the empty or null value.
                if (!string.IsNullOrEmpty(data.CusId)) {
                    sWhere = sWhere + " and CusId=@CusId ";
                }

                // If Phone is "1" and Status is empty, the filter becomes Status = '', which
                // matches only rows with an empty status.
                if (data.Phone == "1" || !string.IsNullOrEmpty(data.Status)) {
                    sWhere = sWhere + " and Status =@Status";
                }
                // Both values must be present, and together they add " and (phone=@phone and
                // UserType=@UserType) ". If only one is set, neither is used.
                if (!string.IsNullOrEmpty(data.UserPhone) && !string.IsNullOrEmpty(data.UserType)) {
                    string[] sqlList2 = { "phone=", "@phone", " and UserType=", "@UserType" };
                    string sql2 = String.Concat(sqlList2);
                    sWhere = sWhere + " and (" + sql2 + ") ";
                }
                // The UserName search is handed to GetLikeSql along with the three columns name,
                // UserCode and UserPhone. Its returned fragment is appended as it stands.
                if (!string.IsNullOrEmpty(data.UserName)) {
                    sWhere = sWhere + GetLikeSql(true, "name,UserCode,UserPhone", data.UserName);
                }
                // {0} receives the accumulated suffix, so the total reflects every filter and not
                // just the page.
                string sqlTotal = String.Format("SELECT count(1) FROM T_CUS_SIGN where CusId=@CusId{0}", sWhere);
                total = dbcontext.ExecuteSingle<int>(0, sqlTotal, @params, null, null, CommandType.Text);
                // The page is 1-based. With RowIndex 2 and UserPageSize 10, rows 11 through 20
                // come back, numbered in AUTO_ID order.
                string sql = String.Format(
                    " SELECT * FROM ( SELECT ROW_NUMBER() OVER ( ORDER BY AUTO_ID)  AS RowIndex,* FROM T_CUS_SIGN where CusId=@CusId{0} ) AS u WHERE RowIndex BETWEEN {1} and {2}",
                    sWhere,
                    (data.RowIndex - 1) * data.UserPageSize + 1,
                    data.RowIndex * data.UserPageSize);
                return dbcontext.ExecuteTable (sql, @params, null, null, CommandType.Text);
            }
        }
        #endregion

        #region 签收管理
        /// <summary>
        /// 获取签收图片
        /// </summary>
        /// <param name="data"></param>
        /// <param name="total"></param>
        /// <param name="DBName"></param>
        public override DataTable GetCusSignImageData(GetCusSignImageDataModel data, ref int total, string DBName) {



            DbContext dbcontext = new DbContext(DataBaseName.NameString(), DBName);
            using (dbcontext) {

                string sWhere = "";

                object @params = new {
                    CusId = data.CusId,
                    SIGN_CarLoadBillID = data.SIGN_CarLoadBillID,
                    phone = data.UserPhone,
                    UserType = data.UserType
                };
                if (!string.IsNullOrEmpty(data.CusId)) {
                    sWhere = sWhere + " and CusId=@CusId ";
                }
                // Filtering by bill also restricts rows to those whose DATETIME is at most three
                // month boundaries before the current date, as SQL Server's datediff(m) counts
                // them.
                if (!string.IsNullOrEmpty(data.SIGN_CarLoadBillID)) {
                    sWhere = sWhere + " and SIGN_CarLoadBillID=@SIGN_CarLoadBillID and datediff(m,[DATETIME], getDate())<=3 ";
                }

                if (!string.IsNullOrEmpty(data.UserPhone) && !string.IsNullOrEmpty(data.UserType)) {
                    string[] sqlList2 = { "phone=", "@phone", " and UserType=", "@UserType" };
                    string sql2 = String.Concat(sqlList2);
                    sWhere = sWhere + " and (" + sql2 + ") ";
                }
                if (!string.IsNullOrEmpty(data.UserName)) {
                    sWhere = sWhere + GetLikeSql(true, "name,UserCode,UserPhone", data.UserName);
                }
                // This counts rows in T_SIGN, not T_CUS_SIGN, and uses the same CusId base clause
                // as the sign-record query.
                string sqlTotal = String.Format("SELECT count(1) FROM T_SIGN where CusId=@CusId{0}", sWhere);
                total = dbcontext.ExecuteSingle<int>(0, sqlTotal, @params, null, null, CommandType.Text);
                // Rows are numbered newest first by DateTime. The paging arithmetic matches
                // GetCusSignData.
                string sql = String.Format(
                    " SELECT * FROM ( SELECT ROW_NUMBER() OVER ( ORDER BY  DateTime desc)  AS RowIndex,* FROM T_SIGN where CusId=@CusId{0} ) AS u WHERE RowIndex BETWEEN {1} and {2}",
                    sWhere,
                    (data.RowIndex - 1) * data.UserPageSize + 1,
                    data.RowIndex * data.UserPageSize);
                return dbcontext.ExecuteTable(sql, @params, null, null, CommandType.Text);
            }
        }

        #endregion

        #region 车厢/车辆

        /// <summary>
        /// 刷新车辆车厢装载率
        /// </summary>
        /// <param name="CarLoadBillID"></param>
        public override void RefreshVolumeWeight(string CarLoadBillID, string DBName) {
            DbContext dbcontext = new DbContext(DataBaseName.NameString(), DBName);
            using (dbcontext) {
                // The batch runs proc_refreshCarLoadBillSquare first. It then selects the car's
                // loading rate and dimensions, the container volume and weight rates (with nulls
                // turned into 0), and the bill's error code and message, all keyed by the same
                // @CarLoadBillID.
                string[] list = {
                    "exec proc_refreshCarLoadBillSquare ",
                    "@CarLoadBillID",
                    ";\r\n select LoadingRate,CarCode,CARTYPE,CARLENGTH,CARWEIGHT,CARVOLUMN,CarReserve from T_CarInfo where carCode =(select Carcode from T_CarLoadBill where  CarLoadBillID=",
                    "@CarLoadBillID",
                    ");\r\nselect isnull(V_LoadingRate,0) as V_LoadingRate,isnull(W_LoadingRate,0) as W_LoadingRate  from T_CarContainerLoadBill where  CarLoadBillID=",
                    "@CarLoadBillID",
                    ";\r\nselect ErrorCode, ErrorMessage from T_CarLoadBill where CarLoadBillID=",
                    "@CarLoadBillID",
                    ""
                };
                string sql = String.Format(String.Concat(list));
                // The batch runs through ExecuteNonQuery and the method returns nothing, so the
                // caller receives none of the selected rows.
                dbcontext.ExecuteNonQuery(sql, new { CarLoadBillID = CarLoadBillID }, null, null, null);
            }
        }

        #endregion
    }
}
