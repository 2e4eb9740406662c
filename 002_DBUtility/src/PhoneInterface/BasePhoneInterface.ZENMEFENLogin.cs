/*
 * Serves a phone client with a set of database lookups and updates: dictionary values, an
 * existence check on a mobile record, a device-binding check, a product image list, a
 * phone-and-password login check, a login-time update and a list of permitted projects. Each
 * method opens its own database context or helper, either for the database name it is given or for
 * the configured context database, so no state is shared between the methods. Every method except
 * the image list catches exceptions, logs them through SYSLog.ExceptionControl and returns its
 * default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DBUtility.Common;
using DBUtility;
using Model.UserMgtClassModel;
using Model;

using System.Web.Caching;
using System.Linq.Expressions;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Returns ParaValues from SysDataDictionary for a parameter name, optionally narrowed by
        /// TypeValues, or an empty string when an exception is caught.
        /// </summary>
        public string IsGetZENMEFENSysDataValues(string DbName, string TypeName, string TypeValues)
        {
            string strResult = string.Empty;
            try
            {
                
                string strWhere = string.Empty;
                // Blank TypeValues leaves the filter off, so the query matches on ParaName alone.
                // For example, "" gives "...where ParaName=@TypeName" and "A" gives "...where
                // ParaName=@TypeName AND TypeValues =@TypeValues". A null TypeValues throws here
                // and ends in the catch, which leaves the result empty.
                if (TypeValues.Trim().Length != 0)
                {
                    strWhere = " AND TypeValues =@TypeValues";
                }
                strWhere = "Select ParaValues  From SysDataDictionary where ParaName=@TypeName" + strWhere;

                using (DbContext db=SqlDbContext.Context.ChangeDatabase(DbName))
                {
                    // Both values are always passed, even when the SQL text has no @TypeValues.
                    var sqlParam = new
                    {
                        TypeName,
                        TypeValues
                    };

                    int commandTimeout = BaseData.CommandTimeout;
                    // Uses the shared BaseData.CommandTimeout rather than a per-call timeout.
                    strResult = db.ExecuteSingle<string>(string.Empty, strWhere, sqlParam, commandTimeout, CommandType.Text);
                }

              
            }
            catch (Exception ex)
            {
                string message = "FilePhoneInterface->IsGetZENMEFENSysDataValues";

                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的IsGetZENMEFENSysDataValues方法发生异常:" + (ex == null ? string.Empty : ex.ToString()));

            }
            
         
            return strResult;
        }//获取系统字典数据管理


        

        /// <summary>
        /// 判断手机唯一编号是否已经存在
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="BillID"></param>
        /// <returns></returns>
        public string IsExistsBillID(string DbName, string BillID)
        {
            // _result only holds the SQL text here; the method returns errorMessage instead.
            string _result = string.Empty;
            // This default message is what the caller gets both when no MobileCome row matches and
            // when the query throws.
            string errorMessage = "服务器正在处理同步，请稍等几分钟后尝试！";
            DataTable dt = new DataTable();

            try
            {

                SqlParameter spBillID = new SqlParameter("@PhoneOutTaskUid", BillID);

                _result = string.Format(" SELECT * FROM MobileCome  WITH(NOLOCK)  where PhoneOutTaskUid=@PhoneOutTaskUid  ");

                DbHelperSQL dbhelper = new DbHelperSQL(AppLoadInfo.DBType, DbName);
                string sql = _result;

                SqlParameter[] pam = new SqlParameter[1];
                pam[0] = spBillID;

                dt = dbhelper.Query(sql, pam).Tables[0];

                // When a row matches, the first column of the first row replaces the message.
                // Because the query uses SELECT *, that value is whichever column comes first in
                // MobileCome.
                if (dt.Rows.Count > 0)
                {
                    errorMessage = dt.Rows[0][0].ToString();
                }

            }
            catch (Exception ex)
            {
                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的IsExistsBillID方法发生异常:" + ex.Message);
            }
            return errorMessage;
        }

        /// <summary>
        /// 获取客户通绑定用户资料
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public string GetBindZENMEFENUserStatus(ZENMEFENSubmitBillReqData Model)
        {


            // This default is returned unchanged only if the query throws before _result is
            // reassigned.
            string _result = "登录设备不是客户通绑定设备，请联系管理员！";
            string device = string.Empty;
            string RecID = string.Empty;
            DataTable dt = new DataTable();
            try
            {
                


                string sql = string.Format(" select PhoneDevice,PhoneDevice2,RecID from LoginUserInfo  with(nolock)   where  StaffID=@StaffID");
               
                using (DbContext db = SqlDbContext.Context.ChangeDatabase(Model.DBName))
                {
                    var sqlParam = new
                    {
                        StaffID =Model.HCF005,
                    };

                    int? commandTimeout = null;
                    dt = db.ExecuteDataTable(sql, sqlParam, null, commandTimeout, CommandType.Text);
                }



                
                // PhoneDevice feeds the binding call below, and PhoneDevice2 becomes the interim
                // result, where "否" is turned into an empty string. When the staff member has no
                // row, device stays empty and the result is the not-found message.
                if (dt.Rows.Count > 0)
                {

                    device = dt.Rows[0]["PhoneDevice"].ToString();
                    RecID = dt.Rows[0]["RecID"].ToString();
                    _result = dt.Rows[0]["PhoneDevice2"].ToString();

                    if (_result == "否")
                    {

                        
                        _result = "";
                    }
                }
                else
                {
                    _result = "未查询到该员工的客户通用户资料！";
                }


             


                 ZenmefenPublicMethod BaseData = new ZenmefenPublicMethod();

                // Runs in every case that did not throw, including the not-found case. It passes
                // Model.RecID, not the RecID read above, together with the device and the interim
                // result by ref. Its return value overwrites _result, so this call decides the
                // final answer.
                _result    = BaseData.GetBindZENMEFENUserStatus(Model.RecID, Model.DBName, device, ref _result);

               

            }
            catch (Exception ex)
            {
             
                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的GetBindZENMEFENUserStatus方法发生异常:", ex.ToString());
            }

            return _result;
        }




        /// <summary>
        /// Has no try/catch, so any failure in the name lookup or the query reaches the caller.
        /// </summary>
        public DataTable ZENMEFENGetPTypeImageList(ZENMEFENGetPTypeImageListModel Model, ref string ResCode, ref string ResMessage)
        {
            // strDbName is the file database name resolved from Model.DBName.
            string strDbName = this.GetFileDbName(Model.DBName);
            

            GraspBaseData BaseGrapData = new GraspBaseData();
            // Looks up the product id for ITEM001 through GraspBaseData, using the product-name
            // kind.
            int Pid = BaseGrapData.Getpid(Model.DBName, Model.RecID, GraspBaseDataEnum.ProductName, Model.ITEM001);
            string strSql = string.Format("查询产品视频和产品图片显示失败！", Pid, strDbName);


            // The query runs against Model.DBName, and only its first table is returned.
            return new DbHelperSQL(AppLoadInfo.DBType, Model.DBName).Query(strSql).Tables[0];

         


        }


        /// <summary>
        /// 客户通登录验证手机号码和密码
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public bool ZENMEFENLoginGetPassWrordStata(ZENMEFENLoginGetInfoReqData Model)
        {
            bool Status = false;

            try
            {
                // The phone number and password are matched as parameters, and at most one RecID
                // is read.
                string sql = "select top 1 RecID FROM LoginUserInfo with(nolock) where PhoneCome=@PhoneCome AND PassWord=@PassWord ";


                SqlParameter[] spa = new SqlParameter[2];
                spa[0] = new SqlParameter("@PhoneCome", Model.PhoneCome);
            
              
              
                spa[1] = new SqlParameter("@PassWord", Model.PassWord);
                SqlParameter[] parameters = spa;


                // Uses a connection to the configured Maticsoft context database, not a
                // per-request database name.
                DataTable tb = DbHelperSQL.Query(Maticsoft.ConFig.DbConnectionHandle.Open(Maticsoft.ConFig.Context.Database), sql, parameters).Tables[0];

                if (tb.Rows.Count > 0)
                {
                    // Returns true only when a row exists and its RecID is not blank; a missing
                    // row or an exception leaves it false.
                    if (!string.IsNullOrWhiteSpace(tb.Rows[0]["RecID"].ToString())) Status = true;

                }
            }
            catch (Exception ex)
            {
              
                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的KHTLoginGetPassWrordStata方法发生异常:" + (ex == null ? string.Empty : ex.ToString()));
            }


            return Status;


        }

       

        /// <summary>
        /// 修改客户通的登录时间,保存WeChatID
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="WeChatID"></param>
        /// <param name="Mobile"></param>
        /// <param name="PassWord"></param>
        /// <returns></returns>
        public bool ZENMEFENSetLoginTime(string DBName, string WeChatID, string Mobile, string PassWord)
        {

            bool Status = false;

            try
            {
                // Builds the extra SET items after LastLoginTime. For example, WeChatID "" and
                // PassWord "abc" give ",WeChatID=null,PassWord=@PassWord", while WeChatID "w1" and
                // PassWord "" give ",WeChatID=@WeChatID" and leave the password unchanged.
                string strParamWhere = string.Empty;

                if (WeChatID.Trim().Length != 0)
                {
                    strParamWhere += ",WeChatID=@WeChatID";
                }
                else
                {
                    // A blank WeChatID clears the stored value instead of keeping it.
                    strParamWhere += ",WeChatID=null";
                }

                // A blank password is never written. A null WeChatID or PassWord throws on Trim
                // and makes the method return false.
                if (PassWord.Trim().Length != 0)
                {
                    strParamWhere += ",PassWord=@PassWord";
                }

                strParamWhere = string.Format(@" 
                                            UPDATE LoginUserInfo 
	                                            SET 
	                                            LastLoginTime=getdate()
	                                            {0}
                                            Where PhoneCome=@PhoneCome
                                            PRINT @@ROWCOUNT", strParamWhere);

                // All three parameters are always added, whether or not the built statement refers
                // to them.
                SqlParameter[] spa = new SqlParameter[3];

                spa[0] = new SqlParameter("@WeChatID", WeChatID);
                spa[1] = new SqlParameter("@PhoneCome", Mobile);
                spa[2] = new SqlParameter("@PassWord", PassWord);

                SqlParameter[] parameters = spa;

                int RowCount = DbHelperSQL.ExecuteSql(DbConnectionHandle.Open(DBName), strParamWhere, parameters);
                // Success means the count returned by ExecuteSql is positive, so a phone number
                // with no LoginUserInfo row returns false.
                if (RowCount > 0) Status = true;



            }
            catch (Exception ex)
            {
              
                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的PostMoblieComeFiles方法发生异常:" + (ex == null ? string.Empty : ex.ToString()));
            }

            return Status;

        }







        /// <summary>
        /// 客户通2.3.8 获取项目访问权限(客户视图)
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="ZENMEFENUserID"></param>
        /// <returns></returns>
        public IList<UserLimitList> UserLimitList(string DBName, string ZENMEFENUserID)
        {


            IList<UserLimitList> Model = new List<UserLimitList>();

            string strWhere = string.Empty;

            try
            {

                // The first branch is a constant '全部' row that is always in the result. The second
                // branch selects V_HeTong projects whose first 15 characters of cfbpjid are among
                // the user's permitted project remarks, or among values that Get_CFBPJID derives
                // from the user's remark.
                string strRowSql = @"SELECT distinct '全部' as CFBPjID,'全部' as CFBPjFullName,'全部' as CFBPjName    
                                             UNION   
                                             select CFBPjID,CFBPjName+case when left(ISNULL(CFBPjFullName,''),8)='单套车位' then ' 单套车位' when left(ISNULL(CFBPjFullName,''),8)='双套车位' then ' 双套车位' end as CFBPjFullName,CFBPjName from V_HeTong with(nolock) where  left(cfbpjid,15) in(select distinct b.KHprojremark  from CmisLimit:UserLimitType a with(nolock)
                                             inner join CmisLimit:UserLimitProj  b with(nolock) on a.SPID=b.SPID
                                             where a.OPEUID=@ZENMEFENUserID 
                                             UNION                                              
                                             select  dbo.Get_CFBPJID(userremark) AS CFBPJID  from CmisLimit:UserLimitType a with(nolock)   where a.OPEUID=@ZENMEFENUserID) 
                                             group by  cfbFiledbname,CFBPjID,CFBPjFullName,CFBPjName ";//查询出该员工有权限查看的客户类型项目


                SqlParameter[] pam = new SqlParameter[1];
                // The same @ZENMEFENUserID parameter serves both subqueries.
                pam[0] = new SqlParameter("@ZENMEFENUserID", ZENMEFENUserID);
                SqlParameter[] parameters = pam;

                DataTable dt = new DbHelperSQL(AppLoadInfo.DBType, DBName).Query(strRowSql, parameters).Tables[0];

                // Because the '全部' row is always returned, the list stays empty only when the
                // query throws.
                if (dt.Rows.Count > 0)
                {
                    // Rows are mapped to UserLimitList by JsonHelper, which replaces the empty
                    // list created above.
                    Model = JsonHelper.DataTableConverterList<UserLimitList>(dt);
                }
            }
            catch (Exception ex)
            {
             
                Maticsoft.BLL.SYSLog.ExceptionControl("执行FilePhoneInterface类的UserLimitList方法发生异常:" + ex.Message);
            }


            return Model;

        }



    }
}
