/*
 * Data-access methods for a partial of the edition base class; each one gets a DbContext for the
 * given DBName and runs SQL built in code. GetTagsList chooses one of two fixed btypeid codes from
 * labelTag. It fills the ref count from a count query, then returns either every matching title
 * row or one numbered page. The map-location methods share one pattern:
 * GraspBaseData.getModel().getStartingNumber turns a type id and a per-method enum value into an
 * int CODE, and that CODE is the key of the TW_ATTACH_LATLONG rows they update, insert or count.
 * IsUserPower reads the current user's login right, and CopyWLTBasicRights runs a delete inside a
 * transaction.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Model;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region 标段标签
        /// <summary>
        /// The two branches below differ only in the btypeid code: '2000010' when labelTag does not
        /// contain the fixed code, '20052' when it does. Both set count from the whole filtered
        /// set, not from the returned page.
        /// </summary>
        public DataTable GetTagsList(int page, int pagesize, string labelTag, ref int count, string ClassName, string DBName)
        {
            string sqlWhere = "";
            string sql_page = "";
            using (var context = DbContext.getContext(DBName))
            {
                if (!labelTag.Contains("2004572"))
                {
                    // An extra btypeid prefix filter is added only when the trimmed ClassName
                    // equals the fixed class label. Any other ClassName, blank or not, leaves
                    // sqlWhere empty. The appended text uses the untrimmed ClassName.
                    if (string.IsNullOrWhiteSpace(ClassName) == false)
                    {
                        sqlWhere = "";
                        if (ClassName.Trim() == "企业单位管理")
                        {
                            sqlWhere += " and btypeid like '" + ClassName + "%'";
                        }
                    }

                    // The count uses the same btypeid and sqlWhere filter as the row query, so it
                    // matches the full result and not the page size.
                    count = context.ExecuteSingle<int>("select count(*) from " + DBName + "." + GraspTemplateSqlText.Title_tbName + " where  btypeid='2000010' " + sqlWhere, null, null, null, 30, CommandType.Text);

                    // A page or pagesize of zero turns paging off. The inner join to the
                    // attachment table drops titles with no attachment. The left join keeps
                    // attachments with no lat/long row, giving null Lat and Long. IsPurview is
                    // returned as code.
                    if (page == 0 || pagesize == 0)
                    {
                        sql_page = @" SELECT A.id,A.title,c.Lat,c.Long,c.IsPurview as code,a.btypeid from " + DBName + "." + GraspTemplateSqlText.Title_tbName + " A join " + DBName + "." + GraspTemplateSqlText.attach_tbName + @" B  on a.id=b.titleid  left  join " + DBName + @".TW_ATTACH_LATLONG C  on b.id=c.attachid
       where a.btypeid='2000010' " + sqlWhere + @" order by a.typeid  ";
                    }
                    else
                    {
                        // page is a row offset, not a page index: rows numbered page+1 through
                        // page+pagesize by descending TITLE_TYPE_ are kept. For example, page 20
                        // and pagesize 10 return rows 21 to 30. This mode returns different
                        // columns from the unpaged query.
                        sql_page = string.Format(@" select * from( SELECT TITLE_ID_PAPER_,TITLE ,TITLE_TYPE_,ROW_NUMBER() OVER(ORDER BY TITLE_TYPE_ DESC) NUM from " + DBName + @"." + GraspTemplateSqlText.Title_tbName + @"
where   BTYPEID='2000010' " + sqlWhere + ")t where t.num between {0} and {1}", page + 1, page + pagesize);
                    }

                    return context.ExecuteDataSet(sql_page, null, null, null, 30, CommandType.Text);
                }

                else
                {
                    // The same steps as the branch above, with '20052' in place of '2000010'.
                    if (string.IsNullOrWhiteSpace(ClassName) == false)
                    {
                        sqlWhere = "";
                        if (ClassName.Trim() == "企业单位管理")
                        {
                            sqlWhere += " and btypeid like '" + ClassName + "%'";
                        }
                    }

                    count = context.ExecuteSingle<int>("select count(*) from " + DBName + "." + GraspTemplateSqlText.Title_tbName + " where  btypeid='20052' " + sqlWhere, null, null, null, 30, CommandType.Text);

                    if (page == 0 || pagesize == 0)
                    {
                        sql_page = @" SELECT A.id,A.title,c.Lat,c.Long,c.IsPurview as code,a.btypeid from " + DBName + "." + GraspTemplateSqlText.Title_tbName + " A join " + DBName + "." + GraspTemplateSqlText.attach_tbName + @" B  on a.id=b.titleid  left  join " + DBName + @".TW_ATTACH_LATLONG C  on b.id=c.attachid
       where a.btypeid='20052' " + sqlWhere + @" order by a.typeid  ";
                    }
                    else
                    {
                        sql_page = string.Format(@" select * from( SELECT TITLE_ID_PAPER_,TITLE ,TITLE_TYPE_,ROW_NUMBER() OVER(ORDER BY TITLE_TYPE_ DESC) NUM from " + DBName + @"." + GraspTemplateSqlText.Title_tbName + @"
where BTYPEID='20052' " + sqlWhere + ")t where t.num between {0} and {1}", page + 1, page + pagesize);
                    }

                    return context.ExecuteDataSet(sql_page, null, null, null, 30, CommandType.Text);
                }
            }
        }

        #endregion

        #region 地图定位
        /// <summary>
        /// 保存经纬度
        /// </summary>
        /// <param name="Lat"></param>
        /// <param name="Long"></param>
        /// <param name="typeid"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int SaveLatLong(string Lat, string Long, string typeid, string DBName, string EditionName)
        {
            #region 获取配置功能模块权限，附件属性
            GraspBaseData gbdModel = GraspBaseData.getModel();
            // The CODE from getStartingNumber is the only key used to find this location row. Lat
            // and Long are stored as the strings passed in.
            int getID = gbdModel.getStartingNumber(DBName, EditionName, GraspBaseDataEnum.SaveLatLong_SetCode, typeid);
            #endregion
            // This is an update-then-insert. A new row is inserted only when the update touched no
            // row with this CODE. The value returned is the affected count of whichever statement
            // ran last.
            string sql = @"UPDATE TW_ATTACH_LATLONG SET LONG = @LONG,LAT = @LAT,CODE = @CODE,TIME = @TIME 
        where CODE = @CODE";
            // TIME is the local time written as a yyyy-MM-dd HH:mm:ss string, not a date value.
            object croperty = new { LONG = Long, LAT = Lat, TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CODE = getID };
            int count = DbContext.getContext(DBName).Execute(sql, croperty, null, null, null);
            if (count == 0)
            {
                object commPara = new { LONG = Long, LAT = Lat, TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CODE = getID };
                sql = "insert into TW_ATTACH_LATLONG (LONG,LAT,TIME,CODE) values (@LONG,@LAT,@TIME,@CODE)";
                count = DbContext.getContext(DBName).Execute(sql, commPara, null, null, null);
            }

            return count;
        }

        /// <summary>
        /// 保存临时地址解析成功的值到附件数据库
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="Longitude"></param>
        /// <param name="Latitude"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int GetAddressResolution(string btypeid, string Longitude, string Latitude, string DBName, string EditionName)
        {
            #region 获取配置功能模块权限，附件属性
            GraspBaseData gbdModel = GraspBaseData.getModel();
            int getID = gbdModel.getStartingNumber(DBName, EditionName, GraspBaseDataEnum.GetAddressResolution_SetCode, btypeid);
            #endregion

            // This inserts without checking for an existing row with the same CODE. IsPurview is
            // set to 1 here and reset to 0 by UpdateResolutionAddress. isResolutionAddress reports
            // how many rows share the CODE.
            string sql = @"insert into TW_ATTACH_LATLONG (LONG,LAT,CODE,TIME,IsPurview) values (@LONG,@LAT,@CODE,@TIME,@IsPurview)";
            object property = new { LONG = Longitude, LAT = Latitude, CODE = getID, TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), IsPurview = 1 };
            return DbContext.getContext(DBName).Execute(sql, property, null, null, null);
        }

        /// <summary>
        /// 地图定位更新地址解析状态
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="Longitude"></param>
        /// <param name="Latitude"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int UpdateResolutionAddress(string btypeid, string Longitude, string Latitude, string DBName, string EditionName)
        {
            #region 获取配置功能模块权限，附件属性
            GraspBaseData gbdModel = GraspBaseData.getModel();
            int getID = gbdModel.getStartingNumber(DBName, EditionName, GraspBaseDataEnum.UpdateResolutionAddress_SetCode, btypeid);
            #endregion
            StringBuilder commbuild = new StringBuilder();
            // Every row with this CODE gets the new coordinates and IsPurview 0. The method
            // returns 0 when no such row exists, and it inserts nothing.
            StringBuilder sb = commbuild.Append(@"update TW_ATTACH_LATLONG set Lat=@LAT,Long=@LONG,TIME=@TIME,IsPurview=0
        where CODE=@CODE");
            object property = new { LAT = Latitude, LONG = Longitude, TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CODE = getID };
            return DbContext.getContext(DBName).Execute(commbuild.ToString(), property, null, null, null);
        }

        /// <summary>
        /// 判断是否存在地址解析
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int isResolutionAddress(string btypeid, string DBName, string EditionName)
        {
            #region 获取配置功能模块权限，附件属性
            GraspBaseData gbdModel = GraspBaseData.getModel();
            int getID = gbdModel.getStartingNumber(DBName, EditionName, GraspBaseDataEnum.isResolutionAddress_SetCode, btypeid);
            #endregion
            // The int CODE is embedded in the text as a quoted literal. The return value is the
            // number of matching rows, so 0 means no resolved address is stored.
            string sqlcommand = @"select id from TW_ATTACH_LATLONG where code='" + getID + "'";
            DataTable table = DbContext.getContext(DBName).ExecuteDataTable(sqlcommand, null, null, 30);
            return table.Rows.Count;
        }

        #endregion

        #region 附件查看权限
        public bool IsUserPower(string DBName)
        {
            bool isPower = false;
            // The current user is looked up by CurrUserInfo.LoginId. The method returns true only
            // when login_right1 reads exactly "1"; any other value gives false.
            string sql = @"SELECT login_right1 AS login_right  FROM " + DBName + @".WLT_LOGIN where login_id= @LoginId";
            IHashObject input;
            input = DbContext.getContext(DBName).ExecuteHashObject(sql, new { LoginId = this.CurrUserInfo.LoginId }, null, null, 30, CommandType.Text, true);
            if (input.GetValue<string>("login_right") == "1")
            {
                isPower = true;
            }
            return isPower;
        }
        #endregion

        #region 复制权限
        /// <summary>
        /// The delete runs inside a transaction that is committed right after the statement. result
        /// holds the number of rows deleted.
        /// </summary>
        public int CopyWLTBasicRights(string LoginID, string FromID, string DBName)
        {
            int result = -1;

            StringBuilder Sql_Del = new StringBuilder();
            Sql_Del.Append("delete from WLT_BASIC_RIGHTS where obj_id='2'");
            using (var context = DbContext.getContext(DBName))
            {
                try
                {
                    IDbTransaction tran = context.BeginTransaction();

                    // The condition obj_id='2' is fixed in the SQL text, so the rows removed do
                    // not depend on LoginID or FromID.
                    result = context.Execute(Sql_Del.ToString(), new { input0 = LoginID, input1 = FromID }, context.Transaction, null, null);
                    context.CommitTransaction();
                }

                catch (Exception)
                {
                    // Rollback is attempted only while the context still reports an open
                    // transaction. The exception is then rethrown, so a failure reaches the caller
                    // as the original error rather than as -1.
                    if (context.CheckTransaction())
                    {
                        context.RollbackTransaction();
                    }
                    throw;
                }

            }
            return result;
        }
        #endregion
    }
}
