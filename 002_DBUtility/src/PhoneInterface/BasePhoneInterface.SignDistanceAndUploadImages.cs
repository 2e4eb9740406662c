/*
 * Computes check-in distances and manages image records by order number. Each method builds a
 * connection string from clsPub.Pub_Pubstr and the database name and runs one SQL statement
 * through SqlDb. GetUserSignDataDstance reads the user's stored coordinates and running total,
 * then calls GetDistance, a haversine calculation, to get the distance between the stored point
 * and the submitted point. Two exists/delete pairs work on the Upload_Image and UpLoadImagelist
 * tables keyed on Ordereode. GetImageTypeById calls a stored procedure, and GetBaiFangData lists
 * terminals joined with office and IsSays data. No state is kept between calls and no call order
 * is needed.
 */
using Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 功能

        #region 签到成功
        /// <summary>
        /// 实现签到成功
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public string[] GetUserSignDataDstance(string DbName, Belrator_UserSignData model)
        {
            // Only slots 3 and 4 are ever filled: slot 3 is this check-in's distance and slot 4
            // the new running total. Slots 0 to 2 stay null for the caller.
            string[] Results = new string[5];
            Results[3] = "0";
            Results[4] = "0";
            StringBuilder str = new StringBuilder();
            str.Append(" Select * from telvatix_user where user_id=@userId and dept_id=@deptId ");
            SqlParameter[] parameters = {
                        new SqlParameter("@userId", SqlDbType.NVarChar),
                        new SqlParameter("@deptId", SqlDbType.NVarChar)
                    };
            // A null id becomes an empty string, so the query simply finds no row instead of
            // passing a null parameter.
            parameters[0].Value = model.User_id ?? "";
            parameters[1].Value = model.Dept_id ?? "";
            // The user row must match on both user and department. The first matching row supplies
            // the stored Latitude, Longitude and TotalDistance.
            DataTable dat = SqlDb.GetDataTable(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), CommandType.Text, str.ToString(), parameters);
            // When no row matches, both results stay "0". When a row matches, double.Parse throws
            // if the stored or submitted coordinates are empty or not numeric.
            if (dat.Rows.Count > 0)
            {
                //获取距离
                double distance = GetDistance(double.Parse(dat.Rows[0]["Latitude"].ToString()), double.Parse(dat.Rows[0]["Longitude"].ToString()), double.Parse(model.Latitude), double.Parse(model.Longitude));
                // The distance is kept as a string, and the total is later parsed back from this
                // same string.
                Results[3] = distance.ToString();
                if (dat.Rows[0]["TotalDistance"].ToString() == "")
                {
                    // An empty TotalDistance is treated as zero. This change is made only on the
                    // in-memory row, and nothing here writes it back to the table.
                    dat.Rows[0]["TotalDistance"] = "0";
                }
                //累计距离
                distance = double.Parse(dat.Rows[0]["TotalDistance"].ToString()) + double.Parse(Results[3]);
                // Example: a stored total of 1200 plus a distance of 150.5 gives "1350.5". The
                // caller receives the total, but this method does not save it.
                Results[4] = distance.ToString();
            }
            else
            {
                Results[3] = "0";
                Results[4] = "0";
            }
            return Results;
        }
        
        #endregion

        #region 获取两点之间的距离
        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private double ToRadians(double d)
        {
            // Example: 90 degrees becomes π/2, about 1.5708 radians.
            return d * Math.PI / 180.0;
        }
        /// <summary>
        /// 获取两点之间的距离
        /// </summary>
        /// <param name="lat1">纬1</param>
        /// <param name="lng1">经1</param>
        /// <param name="lat2">纬2</param>
        /// <param name="lng2">经2</param>
        /// <returns></returns>
        public double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            double radLat1 = ToRadians(lat1);
            double radLat2 = ToRadians(lat2);
            // The difference in latitude in radians is halved inside the haversine term below.
            double a = radLat1 - radLat2;
            double b = ToRadians(lng1) - ToRadians(lng2);
            // Haversine central angle: 2·asin(√(sin²(Δlat/2) + cos lat1·cos lat2·sin²(Δlng/2))).
            // The result is in radians and is 0 for identical points.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2)));
            // Multiplying by 6378137, the Earth's equatorial radius in metres, turns the angle
            // into a distance in metres.
            result = result * 6378137.0000;
            // Rounds to four decimal places. For example, 123.456789 becomes
            // Math.Round(1234567.89)/10000 = 123.4568.
            result = Math.Round(result * 10000) / 10000;
            return result;
        }
        #endregion

        #region 实时图片上传
        #region 判断数据是否存在

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="BillNumberID">订货编号</param>
        /// <returns></returns>
        public bool UploadImageExists(string DbName, string BillNumberID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" Upload_Image.ImageArr ");
            // Only the WHERE match matters to the existence check, so the ImageArr column is
            // selected just to have something to return.
            strSql.Append(" FROM [dbo].[Upload_Image] where  Ordereode=@billNumberID");
            SqlParameter[] parameters = {
                        new SqlParameter("@billNumberID", SqlDbType.NVarChar)
                    };
            parameters[0].Value = BillNumberID ?? "";

            // The result depends on how SqlDb.Exists reads this query. A null order number is
            // searched as an empty string.
            return SqlDb.Exists(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), strSql.ToString(), parameters);
        }
        #endregion

        #region 获取上传图片的类型
        /// <summary>
        /// 获取上传图片的类型
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetImageTypeById(string DbName, string id)
        {
            DataTable dt = new DataTable();
            // With CommandType.Text, the stored procedure name at the start of the batch runs
            // without EXEC, and the parameter is passed by position.
            string strSql = " [wsp_Sev_FindUploadImageList]  @id";
            SqlParameter[] parameters = {
                        new SqlParameter("@id", SqlDbType.NVarChar)
                    };
            parameters[0].Value = id ?? "";
            return SqlDb.GetDataTable(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion

        #region 删除订单详情图片
        /// <summary>
        /// 删除订单详情图片
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool UploadImageDelete(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete");
            strSql.Append(" FROM [dbo].[Upload_Image] where  Ordereode=@billNumberID ");
            SqlParameter[] parameters = {
					    new SqlParameter("@billNumberID", SqlDbType.NVarChar)
					   
   					};
            // Unlike the exists check, this parameter is not given an empty-string default.
            parameters[0].Value = BillNumberID;
            // Returns true only when at least one row was removed, so deleting an order with no
            // images reports false.
            int Number = SqlDb.ExecuteSqlWithValidateTrans(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), CommandType.Text, strSql.ToString(), parameters);
            if (Number > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #endregion

        #region 总部送货图片上传

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <param name="DbName">数据库</param>
        /// <param name="BillNumberID">订货编号</param>
        /// <returns></returns>
        public bool UpLoadImagelistExists(string DbName, string BillNumberID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" UpLoadImagelist.ImageArr ");
            strSql.Append(" FROM [dbo].[UpLoadImagelist] where  Ordereode=@billNumberID");
            SqlParameter[] parameters = {
                        new SqlParameter("@billNumberID", SqlDbType.NVarChar)
                    };
            // A null order number is searched as an empty string here too.
            parameters[0].Value = BillNumberID ?? "";

            return SqlDb.Exists(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), strSql.ToString(), parameters);
        }
        #endregion

        #region 删除订单详情图片
        /// <summary>
        /// 删除订单详情图片
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool UpLoadImagelistDelete(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete");
            strSql.Append(" FROM [dbo].[UpLoadImagelist] where  Ordereode=@billNumberID ");
            SqlParameter[] parameters = {
					    new SqlParameter("@billNumberID", SqlDbType.NVarChar)
					   
   					};
            parameters[0].Value = BillNumberID;
            // This uses SqlDb.ExecuteSql rather than the transactional variant used for
            // Upload_Image. The true/false rule based on the row count is the same.
            int Number = SqlDb.ExecuteSql(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), CommandType.Text, strSql.ToString(), parameters);
            if (Number > 0)
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 获取拜访任务的信息
        /// <summary>
        /// 获取拜访任务的信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionType"></param>
        /// <param name="Btypeid"></param>
        /// <returns></returns>
        public DataTable GetBaiFangData(string DbName, string EditionType, string Btypeid)
        {
            StringBuilder strSqlp = new StringBuilder();
            strSqlp.Append(" Select ");

            strSqlp.Append(" B_Terminal.BCompanyName, ");//单位名称
            strSqlp.Append(" B_Terminal.TerminalsState, ");//状态
            strSqlp.Append(" B_Terminal.LinkMan, ");//负责人
            strSqlp.Append(" B_Terminal.Tel, ");//电话
            strSqlp.Append(" B_Terminal.Mobile, ");//移动电话
            strSqlp.Append(" B_Terminal.Latitude, ");//维度
            strSqlp.Append(" B_Terminal.Longitude, ");//经度
            strSqlp.Append(" VebiIsSays.IsSays, ");
            strSqlp.Append(" VebiIsSays.Factorys ");
            strSqlp.Append(" FROM [dbo].B_Terminal ");//终端资料表

            // The office subquery text comes from baseData.GetSqlJStrOffice and is spliced in as a
            // derived table. Because this is a LEFT JOIN, terminals with no matching office are
            // still returned.
            strSqlp.Append(" LEFT JOIN (" + baseData.GetSqlJStrOffice(DbName, EditionType, GraspBaseDataEnum.T_Office, Btypeid) + ") T_Office on B_Terminal.RegionID=T_Office.OfficeID	 ");//办事处表

            // This is also a LEFT JOIN, so terminals with no row in the view come back with null
            // IsSays and Factorys.
            strSqlp.Append(" LEFT JOIN View_B_TerminalIsSays VebiIsSays on B_Terminal.BTypeID=VebiIsSays.BTypeID	 ");//查询终端资料是否说了话

            // There is no WHERE clause and no parameters. Every B_Terminal row is returned, shaped
            // only by the two joins.
            return SqlDb.GetDataTable(DBUtility.ConnDBPiont.GetConnDataSourceSJ(clsPub.Pub_Pubstr, DbName), CommandType.Text, strSqlp.ToString());
        }
        #endregion
        #endregion

    }
}
